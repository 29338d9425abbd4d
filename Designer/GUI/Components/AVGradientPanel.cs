/*
 * Paints the panel in layers: the background (BackColor, plus BackgroundImage if enabled), the
 * gradient inside InnerMargin, the edge lines, the Image at a fixed position, and then Text in
 * what remains of the margin area. Every appearance setter calls Invalidate, so a change shows on
 * the next paint. AVThickPanel and AVThinPanel only preset these properties in their constructors.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// A panel that paints a gradient, lines on chosen edges, an image and its Text. The gradient
    /// and the text keep inside InnerMargin; the lines run along the panel's edges.
    /// </summary>
    public class AVGradientPanel : Panel
    {
        private Color colorGradientStart = SystemColors.ControlLightLight;
        private Color colorGradientEnd = SystemColors.ControlLight;
        private float gradientAngle = 90F;
        private bool drawGradient = true;
        private Color frameTopColor = Color.Gray;
        private Color frameBottomColor = Color.Gray;
        private Color frameLeftColor = Color.Gray;
        private Color frameRightColor = Color.Gray;
        private bool drawTopLine = true;
        private bool drawBottomLine = true;
        private bool drawLeftLine = true;
        private bool drawRightLine = true;
        private bool backgroundImageEnabled = true;
        private StringAlignment horizontalStringAlignment = StringAlignment.Near;
        private StringAlignment verticalStringAlignment = StringAlignment.Center;
        private Image image;
        private int imageXPos = 4;
        private int imageYPos = 3;
        /// <summary>
        /// A zero margin lets the gradient and the text area cover the whole client area.
        /// </summary>
        private Padding innerMargin = new Padding(0);

        public AVGradientPanel()
        {
            // The gradient, the edge lines and the text area all depend on the client size, so a
            // resize must repaint the whole panel, not only the newly exposed strip.
            ResizeRedraw = true;
            ThemesEnabled = true;
        }

        public Color ColorGradientStart
        {
            get { return colorGradientStart; }
            set { colorGradientStart = value; Invalidate(); }
        }

        public Color ColorGradientEnd
        {
            get { return colorGradientEnd; }
            set { colorGradientEnd = value; Invalidate(); }
        }

        /// <summary>
        /// Direction of the gradient in degrees, clockwise from the x axis: 0 runs left to right,
        /// 90 top to bottom.
        /// </summary>
        public float GradientAngle
        {
            get { return gradientAngle; }
            set { gradientAngle = value; Invalidate(); }
        }

        /// <summary>
        /// Without the gradient the panel shows its BackColor.
        /// </summary>
        public bool DrawGradient
        {
            get { return drawGradient; }
            set { drawGradient = value; Invalidate(); }
        }

        public Color FrameTopColor
        {
            get { return frameTopColor; }
            set { frameTopColor = value; Invalidate(); }
        }

        public Color FrameBottomColor
        {
            get { return frameBottomColor; }
            set { frameBottomColor = value; Invalidate(); }
        }

        public Color FrameLeftColor
        {
            get { return frameLeftColor; }
            set { frameLeftColor = value; Invalidate(); }
        }

        public Color FrameRightColor
        {
            get { return frameRightColor; }
            set { frameRightColor = value; Invalidate(); }
        }

        public bool DrawTopLine
        {
            get { return drawTopLine; }
            set { drawTopLine = value; Invalidate(); }
        }

        public bool DrawBottomLine
        {
            get { return drawBottomLine; }
            set { drawBottomLine = value; Invalidate(); }
        }

        public bool DrawLeftLine
        {
            get { return drawLeftLine; }
            set { drawLeftLine = value; Invalidate(); }
        }

        public bool DrawRightLine
        {
            get { return drawRightLine; }
            set { drawRightLine = value; Invalidate(); }
        }

        /// <summary>
        /// Whether the control's BackgroundImage is painted.
        /// </summary>
        public bool BackgroundImageEnabled
        {
            get { return backgroundImageEnabled; }
            set { backgroundImageEnabled = value; Invalidate(); }
        }

        /// <summary>
        /// Publishes the protected DoubleBuffered flag. It does not invalidate, because it changes
        /// how the panel is painted, not what is painted.
        /// </summary>
        public bool DoubleBufferedEnabled
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }

        /// <summary>
        /// Whether ThemeColorManager.ThemeForm may change the panel's colours.
        /// </summary>
        public bool ThemesEnabled { get; set; }

        public StringAlignment HorizontalStringAlignment
        {
            get { return horizontalStringAlignment; }
            set { horizontalStringAlignment = value; Invalidate(); }
        }

        public StringAlignment VerticalStringAlignment
        {
            get { return verticalStringAlignment; }
            set { verticalStringAlignment = value; Invalidate(); }
        }

        /// <summary>
        /// Drawn at ImageXPos, ImageYPos; the text starts to the right of it.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public int ImageXPos
        {
            get { return imageXPos; }
            set { imageXPos = value; Invalidate(); }
        }

        public int ImageYPos
        {
            get { return imageYPos; }
            set { imageYPos = value; Invalidate(); }
        }

        public Padding InnerMargin
        {
            get { return innerMargin; }
            set { innerMargin = value; Invalidate(); }
        }

        /// <summary>
        /// The panel draws its text itself in OnPaint, so a new Text needs a repaint.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        /// <summary>
        /// When the image is enabled, or there is none, the base class paints BackColor and
        /// BackgroundImage. Otherwise only BackColor is filled, which hides a set BackgroundImage
        /// without clearing it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (backgroundImageEnabled || BackgroundImage == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The client size minus the margins. For example, a 200x40 panel with a margin of 10
            // on every side gives (10, 10, 180, 20). Margins wider than the panel give a width or
            // height of zero or less.
            Rectangle inner = new Rectangle(innerMargin.Left, innerMargin.Top,
                ClientSize.Width - innerMargin.Horizontal, ClientSize.Height - innerMargin.Vertical);
            // LinearGradientBrush throws for a rectangle with no area, so the gradient is skipped
            // when the margins leave nothing.
            if (drawGradient && inner.Width > 0 && inner.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(inner, colorGradientStart, colorGradientEnd, gradientAngle))
                {
                    e.Graphics.FillRectangle(brush, inner);
                }
            }

            // The last pixel column and row, so a 200-pixel-wide panel draws its right line at x =
            // 199. The lines follow the client edges and are not affected by InnerMargin. They are
            // drawn after the gradient, so they sit on top of it.
            int right = ClientSize.Width - 1;
            int bottom = ClientSize.Height - 1;
            if (drawTopLine) DrawLine(e.Graphics, frameTopColor, 0, 0, right, 0);
            if (drawBottomLine) DrawLine(e.Graphics, frameBottomColor, 0, bottom, right, bottom);
            if (drawLeftLine) DrawLine(e.Graphics, frameLeftColor, 0, 0, 0, bottom);
            if (drawRightLine) DrawLine(e.Graphics, frameRightColor, right, 0, right, bottom);

            // The text keeps inside both the margin area and the panel's display rectangle. If the
            // two do not overlap, the result has no size and no text is drawn.
            Rectangle textArea = Rectangle.Intersect(inner, DisplayRectangle);
            if (image != null)
            {
                // The image is drawn at its own size at fixed client coordinates, independent of
                // InnerMargin.
                e.Graphics.DrawImage(image, imageXPos, imageYPos, image.Width, image.Height);
                // The text starts 4 pixels to the right of the image. For example, with ImageXPos
                // 4 and a 16-pixel image, textLeft is 24; if the text area began at 10, it loses
                // 14 pixels of width and now starts at 24. An image that ends left of the text
                // area leaves the area unchanged.
                int textLeft = imageXPos + image.Width + 4;
                if (textLeft > textArea.Left)
                {
                    textArea.Width -= textLeft - textArea.Left;
                    textArea.X = textLeft;
                }
            }

            // Shifting the text past a wide image can leave a width of zero or less, and such an
            // area is skipped.
            if (!string.IsNullOrEmpty(Text) && textArea.Width > 0 && textArea.Height > 0)
            {
                using (SolidBrush brush = new SolidBrush(ForeColor))
                using (StringFormat format = new StringFormat())
                {
                    format.Alignment = horizontalStringAlignment;
                    format.LineAlignment = verticalStringAlignment;
                    // Text that does not fit is cut and ends with an ellipsis.
                    format.Trimming = StringTrimming.EllipsisCharacter;
                    e.Graphics.DrawString(Text, Font, brush, textArea, format);
                }
            }
            // Called last, so handlers of the Paint event draw over everything the panel painted.
            base.OnPaint(e);
        }

        /// <summary>
        /// Each line gets its own pen, which is disposed right after it is drawn.
        /// </summary>
        private static void DrawLine(Graphics graphics, Color color, int x1, int y1, int x2, int y2)
        {
            using (Pen pen = new Pen(color))
            {
                graphics.DrawLine(pen, x1, y1, x2, y2);
            }
        }
    }

    /// <summary>
    /// The header bar of an agenda: light text on a dark plain background.
    /// </summary>
    public class AVThickPanel : AVGradientPanel
    {
        /// <summary>
        /// With the gradient off, the dark BackColor shows. The four gray edge lines stay on from
        /// the base defaults.
        /// </summary>
        public AVThickPanel()
        {
            DrawGradient = false;
            BackColor = SystemColors.ControlDark;
            ForeColor = Color.White;
            Font = new Font("Arial", 12F, FontStyle.Bold);
        }
    }

    /// <summary>
    /// A thin description bar under a header, with a light gradient.
    /// </summary>
    public class AVThinPanel : AVGradientPanel
    {
        /// <summary>
        /// Keeps the default gradient, and only the top and bottom lines remain.
        /// </summary>
        public AVThinPanel()
        {
            DrawLeftLine = false;
            DrawRightLine = false;
        }
    }
}
