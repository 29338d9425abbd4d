/*
 * A modal dialog for a mass change of one column's value in a codebook. Before showing it, the
 * caller sets Infrastructure, CodeBook, ColIndex and Rewrite. OnLoad fills the texts and the
 * column list and preselects ColIndex and Rewrite. OnFormClosing writes the user's choice back
 * into ColIndex and Rewrite, where the caller reads them after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// Asks which column's value of the row RowID is copied to the other selected rows of the
    /// codebook, and whether values that are filled in are overwritten too.
    /// </summary>
    public class SimpleMassReplace : Form
    {
        private int colIndex;
        private int rowID;
        private bool rewrite;
        private DesignerInfrastructure infrastructure;
        private BaseCodebook codeBook;

        private Label lblColumn;
        private ComboBox cbColumn;
        private CheckBox chbRewrite;
        private Button btnOK;
        private Button btnCancel;

        public SimpleMassReplace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid column whose value is copied.
        /// </summary>
        public int ColIndex
        {
            get { return colIndex; }
            set { colIndex = value; }
        }

        /// <summary>
        /// The row whose value is copied.
        /// </summary>
        public int RowID
        {
            get { return rowID; }
            set { rowID = value; }
        }

        /// <summary>
        /// Filled-in values are overwritten too.
        /// </summary>
        public bool Rewrite
        {
            get { return rewrite; }
            set { rewrite = value; }
        }

        public DesignerInfrastructure Infrastructure
        {
            get { return infrastructure; }
            set { infrastructure = value; }
        }

        public BaseCodebook CodeBook
        {
            get { return codeBook; }
            set { codeBook = value; }
        }

        /// <summary>
        /// Needs Infrastructure and CodeBook set beforehand, or it throws. The combo gets one item
        /// per grid column in grid order, so a combo index equals a column index. Setting
        /// SelectedIndex throws ArgumentOutOfRangeException when ColIndex is below -1 or past the
        /// last column.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Text = GetText("SimpleMassReplace.Caption", "Hromadná změna hodnoty");
            lblColumn.Text = GetText("SimpleMassReplace.Column", "Hodnotu sloupce z aktuálního řádku zapsat do vybraných řádků:");
            chbRewrite.Text = GetText("SimpleMassReplace.Rewrite", "Přepsat i vyplněné hodnoty");
            btnCancel.Text = GetText("SimpleMassReplace.Cancel", "Storno");
            foreach (GridColumn column in codeBook.DataGrid.GridDefinition.Columns)
                cbColumn.Items.Add(column.HeaderText);
            cbColumn.SelectedIndex = colIndex;
            chbRewrite.Checked = rewrite;
            base.OnLoad(e);
        }

        /// <summary>
        /// The choice is stored on every close, Cancel included, so only the DialogResult tells
        /// whether it should be applied.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            colIndex = cbColumn.SelectedIndex;
            rewrite = chbRewrite.Checked;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// A null or empty translation falls back to the built-in default text.
        /// </summary>
        private string GetText(string key, string defaultText)
        {
            string text = infrastructure.LanguageManager.GetString(this, "Normal", key);
            return String.IsNullOrEmpty(text) ? defaultText : text;
        }

        /// <summary>
        /// Each button's DialogResult closes the modal dialog with that result. AcceptButton and
        /// CancelButton bind Enter and Esc to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblColumn = new Label();
            this.cbColumn = new ComboBox();
            this.chbRewrite = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblColumn
            // 
            this.lblColumn.SetBounds(12, 12, 356, 16);
            this.lblColumn.Name = "lblColumn";
            // 
            // cbColumn
            // 
            this.cbColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbColumn.SetBounds(12, 32, 356, 21);
            this.cbColumn.Name = "cbColumn";
            // 
            // chbRewrite
            // 
            this.chbRewrite.SetBounds(12, 62, 356, 20);
            this.chbRewrite.Name = "chbRewrite";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.SetBounds(196, 94, 84, 24);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.SetBounds(284, 94, 84, 24);
            this.btnCancel.Name = "btnCancel";
            // 
            // SimpleMassReplace
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 130);
            this.Controls.Add(this.lblColumn);
            this.Controls.Add(this.cbColumn);
            this.Controls.Add(this.chbRewrite);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleMassReplace";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
