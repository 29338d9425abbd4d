/*
 * Paints each row of the combo box in a fixed order: default brushes from the selection state,
 * then NeedColor and NeedBitmap to replace them and supply an image, then background, image, text
 * and focus rectangle. The control owns any brush a handler puts in place of a default and
 * disposes it after the row is drawn, together with the defaults.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// An owner-drawn combo box whose items show an image before their text. For each item drawn
    /// it asks NeedColor for the text and background brushes and NeedBitmap for the image; the
    /// text is the item's formatted text (GetItemText, so the Format event applies). Set DrawMode
    /// to OwnerDrawFixed.
    /// </summary>
    public class ImageComboBox : ComboBox
    {
        public delegate void OnNeedColor(object sender, DrawItemEventArgs e, int index, object listItem, ref Brush foreColorBrush, ref Brush backColorBrush);

        public delegate void OnNeedBitmap(object sender, int index, object listItem, ref Image image);

        public event OnNeedColor NeedColor;

        public event OnNeedBitmap NeedBitmap;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index is -1 when a row has no item, such as the edit area with nothing selected;
            // only the background is painted then.
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                e.DrawBackground();
                base.OnDrawItem(e);
                return;
            }

            object item = Items[e.Index];
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            Brush defaultFore = new SolidBrush(selected ? SystemColors.HighlightText : ForeColor);
            Brush defaultBack = new SolidBrush(selected ? SystemColors.Highlight : BackColor);
            // Both start as the defaults, and the ref parameters let the handlers replace them.
            Brush fore = defaultFore;
            Brush back = defaultBack;
            if (NeedColor != null)
            {
                NeedColor(this, e, e.Index, item, ref fore, ref back);
            }
            Image image = null;
            if (NeedBitmap != null)
            {
                NeedBitmap(this, e.Index, item, ref image);
            }

            e.Graphics.FillRectangle(back, e.Bounds);
            int x = e.Bounds.X + 2;
            if (image != null)
            {
                // The image is shrunk to at most the row height less 2 and widened in proportion,
                // never enlarged: a 32x16 image in a 12-pixel row gets height 10 and width
                // 32*10/16 = 20.
                int height = System.Math.Min(image.Height, e.Bounds.Height - 2);
                // A zero-height image keeps its width instead of dividing by zero.
                int width = image.Height > 0 ? image.Width * height / image.Height : image.Width;
                e.Graphics.DrawImage(image, x, e.Bounds.Y + (e.Bounds.Height - height) / 2, width, height);
                // The text begins 4 pixels right of the image, or 2 pixels from the row's left
                // edge when there is no image.
                x += width + 4;
            }
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags = StringFormatFlags.NoWrap;
                // Text longer than the space left stays on one line and ends in an ellipsis.
                format.Trimming = StringTrimming.EllipsisCharacter;
                RectangleF textArea = new RectangleF(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height);
                e.Graphics.DrawString(GetItemText(item), e.Font ?? Font, fore, textArea, format);
            }
            e.DrawFocusRectangle();

            if (fore != defaultFore) fore.Dispose();
            if (back != defaultBack) back.Dispose();
            defaultFore.Dispose();
            defaultBack.Dispose();
            base.OnDrawItem(e);
        }
    }
}
