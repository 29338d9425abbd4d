/*
 * Shows the licence's name above a detailed list of the restrictions the shop's data breaks, each
 * with what the shop has and what the licence grants, closed by an OK button. The constructor
 * reloads the shared licence data before reading its name, then asks RestrictionChecker for the
 * broken restrictions through the infrastructure's database.
 */
using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// Lists the restrictions of the licence that the shop's data breaks: the restriction, what
    /// the shop has and what the licence grants.
    /// </summary>
    public class MSRestrictionListBox : Form
    {
        public MSRestrictionListBox(DesignerInfrastructure infrastructure)
        {
            Text = infrastructure.LanguageManager.GetString(4430);
            ClientSize = new Size(460, 260);
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;

            Label info = new Label();
            info.Dock = DockStyle.Top;
            info.Height = 48;
            info.Padding = new Padding(8);
            // TryLoadData resets Licence to empty first, so without a database or a licence row
            // the text 4432 stands in for the name; a failed read throws out of this constructor.
            MSRestrictions.Instance.TryLoadData();
            info.Text = string.Format(infrastructure.LanguageManager.GetString(4431),
                string.IsNullOrEmpty(MSRestrictions.Instance.Licence) ? infrastructure.LanguageManager.GetString(4432) : MSRestrictions.Instance.Licence);

            ListView list = new ListView();
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.Columns.Add(infrastructure.LanguageManager.GetString(4433), 220);
            list.Columns.Add(infrastructure.LanguageManager.GetString(4434), 100);
            list.Columns.Add(infrastructure.LanguageManager.GetString(4435), 100);
            foreach (RestrictionChecker.RestrictionValidityInfo restriction in RestrictionChecker.CheckRestrictions(infrastructure.DbEngine).InvalidRestrictions)
            {
                // A restriction without a translated name shows its key, e.g. "products_count".
                string name = infrastructure.LanguageManager.GetString("Restrictions." + restriction.Key);
                list.Items.Add(new ListViewItem(new[] { name == string.Empty ? restriction.Key : name, restriction.Count.ToString(), restriction.Limit.ToString() }));
            }

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            AcceptButton = ok;

            // The filling list is added first; docking lays out the later-added button and label
            // first, so the list takes only the space they leave.
            Controls.Add(list);
            Controls.Add(info);
            Controls.Add(ok);
        }
    }
}
