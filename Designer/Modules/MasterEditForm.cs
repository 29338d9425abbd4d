using System;
using System.Drawing;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// The window that edits one item of a codebook through the codebook's editor (an
    /// IMasterEditControl, ClientUserControl): a new item (EditorModes.New) or the item Index of
    /// DataCollection (EditorModes.Edit), with buttons to browse the collection, save and close.
    /// Leaving an item with unsaved changes asks whether to save them; dropped changes are read
    /// back from the database.
    /// </summary>
    public class MasterEditForm : Form
    {
        private readonly DesignerInfrastructure infrastructure;
        private readonly InterModuleMethodInvoker invoker;
        private EditorModes editorMode;
        private BaseCodebook codebook;
        private SortedCollection dataCollection;
        private int index = -1;
        private UserControl clientUserControl;
        private IMasterEditControl editControl;
        private bool forceClose;

        private Panel pnlHeader;
        private Label lblHeader;
        private Panel pnlClient;
        private Panel pnlButtons;
        private Button btnFirst;
        private Button btnPrevious;
        private Button btnNext;
        private Button btnLast;
        private Button btnSave;
        private Button btnClose;

        /// <param name="name">The form's name, e.g. the codebook's class name.</param>
        public MasterEditForm(string name, DesignerInfrastructure infrastructure, InterModuleMethodInvoker invoker, EditorModes editorMode)
        {
            this.infrastructure = infrastructure;
            this.invoker = invoker;
            this.editorMode = editorMode;
            InitializeComponent();
            Name = name;
        }

        #region Properties
        /// <summary>
        /// The codebook whose item is edited; it shows the saved changes.
        /// </summary>
        public BaseCodebook Codebook
        {
            get { return codebook; }
            set { codebook = value; }
        }

        public SortedCollection DataCollection
        {
            get { return dataCollection; }
            set { dataCollection = value; }
        }

        /// <summary>
        /// The index in DataCollection of the item edited (EditorModes.Edit).
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// The editor: a UserControl that is an IMasterEditControl.
        /// </summary>
        public UserControl ClientUserControl
        {
            get { return clientUserControl; }
            set { clientUserControl = value; }
        }

        public EditorModes EditorMode
        {
            get { return editorMode; }
        }

        /// <summary>
        /// The heading above the editor.
        /// </summary>
        public string HeaderText
        {
            get { return lblHeader.Text; }
            set { lblHeader.Text = value; }
        }

        /// <summary>
        /// The format of a caption naming the item: {0} the item, {1} what is done with it.
        /// </summary>
        public string TaskBarTextFormat
        {
            get { return GetText("MasterEditForm.TaskBarTextFormat", "{1}: {0}"); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The editor's data changed: they may be saved.
        /// </summary>
        public void DataChanged()
        {
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Closes the form without asking about unsaved changes.
        /// </summary>
        public void ForceClose()
        {
            forceClose = true;
            Close();
        }

        /// <summary>
        /// Reads the item edited anew from the database and shows it; its unsaved changes are lost.
        /// </summary>
        public void RefreshActualItem()
        {
            if (editorMode == EditorModes.Edit)
            {
                ReadItemAgain();
                ShowItem();
            }
            else
            {
                editControl.IndexChanged();
                btnSave.Enabled = false;
            }
        }
        #endregion

        #region Form events
        protected override void OnLoad(EventArgs e)
        {
            editControl = (IMasterEditControl)clientUserControl;
            editControl.Infrastructure = infrastructure;
            editControl.Invoker = invoker;
            editControl.EditorMode = editorMode;
            editControl.MasterEditForm = this;

            // The window is made as large as the editor needs.
            Size editorSize = clientUserControl.Size;
            clientUserControl.Dock = DockStyle.Fill;
            pnlClient.Controls.Add(clientUserControl);
            ClientSize = new Size(Math.Max(editorSize.Width + pnlClient.Padding.Horizontal, 460),
                editorSize.Height + pnlClient.Padding.Vertical + pnlHeader.Height + pnlButtons.Height);
            MinimumSize = Size;

            editControl.UpdateGUI();
            if (editorMode == EditorModes.New)
            {
                editControl.ActualItem = editControl.CreateNewItem();
                editControl.IndexChanged();
                btnSave.Enabled = false;
                UpdateCaption();
            }
            else
                ShowItem();

            base.OnLoad(e);
            editControl.FocusDefaultControl();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel || editControl == null) return;
            if (!forceClose && !LeaveItem())
            {
                e.Cancel = true;
                return;
            }
            editControl.MasterFormClosing();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (editControl.UpdateObject(false, true))
                    ItemSaved();
            }
            catch (Exception ee)
            {
                ProtocolSender.Instance.LogException(ee, infrastructure);
                StandardHTMLDialog.Show(GetText("MasterEditForm.SaveFailed", "Uložení se nezdařilo"), ee.Message,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            MoveTo(0);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            MoveTo(index - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            MoveTo(index + 1);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            MoveTo(dataCollection.Count - 1);
        }
        #endregion

        #region Private Methods
        private string GetText(string key, string defaultText)
        {
            string text = infrastructure.LanguageManager.GetString(this, "Normal", key);
            return String.IsNullOrEmpty(text) ? defaultText : text;
        }

        private void MoveTo(int newIndex)
        {
            if (!LeaveItem()) return;
            index = newIndex;
            ShowItem();
        }

        /// <summary>
        /// Shows the item Index of the collection.
        /// </summary>
        private void ShowItem()
        {
            BaseBusinessObject item = editControl.OnActualItemChanging(dataCollection[index]);
            item.PrepareForUpdate();
            editControl.ActualItem = item;
            editControl.IndexChanged();
            btnSave.Enabled = false;
            UpdateCaption();
        }

        /// <summary>
        /// Before the item is left (browsing, closing): unsaved changes are saved or, if the user
        /// says so, dropped. False: the item stays.
        /// </summary>
        private bool LeaveItem()
        {
            if (!editControl.IsDataChanged) return true;
            if (!editControl.UpdateObject(true, true)) return false;
            // The editor still has changes when the user chose not to save them.
            if (editControl.IsDataChanged)
            {
                if (editorMode == EditorModes.Edit)
                {
                    ReadItemAgain();
                    if (codebook != null) codebook.RefreshGrid();
                }
            }
            else
                ItemSaved();
            return true;
        }

        /// <summary>
        /// The item of the collection is read from the database again, by the editor or here.
        /// </summary>
        private void ReadItemAgain()
        {
            if (!editControl.RefreshItemInCollection(index, dataCollection))
                editControl.ActualItem.Refresh();
        }

        /// <summary>
        /// The codebook shows the saved item, selected, and counts its rows. A new item is looked
        /// up in the codebook's data anew; found there, the form edits that item from then on.
        /// </summary>
        private void ItemSaved()
        {
            btnSave.Enabled = false;
            if (codebook != null)
            {
                if (editorMode == EditorModes.New)
                {
                    int key = editControl.ActualItem.PrimaryKey;
                    codebook.DoPrepareData();
                    dataCollection = codebook.DataCollection;
                    for (int i = 0; dataCollection != null && i < dataCollection.Count; i++)
                    {
                        if (dataCollection[i].PrimaryKey == key)
                        {
                            index = i;
                            editorMode = EditorModes.Edit;
                            editControl.EditorMode = editorMode;
                            editControl.UpdateGUI();
                            ShowItem();
                            break;
                        }
                    }
                }
                codebook.ShowSavedItem(editorMode == EditorModes.Edit ? index : -1);
            }
            UpdateCaption();
        }

        private void UpdateCaption()
        {
            Text = editControl.CurrentWindowText;
            bool browse = editorMode == EditorModes.Edit && dataCollection != null;
            btnFirst.Enabled = btnPrevious.Enabled = browse && index > 0;
            btnNext.Enabled = btnLast.Enabled = browse && index < dataCollection.Count - 1;
        }
        #endregion

        #region Designer
        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.pnlClient = new Panel();
            this.pnlButtons = new Panel();
            this.btnFirst = new Button();
            this.btnPrevious = new Button();
            this.btnNext = new Button();
            this.btnLast = new Button();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.pnlHeader.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Height = 40;
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = DockStyle.Fill;
            this.lblHeader.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Padding = new Padding(8, 0, 0, 0);
            this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlClient
            // 
            this.pnlClient.Dock = DockStyle.Fill;
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Padding = new Padding(8);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnFirst);
            this.pnlButtons.Controls.Add(this.btnPrevious);
            this.pnlButtons.Controls.Add(this.btnNext);
            this.pnlButtons.Controls.Add(this.btnLast);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Size = new Size(460, 44);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnFirst, btnPrevious, btnNext, btnLast
            // 
            this.btnFirst.SetBounds(8, 10, 32, 24);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Text = "|<";
            this.btnFirst.Click += new EventHandler(this.btnFirst_Click);
            this.btnPrevious.SetBounds(42, 10, 32, 24);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Text = "<";
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            this.btnNext.SetBounds(76, 10, 32, 24);
            this.btnNext.Name = "btnNext";
            this.btnNext.Text = ">";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnLast.SetBounds(110, 10, 32, 24);
            this.btnLast.Name = "btnLast";
            this.btnLast.Text = ">|";
            this.btnLast.Click += new EventHandler(this.btnLast_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSave.SetBounds(280, 10, 84, 24);
            this.btnSave.Enabled = false;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = GetText("MasterEditForm.Save", "Uložit");
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.SetBounds(368, 10, 84, 24);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = GetText("MasterEditForm.Close", "Zavřít");
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // MasterEditForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(460, 300);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlHeader);
            this.Font = new Font("Tahoma", 8.25F);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.pnlHeader.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
