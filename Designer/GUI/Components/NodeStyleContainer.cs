/*
 * Groups a TreeNode with foreground and background colors and a font, all as plain public fields.
 */
namespace Quaretix.InShop.Designer.GUI.Components {
    #region using

    using System.Drawing;
    using System.Windows.Forms;

    #endregion using

    public class NodeStyleContainer {
        public TreeNode Node;
        public Color ForeColor, BackColor;
        public Font Font;
    }
}
