using System.Drawing;
using System.Drawing.Drawing2D;

namespace Quaretix.InShop.Designer.GUI.Components
{
    public static class GraphicUtils
    {
        /// <summary>
        /// Fills a rectangle with rounded corners with the brush, then outlines it with the pen.
        /// </summary>
        public static void DrawRoundRectangle(Graphics graphics, Pen pen, Brush brush, int x, int y, int width, int height, int radius)
        {
            // The diameter is capped at the shorter side so the opposite arcs cannot overlap. With
            // radius 10 and height 12 the diameter is 12, which makes fully round ends.
            int diameter = System.Math.Min(2 * radius, System.Math.Min(width, height));
            using (GraphicsPath path = new GraphicsPath())
            {
                // A radius of zero or less, or a width or height of zero or less, gives a plain
                // rectangle.
                if (diameter <= 0)
                {
                    path.AddRectangle(new Rectangle(x, y, width, height));
                }
                else
                {
                    path.AddArc(x, y, diameter, diameter, 180, 90);
                    path.AddArc(x + width - diameter, y, diameter, diameter, 270, 90);
                    path.AddArc(x + width - diameter, y + height - diameter, diameter, diameter, 0, 90);
                    path.AddArc(x, y + height - diameter, diameter, diameter, 90, 90);
                    path.CloseFigure();
                }
                // The caller's smoothing mode is restored, so the Graphics leaves unchanged apart
                // from what was drawn.
                SmoothingMode smoothing = graphics.SmoothingMode;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.FillPath(brush, path);
                graphics.DrawPath(pen, path);
                graphics.SmoothingMode = smoothing;
            }
        }
    }
}
