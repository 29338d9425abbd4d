using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// A label underlined by a line that fades from GradientStartColor to GradientEndColor. The
    /// line starts at LineStartLeft, LineStartTop and is GradientLength pixels long and
    /// GradientHeight pixels thick.
    /// </summary>
    public class UnderlineLabel : Label
    {
        private Color gradientStartColor = SystemColors.ControlDarkDark;
        private Color gradientEndColor = Color.Transparent;
        private int gradientHeight = 1;
        private int gradientLength = 80;
        private int lineStartLeft;
        private int lineStartTop = 14;

        public Color GradientStartColor
        {
            get { return gradientStartColor; }
            set { gradientStartColor = value; Invalidate(); }
        }

        public Color GradientEndColor
        {
            get { return gradientEndColor; }
            set { gradientEndColor = value; Invalidate(); }
        }

        public int GradientHeight
        {
            get { return gradientHeight; }
            set { gradientHeight = value; Invalidate(); }
        }

        public int GradientLength
        {
            get { return gradientLength; }
            set { gradientLength = value; Invalidate(); }
        }

        public int LineStartLeft
        {
            get { return lineStartLeft; }
            set { lineStartLeft = value; Invalidate(); }
        }

        public int LineStartTop
        {
            get { return lineStartTop; }
            set { lineStartTop = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (gradientLength <= 0 || gradientHeight <= 0) return;
            Rectangle line = new Rectangle(lineStartLeft, lineStartTop, gradientLength, gradientHeight);
            // The brush is one pixel wider than the line so that its last column does not wrap
            // around to the start colour.
            Rectangle brushArea = new Rectangle(line.X - 1, line.Y, line.Width + 2, line.Height);
            using (LinearGradientBrush brush = new LinearGradientBrush(brushArea, gradientStartColor, gradientEndColor, 0F))
            {
                e.Graphics.FillRectangle(brush, line);
            }
        }
    }
}
