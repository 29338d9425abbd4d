/*
 * Draws the codebooks' images into a new 16x16 bitmap on a transparent background at each property
 * read; nothing is cached, so the caller owns every bitmap returned.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Quaretix.InShop.Designer.Codebooks.Properties
{
    /// <summary>
    /// The codebooks' 16x16 images, drawn in code. Each call gives a new bitmap.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// A printer: grey body, white sheet.
        /// </summary>
        public static Bitmap printer
        {
            get
            {
                Bitmap bitmap = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Transparent);
                    // The paper is drawn first, then the body covers its lower edge from row 6,
                    // then the out-tray sheet from row 10 covers the body's lower part.
                    g.FillRectangle(Brushes.White, 4, 1, 8, 6);
                    g.DrawRectangle(Pens.DimGray, 4, 1, 8, 6);
                    g.FillRectangle(Brushes.Silver, 1, 6, 14, 6);
                    g.DrawRectangle(Pens.DimGray, 1, 6, 14, 6);
                    g.FillRectangle(Brushes.White, 4, 10, 8, 5);
                    g.DrawRectangle(Pens.DimGray, 4, 10, 8, 5);
                    // A 2x1 mark on the body's right side.
                    g.FillRectangle(Brushes.LimeGreen, 12, 8, 2, 1);
                }
                return bitmap;
            }
        }

        /// <summary>
        /// A green plus.
        /// </summary>
        public static Bitmap btnAddProperty
        {
            get { return Sign(Color.ForestGreen, true); }
        }

        /// <summary>
        /// A red minus.
        /// </summary>
        public static Bitmap btnDeleteProperty
        {
            get { return Sign(Color.Firebrick, false); }
        }

        private static Bitmap Sign(Color color, bool plus)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.Clear(Color.Transparent);
                // With smoothing off the bars keep whole-pixel edges.
                g.SmoothingMode = SmoothingMode.None;
                // The bar spans columns 2 to 13 and rows 6 to 9, centred in 16 pixels; the plus
                // adds the same bar turned upright, crossing it at the centre.
                g.FillRectangle(brush, 2, 6, 12, 4);
                if (plus) g.FillRectangle(brush, 6, 2, 4, 12);
            }
            return bitmap;
        }
    }
}
