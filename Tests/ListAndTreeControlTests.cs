/*
 * Exercises two GUI components through their protected event methods, which are called by
 * reflection. AVCheckedListBox is painted into a bitmap to check its highlight colour and the
 * bounds it hands to a custom drawing. DropDownTreeView is built from a tree of pattern nodes to
 * check which nodes appear, the ValueChanged events of SetToAll and the drop-down that a node
 * click opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quaretix.InShop.Designer.GUI.Components;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One short example each of the GUI components AVCheckedListBox and DropDownTreeView,
    /// controls for other screens.
    /// </summary>
    public class ListAndTreeControlTests
    {
        /// <summary>
        /// Public is included next to NonPublic so that one set of flags finds both the protected
        /// event methods and public members.
        /// </summary>
        static readonly BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void CheckedListBoxPaintsHighlightedItemsAndHandsTextToACustomDrawing()
        {
            using (AVCheckedListBox list = new AVCheckedListBox())
            using (Bitmap bitmap = new Bitmap(200, 17))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                list.Items.AddRange(new object[] { "Čeština", "English" });
                // Both gradient colours are red, so a highlighted row's background is plain red
                // and a single pixel is enough to check it.
                list.HighlightedItem = 1;
                list.HightlightStartColor = Color.Red;
                list.HightlightEndColor = Color.Red;
                MethodInfo onDrawItem = typeof(AVCheckedListBox).GetMethod("OnDrawItem", Members);
                Rectangle bounds = new Rectangle(0, 0, 200, 17);

                onDrawItem.Invoke(list, new object[] { new DrawItemEventArgs(g, list.Font, bounds, 0, DrawItemState.None) });
                // Item 0 is not highlighted; item 1 is then drawn over the same bitmap and turns
                // that pixel red.
                Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(190, 8).ToArgb());
                onDrawItem.Invoke(list, new object[] { new DrawItemEventArgs(g, list.Font, bounds, 1, DrawItemState.None) });
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(190, 8).ToArgb());

                List<string> drawn = new List<string>();
                list.CustomDrawItem += (s, e) => drawn.Add(e.Index + ":" + e.Bounds.X);
                onDrawItem.Invoke(list, new object[] { new DrawItemEventArgs(g, list.Font, bounds, 0, DrawItemState.None) });
                // With a handler attached, OnDrawItem raises CustomDrawItem for the item, and the
                // bounds handed on start at x 17, equal to the row height of 17.
                Assert.Equal(new[] { "0:17" }, drawn);
            }
        }

        [Fact]
        public void DropDownTreeViewFlattensHiddenNodesAndSetsValues()
        {
            // The root keeps its defaults and is not shown: its children become the top-level
            // nodes, while Ceny stays nested under Produkty.
            DropDownTreeViewPatternNode root = new DropDownTreeViewPatternNode();
            DropDownTreeViewPatternNode products = new DropDownTreeViewPatternNode { Visible = true, DisplayText = "Produkty", AvailableValues = new List<object> { "ano", "ne" }, SetValue = "ano" };
            DropDownTreeViewPatternNode prices = new DropDownTreeViewPatternNode { Visible = true, DisplayText = "Ceny", AvailableValues = new List<object> { "ano", "ne" }, SetValue = "ano" };
            products.Items.Add(prices);
            root.Items.Add(products);
            root.Items.Add(new DropDownTreeViewPatternNode { Visible = true, DisplayText = "Objednávky", AvailableValues = new List<object> { "ano", "ne" }, SetValue = "ne" });

            using (Form form = new Form())
            using (DropDownTreeView tree = new DropDownTreeView())
            {
                tree.Dock = DockStyle.Fill;
                form.Controls.Add(tree);
                // The form is shown so that the tree has a handle and its nodes have real bounds,
                // which the click below uses.
                form.Show();
                tree.CreateTreeNodes(root);
                Assert.Equal(new[] { "Produkty", "Objednávky" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Ceny", tree.Nodes[0].Nodes[0].Text);

                List<string> changes = new List<string>();
                tree.ValueChanged += (s, e) => changes.Add(e.DropDownTreeNode.Text + ":" + e.OldValue + ">" + e.NewValue);
                tree.SetToAll("ne");
                // SetToAll raises ValueChanged for every node in depth-first order, including
                // Objednávky, whose value was already ne. It also writes the value into the
                // pattern nodes.
                Assert.Equal(new[] { "Produkty:ano>ne", "Ceny:ano>ne", "Objednávky:ne>ne" }, changes);
                Assert.Equal("ne", prices.SetValue);

                // a click on a node drops its choice down; the value chosen goes to the model
                changes.Clear();
                DropDownTreeNode node = (DropDownTreeNode)tree.Nodes[1];
                typeof(DropDownTreeView).GetMethod("OnNodeMouseClick", Members).Invoke(tree,
                    new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2) });
                Assert.True(tree.Controls.Contains(node.ComboBox));
                node.ComboBox.SelectedItem = "ano";
                // Choosing an item closes the combo box again and raises a single change for that
                // node.
                Assert.False(tree.Controls.Contains(node.ComboBox));
                Assert.Equal(new[] { "Objednávky:ne>ano" }, changes);
                Assert.Equal("ano", node.PatternNode.SetValue);
            }
        }
    }
}
