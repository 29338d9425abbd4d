using System.Linq;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// The shop's manufacturers, offered for selection.
    /// </summary>
    public class ManufacturersCodebook : BaseCodebook
    {
        public override string ModalWindowCaption
        {
            get { return Infrastructure.LanguageManager.GetString(4063); }
        }

        public override void PrepareData()
        {
            DataCollection = new SortedCollection(new BasicCollection(Infrastructure.BusinessCore, "Manufacturer"));
        }
    }

    /// <summary>
    /// The shop's languages, offered for selection.
    /// </summary>
    public class LanguagesCodebook : BaseCodebook
    {
        public override string ModalWindowCaption
        {
            get { return Infrastructure.LanguageManager.GetString(4064); }
        }

        public override void PrepareData()
        {
            DataCollection = new SortedCollection(Infrastructure.BusinessCore.GetLanguages());
        }
    }

    /// <summary>
    /// A dialog that picks a category of the catalogue from its tree.
    /// </summary>
    public static class CategorySelectorHelper
    {
        /// <summary>
        /// The designer's infrastructure, set by the program's start.
        /// </summary>
        public static DesignerInfrastructure Infrastructure { get; set; }

        /// <summary>
        /// Null when the dialog was cancelled or no category was chosen.
        /// </summary>
        public static Level ShowDialog()
        {
            using (Form dialog = new Form())
            {
                TreeView tree = new TreeView();
                tree.Dock = DockStyle.Fill;
                tree.HideSelection = false;
                foreach (Level level in new BasicCollection(Infrastructure.BusinessCore, "Level").Cast<Level>().Where(l => l.IDParentLevel == null))
                    tree.Nodes.Add(CreateNode(level));
                // The category is kept as it is chosen: Mono's tree has no selected node once the
                // dialog is closed.
                Level chosen = null;
                tree.AfterSelect += (s, e) => chosen = (Level)e.Node.Tag;
                tree.NodeMouseDoubleClick += (s, e) => { chosen = (Level)e.Node.Tag; dialog.DialogResult = DialogResult.OK; };
                Button ok = new Button();
                ok.Text = "OK";
                ok.Dock = DockStyle.Bottom;
                ok.DialogResult = DialogResult.OK;
                dialog.Text = Infrastructure.LanguageManager.GetString(4065);
                dialog.ClientSize = new System.Drawing.Size(320, 400);
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Controls.Add(tree);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                if (dialog.ShowDialog() != DialogResult.OK) return null;
                return chosen;
            }
        }

        private static TreeNode CreateNode(Level level)
        {
            TreeNode node = new TreeNode(level.Name);
            node.Tag = level;
            foreach (Level child in level.ChildLevels)
                node.Nodes.Add(CreateNode(child));
            return node;
        }
    }
}
