/*
 * A resizable dialog that, on load, reads the whole file named by ProtocolFile into a read-only,
 * scrollable text box filling the window. Its caption comes from the language manager.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Languages;

namespace Quaretix.InShop.DataExchange
{
    /// <summary>
    /// Shows an exchange's protocol file (ProtocolFile).
    /// </summary>
    public class ProtocolForm : Form
    {
        private readonly TextBox tbContent = new TextBox();

        public ProtocolForm(LanguageManager languageManager)
        {
            Text = languageManager.GetString(4452);
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            tbContent.Dock = DockStyle.Fill;
            tbContent.Multiline = true;
            tbContent.ReadOnly = true;
            tbContent.ScrollBars = ScrollBars.Both;
            Controls.Add(tbContent);
            // The file is read only when the form loads, so ProtocolFile must be set before the
            // form is shown; a later change to it is not displayed.
            Load += (s, e) => tbContent.Text = File.ReadAllText(ProtocolFile);
        }

        public string ProtocolFile { get; set; }
    }
}
