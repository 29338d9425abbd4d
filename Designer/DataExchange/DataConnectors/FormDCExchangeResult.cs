/*
 * A window listing the files of one log folder on the left and showing the selected file's text on
 * the right. ProtocolPath must be set before the form loads. Load fills the list sorted by name
 * and selects the first file, which makes the selection handler read and show it.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Languages;

namespace Quaretix.InShop.DataExchange.DataConnectors
{
    /// <summary>
    /// The protocol of a connector's run: the files of its log folder (ProtocolPath) and the
    /// text of the one selected.
    /// </summary>
    public class FormDCExchangeResult : Form
    {
        private readonly ListBox lbFiles = new ListBox();
        private readonly TextBox tbContent = new TextBox();

        public FormDCExchangeResult(LanguageManager languageManager)
        {
            Text = languageManager.GetString(4452);
            ClientSize = new Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;
            lbFiles.Dock = DockStyle.Left;
            lbFiles.Width = 220;
            // The file is read anew on each change of selection, from ProtocolPath as it is at
            // that moment.
            lbFiles.SelectedIndexChanged += (s, e) =>
                tbContent.Text = lbFiles.SelectedItem == null ? string.Empty : File.ReadAllText(Path.Combine(ProtocolPath, (string)lbFiles.SelectedItem));
            tbContent.Dock = DockStyle.Fill;
            tbContent.Multiline = true;
            tbContent.ReadOnly = true;
            tbContent.ScrollBars = ScrollBars.Both;
            // Docking lays out the controls last-added first, so the list takes its left strip and
            // the text box fills what remains.
            Controls.Add(tbContent);
            Controls.Add(lbFiles);
            // Directory.GetFiles throws when ProtocolPath is null or the folder does not exist. An
            // empty folder leaves the text box empty.
            Load += (s, e) =>
            {
                foreach (string file in Directory.GetFiles(ProtocolPath).OrderBy(f => f))
                    lbFiles.Items.Add(Path.GetFileName(file));
                if (lbFiles.Items.Count > 0) lbFiles.SelectedIndex = 0;
            };
        }

        /// <summary>
        /// The run's log folder.
        /// </summary>
        public string ProtocolPath { get; set; }
    }
}
