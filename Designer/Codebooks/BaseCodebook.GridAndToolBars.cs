using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.WaitForm;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// The grid, tool bars and data of a codebook. A subclass loads DataCollection in PrepareData
    /// and creates the edit form of its items in GetMasterEditFormForEdit; the columns of the grid
    /// are those of the table DSG_GridColumns for the subclass's name. CodebookHelper places a
    /// codebook (PrepareGUI, InitializeCodebook); settings are kept in SQLConfig, section
    /// "Codebooks.&lt;class name&gt;".
    /// </summary>
    public partial class BaseCodebook
    {
        #region Constants
        /// <summary>
        /// SQLConfig section of a codebook's settings; {0} the class name.
        /// </summary>
        private const string CONFIG_SECTION_NAME = "Codebooks.{0}";

        /// <summary>
        /// SQLConfig value of the print templates of a user on a computer; {0} the computer, {1}
        /// the user.
        /// </summary>
        private const string CONFIG_PRINT_TEMPLATE_COMPUTER_USER = "PrintTemplates.{0}.{1}";

        /// <summary>
        /// Milliseconds the selection of the grid has to stay before it is reported, so that the
        /// clicks of a double click and fast moves report once.
        /// </summary>
        private const int DOUBLE_CLICK_TIMER_INTERVAL = 200;
        #endregion

        #region Fields
        private DesignerInfrastructure infrastructure;
        private InterModuleMethodInvoker invoker;
        private MasterModalDialog masterModalDialog;
        private SortedCollection dataCollection;
        private readonly List<MasterEditForm> openedForms = new List<MasterEditForm>();

        /// <summary>
        /// The module whose saved filters the codebook offers; Guid.Empty for none.
        /// </summary>
        protected Guid moduleID = Guid.Empty;

        private List<Filter> filters;
        private List<FastFilter> fastFilters;

        /// <summary>
        /// How the data exchange synchronises the codebook's data; set by SetSyncStructure.
        /// </summary>
        protected DataExchangeStrip.SyncStructure syncStructure = new DataExchangeStrip.SyncStructure();

        private bool printButtonsCreated;
        private ToolStripDropDownButton printButton;
        private ToolStripItem printStrip;
        private ToolStripMenuItem removeTemplateButton;

        /// <summary>
        /// A search of the grid runs.
        /// </summary>
        private bool _searching;

        /// <summary>
        /// Cleared (Esc) to stop the running search.
        /// </summary>
        private bool runSearch;
        #endregion

        public BaseCodebook()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// Central point which holds the designer's state; the licence restrictions are read
        /// from its database.
        /// </summary>
        public DesignerInfrastructure Infrastructure
        {
            get { return infrastructure; }
            set { infrastructure = value; }
        }

        public InterModuleMethodInvoker Invoker
        {
            get { return invoker; }
            set { invoker = value; }
        }

        /// <summary>
        /// The items shown, one a row; setting it shows them.
        /// </summary>
        public SortedCollection DataCollection
        {
            get { return dataCollection; }
            set
            {
                dataCollection = value;
                RefreshGrid();
            }
        }

        public GridView DataGrid
        {
            get { return dgGrid; }
        }

        /// <summary>
        /// The codebook's tool bar, to which a subclass may add buttons of its own.
        /// </summary>
        protected ToolStrip ToolStrip
        {
            get { return tsToolStrip; }
        }

        /// <summary>
        /// The heading above the codebook.
        /// </summary>
        public string HeaderText
        {
            get { return lblHeader.Text; }
            set { lblHeader.Text = value; }
        }

        /// <summary>
        /// Images that PaintCellBitmap may draw in the cells.
        /// </summary>
        public ImageList ImageList
        {
            get { return ilImages; }
        }

        /// <summary>
        /// Caption of the dialog in which the codebook offers its items for selection.
        /// </summary>
        public virtual string ModalWindowCaption
        {
            get { return HeaderText; }
        }

        private List<FastFilter> FastFilters
        {
            get { return fastFilters; }
            set
            {
                fastFilters = value;
                List<string> names = new List<string>();
                foreach (FastFilter f in fastFilters) names.Add(f.Name);
                ftcFilter.FastFilters = names;
            }
        }
        #endregion

        #region CODEBOOK virtual members
        /// <summary>
        /// Texts, the grid's columns, the print menu and the filters. Runs once, before
        /// InitializeCodebook.
        /// </summary>
        public virtual void PrepareGUI()
        {
            tsbAdd.Text = tsmiAdd.Text = getText("BaseCodebook.Add", "Přidat");
            tsbEdit.Text = tsmiEdit.Text = getText("BaseCodebook.Edit", "Upravit");
            tsbDelete.Text = tsmiDelete.Text = getText("BaseCodebook.Delete", "Smazat");
            tsbRefresh.Text = getText("BaseCodebook.Refresh", "Obnovit");
            tsbSearch.Text = getText("BaseCodebook.Search", "Hledat");
            tsmiMassReplace.Text = getText("BaseCodebook.MassReplace", "Hromadná změna hodnoty...");

            DataGrid.GridDefinition = GridDefinition.Load(infrastructure, GetType().Name);
            SetSyncStructure();
            DataExchangeStrip exchangeStrip = new DataExchangeStrip();
            tsToolStrip.Items.Add(exchangeStrip);
            exchangeStrip.Infrastructure = infrastructure;
            exchangeStrip.LoadStrips(syncStructure);
            CreatePrintButtons();
            LoadFilters();
            if (moduleID != Guid.Empty) CheckConstraints();
        }

        /// <summary>
        /// Loads DataCollection.
        /// </summary>
        public virtual void PrepareData()
        {
        }

        /// <summary>
        /// The edit form for a new item or for the item of the index; null when there is none to
        /// show.
        /// </summary>
        public virtual MasterEditForm GetMasterEditFormForEdit(EditorModes editorMode, int index)
        {
            return null;
        }

        /// <summary>
        /// The edit form of the item of the index (none for a new item) with the editor; when the
        /// item's form is open already it is brought to the front instead, and null is returned.
        /// </summary>
        protected MasterEditForm CreateMasterEditForm(EditorModes editorMode, int index, UserControl editor)
        {
            if (editorMode == EditorModes.Edit)
            {
                MasterEditForm opened = GetOpenedMasterForm(DataCollection[index].PrimaryKey);
                if (opened != null)
                {
                    if (opened.WindowState == FormWindowState.Minimized) opened.WindowState = FormWindowState.Normal;
                    opened.Activate();
                    return null;
                }
            }
            MasterEditForm form = new MasterEditForm(GetType().Name, Infrastructure, Infrastructure.InterModuleMethodInvoker, editorMode);
            form.Codebook = this;
            form.DataCollection = DataCollection;
            if (editorMode != EditorModes.New) form.Index = index;
            form.ClientUserControl = editor;
            return form;
        }

        /// <summary>
        /// Sets syncStructure.
        /// </summary>
        protected virtual void SetSyncStructure()
        {
        }

        /// <summary>
        /// Opens the edit form of a new item.
        /// </summary>
        public virtual void AddItem()
        {
            try
            {
                MasterEditForm form = GetMasterEditFormForEdit(EditorModes.New, -1);
                if (form != null) ShowMasterEditForm(form);
            }
            catch (Exception e)
            {
                ProtocolSender.Instance.LogException(e, infrastructure);
            }
        }

        /// <summary>
        /// Deletes the selected items after asking.
        /// </summary>
        public virtual void DeleteItem()
        {
            DeleteItem(getText("BaseCodebook.DeleteQuestion", "Opravdu smazat vybrané záznamy?"));
        }

        /// <summary>
        /// Deletes the selected items that may be deleted, after asking with the message; their
        /// open edit forms are closed.
        /// </summary>
        public virtual void DeleteItem(string message)
        {
            if (DataCollection == null || DataGrid.SelectedRows.Count == 0) return;
            if (StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(70), message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, infrastructure.LanguageManager) != DialogResult.Yes)
                return;

            // Items and their forms are found before anything is deleted, as deleting moves the
            // rows.
            List<BaseBusinessObject> items = new List<BaseBusinessObject>();
            List<MasterEditForm> forms = new List<MasterEditForm>();
            for (int i = 0; i < DataGrid.SelectedRows.Count; i++)
            {
                BaseBusinessObject item = GetItemFromCollection(DataGrid.SelectedRows[i].Index);
                if (item == null || !CanDeleteItem(item)) continue;
                items.Add(item);
                MasterEditForm form = GetOpenedMasterForm(item.PrimaryKey);
                if (form != null) forms.Add(form);
            }

            Cursor.Current = Cursors.WaitCursor;
            WaitFormHelper progressForm = new WaitFormHelper(infrastructure, false);
            try
            {
                progressForm.SetInfoLabel(infrastructure.LanguageManager.GetString(526));
                progressForm.SetProgressBarMaxValue(items.Count);
                progressForm.Show();
                foreach (MasterEditForm form in forms) form.ForceClose();
                for (int i = 0; i < items.Count; i++)
                {
                    DeletingItem(items[i]);
                    items[i].SignedAsDeleted(false);
                    items[i].Save();
                    progressForm.SetProgressBarValue(i + 1);
                }
            }
            catch (Exception e)
            {
                ProtocolSender.Instance.LogException(e, infrastructure);
                StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(70), e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                progressForm.Dispose();
            }
            DoPrepareData();
            OnItemDeleted();
        }

        /// <summary>
        /// Whether the item may be deleted.
        /// </summary>
        protected virtual bool CanDeleteItem(BaseBusinessObject item)
        {
            return true;
        }

        /// <summary>
        /// The item is about to be deleted.
        /// </summary>
        protected virtual void DeletingItem(BaseBusinessObject item)
        {
        }

        /// <summary>
        /// A cell is about to be painted: may change its style and give an image (ImageList) to
        /// draw at its left.
        /// </summary>
        protected virtual void PaintCellBitmap(object sender, PaintCellBitmapEventArgs e)
        {
        }

        /// <summary>
        /// The value of a cell: the property PropertyFullName (a dotted path) of the row's item.
        /// </summary>
        protected virtual void CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn column = DataGrid.GridDefinition.Columns[e.ColumnIndex];
            if (String.IsNullOrEmpty(column.PropertyFullName)) return;
            object value = GetItemFromCollection(e.RowIndex);
            foreach (string name in column.PropertyFullName.Split('.'))
            {
                if (value == null) break;
                value = value.GetType().GetProperty(name).GetValue(value, null);
            }
            e.Value = value;
        }
        #endregion

        #region Data
        /// <summary>
        /// Loads the data (PrepareData) and limits them by the filters chosen in the filter bar,
        /// then shows them.
        /// </summary>
        public void DoPrepareData()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                PrepareData();
                List<Filter> activeFilters = GetActiveFilters();
                if (DataCollection != null && activeFilters.Count > 0)
                {
                    foreach (Filter filter in activeFilters)
                        ApplyFilterToCollection(filter, DataCollection.BasicCollection);
                    DataCollection.BasicCollection.Refresh();
                }
                RefreshGrid();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The grid shows the items of DataCollection as they are now; a grid without columns
        /// shows no rows.
        /// </summary>
        public void RefreshGrid()
        {
            int count = dataCollection == null || dgGrid.ColumnCount == 0 ? 0 : dataCollection.Count;
            if (dgGrid.RowCount != count) dgGrid.RowCount = count;
            dgGrid.Invalidate();
        }

        /// <summary>
        /// An edit form saved the item of the index (-1: none of the rows): the grid shows it,
        /// selected, and the status bar counts the rows.
        /// </summary>
        public void ShowSavedItem(int index)
        {
            RefreshGrid();
            if (index >= 0 && index < dgGrid.RowCount)
            {
                dgGrid.ClearSelection();
                dgGrid.Rows[index].Selected = true;
            }
            DoGridSelectionChanged();
        }

        /// <summary>
        /// The saved filter applied, the fast filter checked and the period of creation dates.
        /// </summary>
        private List<Filter> GetActiveFilters()
        {
            List<Filter> result = new List<Filter>();
            if (ftcFilter.FilterActive && filters != null && ftcFilter.SelectedFilterIndex >= 0 && filters[ftcFilter.SelectedFilterIndex] != null)
                result.Add(filters[ftcFilter.SelectedFilterIndex]);
            if (fastFilters != null && ftcFilter.SelectedFastFilterIndex >= 0 && fastFilters[ftcFilter.SelectedFastFilterIndex].Filter != null)
                result.Add(fastFilters[ftcFilter.SelectedFastFilterIndex].Filter);
            Period period = ftcFilter.Period;
            if (period != null)
                result.Add(createFilterForPeriod(period));
            return result;
        }
        #endregion

        #region Settings
        /// <summary>
        /// Widths and order of the columns and the period of the filter bar, from SQLConfig.
        /// </summary>
        private void LoadSettings()
        {
            string section = string.Format(CONFIG_SECTION_NAME, this.GetType().Name);
            SQLConfig config = infrastructure.SQLConfig;

            SortedList<int, DataGridViewColumn> order = new SortedList<int, DataGridViewColumn>();
            foreach (DataGridViewColumn column in DataGrid.Columns)
            {
                if (config.ValueExists(section, "Column." + column.Name + ".Width"))
                    column.Width = config.ReadInteger(section, "Column." + column.Name + ".Width");
                if (config.ValueExists(section, "Column." + column.Name + ".DisplayIndex"))
                {
                    int displayIndex = config.ReadInteger(section, "Column." + column.Name + ".DisplayIndex");
                    if (displayIndex < DataGrid.Columns.Count && !order.ContainsKey(displayIndex))
                        order.Add(displayIndex, column);
                }
            }
            // Placed from the first position on, each column keeps its place.
            foreach (KeyValuePair<int, DataGridViewColumn> pair in order)
                pair.Value.DisplayIndex = pair.Key;

            if (config.ValueExists(section, "Period.Enabled") && config.ReadBoolean(section, "Period.Enabled"))
                ftcFilter.Period = new Period(
                    DateTime.ParseExact(config.ReadString(section, "Period.From"), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                    DateTime.ParseExact(config.ReadString(section, "Period.To"), "yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Widths and order of the columns and the period of the filter bar, to SQLConfig.
        /// </summary>
        private void SaveSettings()
        {
            string section = string.Format(CONFIG_SECTION_NAME, this.GetType().Name);
            SQLConfig config = infrastructure.SQLConfig;

            foreach (DataGridViewColumn column in DataGrid.Columns)
            {
                config.WriteValue(section, "Column." + column.Name + ".Width", column.Width);
                config.WriteValue(section, "Column." + column.Name + ".DisplayIndex", column.DisplayIndex);
            }
            Period period = ftcFilter.Period;
            config.WriteValue(section, "Period.Enabled", period != null);
            if (period != null)
            {
                config.WriteValue(section, "Period.From", period.from.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                config.WriteValue(section, "Period.To", period.to.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
            config.ApplyChanges();
        }

        /// <summary>
        /// The print templates of the print menu, to SQLConfig.
        /// </summary>
        private void SavePrintTemplates()
        {
            List<string> files = new List<string>();
            foreach (ToolStripItem item in removeTemplateButton.DropDownItems)
                files.Add(item.AccessibleDescription);
            infrastructure.SQLConfig.WriteValue(string.Format(CONFIG_SECTION_NAME, this.GetType().Name),
                string.Format(CONFIG_PRINT_TEMPLATE_COMPUTER_USER, System.Environment.MachineName, System.Environment.UserName),
                string.Join(";", files.ToArray()));
            infrastructure.SQLConfig.ApplyChanges();
        }
        #endregion

        #region Edit forms
        private void EditItem()
        {
            int index = GetFirstRowInSelected();
            if (index < 0) return;
            try
            {
                MasterEditForm form = GetMasterEditFormForEdit(EditorModes.Edit, index);
                if (form != null) ShowMasterEditForm(form);
            }
            catch (Exception e)
            {
                ProtocolSender.Instance.LogException(e, infrastructure);
            }
        }

        /// <summary>
        /// Shows the edit form; modal over the selection dialog, else beside the main window.
        /// </summary>
        private void ShowMasterEditForm(MasterEditForm form)
        {
            openedForms.Add(form);
            form.FormClosed += new FormClosedEventHandler(masterEditForm_FormClosed);
            if (masterModalDialog != null)
            {
                form.ShowDialog(masterModalDialog);
                form.Dispose();
            }
            else
            {
                Form owner = FindForm();
                if (owner != null)
                    form.Show(owner);
                else
                    form.Show();
            }
        }

        private void masterEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            openedForms.Remove((MasterEditForm)sender);
        }
        #endregion

        #region Grid and tool bar events
        private void dgGrid_SelectionChanged(object sender, EventArgs e)
        {
            // A search moves the selection row by row; its result is reported once it ends.
            if (_searching) return;
            tmrSelection.Stop();
            tmrSelection.Start();
        }

        private void tmrSelection_Tick(object sender, EventArgs e)
        {
            tmrSelection.Stop();
            DoGridSelectionChanged();
        }

        private void dgGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (DataCollection == null) return;
            PaintCellBitmapEventArgs args = new PaintCellBitmapEventArgs(e);
            PaintCellBitmap(sender, args);
            if (e.RowIndex < 0 || args.ImageIndex < 0 || args.ImageIndex >= ilImages.Images.Count) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            e.Graphics.DrawImage(ilImages.Images[args.ImageIndex], e.CellBounds.X + 3,
                e.CellBounds.Y + (e.CellBounds.Height - ilImages.ImageSize.Height) / 2);
            e.Handled = true;
        }

        /// <summary>
        /// In the selection dialog a double click chooses the items; elsewhere it edits the item.
        /// </summary>
        private void dgGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (masterModalDialog != null)
                masterModalDialog.DialogResult = DialogResult.OK;
            else
                EditItem();
        }

        private void dgGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && _searching) runSearch = false;
        }

        private void tsbAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        private void tsbEdit_Click(object sender, EventArgs e)
        {
            EditItem();
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteItem();
            }
            catch (Exception ee)
            {
                ProtocolSender.Instance.LogException(ee, infrastructure);
            }
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                DoPrepareData();
                DoGridSelectionChanged();
            }
            catch (Exception ee)
            {
                ProtocolSender.Instance.LogException(ee, infrastructure);
            }
        }

        private void tsbSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void tstbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                DoSearch();
            }
            else if (e.KeyCode == Keys.Escape && _searching)
                runSearch = false;
        }

        /// <summary>
        /// Selects the next row holding the text of the search box.
        /// </summary>
        private void DoSearch()
        {
            if (String.IsNullOrEmpty(tstbSearch.Text) || DataGrid.RowCount == 0) return;
            runSearch = true;
            int cellid;
            int row = SearchInDataGrid(tstbSearch.Text, out cellid);
            if (row >= 0)
            {
                if (DataGrid.Columns[cellid].Visible)
                    DataGrid.CurrentCell = DataGrid.Rows[row].Cells[cellid];
                else
                    DataGrid.Rows[row].Selected = true;
            }
            else if (row == -1)
                StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(2253),
                    getText("BaseCodebook.NotFound", "Text nebyl nalezen."), MessageBoxButtons.OK, MessageBoxIcon.Information);
            DoGridSelectionChanged();
        }

        /// <summary>
        /// Mass replace of the current cell's column, from the current row to the other selected
        /// rows.
        /// </summary>
        private void tsmiMassReplace_Click(object sender, EventArgs e)
        {
            if (DataGrid.CurrentCell == null || DataGrid.SelectedRows.Count < 2) return;
            SimpleMassReplace(DataGrid.CurrentCell.RowIndex, DataGrid.CurrentCell.ColumnIndex, false);
        }

        /// <summary>
        /// Moves to the first row whose first shown column starts with the letter chosen in the
        /// filter bar.
        /// </summary>
        private void OnFirstCharChanged()
        {
            string firstChar = ftcFilter.FirstChar;
            DataGridViewColumn column = null;
            foreach (DataGridViewColumn c in DataGrid.Columns)
            {
                if (c.Visible && (column == null || c.DisplayIndex < column.DisplayIndex)) column = c;
            }
            if (firstChar.Length == 0 || column == null) return;
            for (int i = 0; i < DataGrid.RowCount; i++)
            {
                object value = DataGrid[column.Index, i].Value;
                if (value != null && value.ToString().TrimStart().StartsWith(firstChar, StringComparison.CurrentCultureIgnoreCase))
                {
                    DataGrid.CurrentCell = DataGrid[column.Index, i];
                    return;
                }
            }
        }
        #endregion

        #region Print events
        /// <summary>
        /// Prints with a template of the codebook (IPrint).
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            PrintWithTemplate((PrinterTemplate)((ToolStripItem)sender).Tag);
        }

        /// <summary>
        /// Prints with a template file chosen now.
        /// </summary>
        private void printButtonByOwnTemplate_Click(object sender, EventArgs e)
        {
            string file = ChooseTemplateFile();
            if (file != null) PrintWithTemplate(CreateFileTemplate(file));
        }

        /// <summary>
        /// Adds a template file chosen now to the print menu.
        /// </summary>
        private void AddOwnPrintButtonTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                string file = ChooseTemplateFile();
                if (file == null) return;
                AddItemToPrintMenu(file);
                SavePrintTemplates();
            }
            catch (Exception ee)
            {
                ProtocolSender.Instance.LogException(ee, infrastructure);
            }
        }

        /// <summary>
        /// Removes the template from the print menu: the item clicked and its print item, which
        /// has the same AccessibleName.
        /// </summary>
        private void removeTemplateFromMenu_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripItem clicked = (ToolStripItem)sender;
                for (int i = printButton.DropDownItems.Count - 1; i >= 0; i--)
                {
                    if (printButton.DropDownItems[i].AccessibleName == clicked.AccessibleName)
                        printButton.DropDownItems.RemoveAt(i);
                }
                removeTemplateButton.DropDownItems.Remove(clicked);
                SavePrintTemplates();
            }
            catch (Exception ee)
            {
                ProtocolSender.Instance.LogException(ee, infrastructure);
            }
        }

        /// <summary>
        /// Prints with a template file of the print menu.
        /// </summary>
        private void printWithTemplateFromMenu_Click(object sender, EventArgs e)
        {
            PrintWithTemplate(CreateFileTemplate(((ToolStripItem)sender).AccessibleDescription));
        }

        private PrinterTemplate CreateFileTemplate(string fileName)
        {
            PrinterTemplate template = new PrinterTemplate();
            template.TemplateName = System.IO.Path.GetFileNameWithoutExtension(fileName);
            template.FileName = fileName;
            return template;
        }

        /// <summary>
        /// Null when the user chose no file.
        /// </summary>
        private string ChooseTemplateFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = getText("BaseCodebook.ChooseTemplate", "Vyberte šablonu tisku");
                dialog.Filter = getText("BaseCodebook.TemplateFilter", "Šablony tisku (*.txt;*.tpl)|*.txt;*.tpl|Všechny soubory (*.*)|*.*");
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private void PrintWithTemplate(PrinterTemplate template)
        {
            try
            {
                template.Print(DataGrid, HeaderText);
            }
            catch (Exception ee)
            {
                ProtocolSender.Instance.LogException(ee, infrastructure);
                StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(1772), ee.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
