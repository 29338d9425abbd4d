using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quaretix.InShop.Designer;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using Xunit;

namespace Tests
{
    public class LayoutAgendaTests
    {
        static T Field<T>(object control, string name)
        {
            return (T)control.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(control);
        }

        [Fact]
        public void AgendaOpensFromItsTreeItem()
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            using (MainForm form = new MainForm(infrastructure))
            {
                TreeNode node = form.AgendaTree.Nodes.Cast<TreeNode>().First(n => ((Quaretix.InShop.Designer.Modules.Menu.TreeItemInfo)n.Tag).ItemID == 600100100);
                form.OpenItem(node);
                ModuleControl control = (ModuleControl)form.Modules.First(m => m.ModuleUniqueID == new Guid("{4DA283AF-F7F1-4445-868B-40DFC243E9EF}")).ClientInstance;
                ListBox skins = Field<ListBox>(control, "lbSkins");
                Console.WriteLine("skins " + skins.Items.Count + " sel " + skins.SelectedIndex + " top " + skins.TopIndex + " first " + ((Quaretix.InShop.LayoutModule.Skin)skins.Items[0]).TextID + " h " + skins.ItemHeight + " vis " + skins.Visible);
                Assert.Equal(2, skins.Items.Count);
                using (var bmp = new System.Drawing.Bitmap(300, 40))
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                {
                    var args = new DrawItemEventArgs(g, skins.Font, new System.Drawing.Rectangle(0, 0, 300, 20), 0, DrawItemState.Selected);
                    control.GetType().GetMethod("lbSkins_DrawItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { skins, args }); bmp.Save("/tmp/item.png");
                }
            }
        }
    }
}
