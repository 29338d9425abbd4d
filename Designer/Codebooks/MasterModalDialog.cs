/*
 * A selection dialog with a bottom panel whose OK and Cancel buttons close it through their
 * DialogResult. Escape acts as Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// The modal window in which a codebook offers its items for selection: OK (or a double
    /// click on a row) chooses the selected rows, Cancel none.
    /// </summary>
    public class MasterModalDialog : Form
    {
        private readonly DesignerInfrastructure infrastructure;
        private Panel pnlButtons;
        private Button btnOK;
        private Button btnCancel;

        public MasterModalDialog(DesignerInfrastructure infrastructure)
        {
            // Must be set before InitializeComponent, whose GetText reads the language manager.
            this.infrastructure = infrastructure;
            InitializeComponent();
        }

        /// <summary>
        /// Returns the default when the key has no text in this form's "Normal" texts.
        /// </summary>
        private string GetText(string key, string defaultText)
        {
            string text = infrastructure.LanguageManager.GetString(this, "Normal", key);
            return String.IsNullOrEmpty(text) ? defaultText : text;
        }

        private void InitializeComponent()
        {
            this.pnlButtons = new Panel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Size = new Size(640, 44);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.SetBounds(460, 10, 84, 24);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = GetText("MasterModalDialog.Select", "Vybrat");
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.SetBounds(548, 10, 84, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = GetText("MasterModalDialog.Cancel", "Storno");
            // 
            // MasterModalDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this.pnlButtons);
            this.Font = new Font("Tahoma", 8.25F);
            this.MinimizeBox = false;
            this.Name = "MasterModalDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
