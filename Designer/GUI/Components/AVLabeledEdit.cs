using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// Where an AVLabeledEdit puts its label.
    /// </summary>
    public enum LabelPosition
    {
        Left
    }

    /// <summary>
    /// A text box with a label that stands in the same parent, LabelSpacing pixels before it, and
    /// follows it when it moves, hides or is disabled.
    /// </summary>
    public class AVLabeledEdit : TextBox
    {
        /// <summary>
        /// The label is created once, belongs to this box and is disposed with it; it joins
        /// whatever parent the box is given.
        /// </summary>
        private readonly Label label = new Label();
        private LabelPosition labelPosition = LabelPosition.Left;
        private int labelSpacing = 3;

        public AVLabeledEdit()
        {
            // AutoSize lets the label take its text's size, which PlaceLabel reads back through
            // PreferredSize.
            label.AutoSize = true;
        }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; PlaceLabel(); }
        }

        public Font LabelFont
        {
            get { return label.Font; }
            set { label.Font = value; PlaceLabel(); }
        }

        public LabelPosition LabelPosition
        {
            get { return labelPosition; }
            set { labelPosition = value; PlaceLabel(); }
        }

        public int LabelSpacing
        {
            get { return labelSpacing; }
            set { labelSpacing = value; PlaceLabel(); }
        }

        /// <summary>
        /// Makes a tool strip combo box as wide as its longest item, plus room for the arrow.
        /// </summary>
        public static void SetWidthOfComboBox(ToolStripComboBox comboBox)
        {
            int width = 0;
            foreach (object item in comboBox.Items)
            {
                width = Math.Max(width, TextRenderer.MeasureText(comboBox.ComboBox.GetItemText(item), comboBox.Font).Width);
            }
            // The scroll bar width stands in for the drop-down arrow, plus 8 pixels of margin:
            // items up to 120 px wide with a 17 px bar give a width of 145.
            comboBox.Width = width + SystemInformation.VerticalScrollBarWidth + 8;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Moving the box to a new parent moves the label too; with no parent the label is
            // detached and PlaceLabel does nothing.
            label.Parent = Parent;
            PlaceLabel();
            base.OnParentChanged(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            PlaceLabel();
            base.OnLocationChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            PlaceLabel();
            base.OnSizeChanged(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Hiding the box hides the label, and showing it shows the label.
            label.Visible = Visible;
            base.OnVisibleChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            label.Enabled = Enabled;
            base.OnEnabledChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                label.Dispose();
            }
            base.Dispose(disposing);
        }

        private void PlaceLabel()
        {
            if (label.Parent == null) return;
            Size size = label.PreferredSize;
            // The label's right edge ends LabelSpacing pixels before the box, and the label is
            // centred vertically. With Left 100, spacing 3 and a 40x13 label in a 20-high box, it
            // sits at x 57, y Top+3 (7/2 rounds down).
            label.Location = new Point(Left - labelSpacing - size.Width, Top + (Height - size.Height) / 2);
        }
    }
}
