using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// A combo box of the installed font families. Item 0 is the "nothing chosen" entry: an empty
    /// string, shown as NothingString. The other items are family names, each drawn in its own
    /// font. Set DrawMode to OwnerDrawFixed.
    /// </summary>
    public class FontComboBox : ComboBox
    {
        private readonly Dictionary<string, System.Drawing.FontFamily> families = new Dictionary<string, System.Drawing.FontFamily>();
        private string nothingString = string.Empty;

        public string NothingString
        {
            get { return nothingString; }
            set { nothingString = value; Invalidate(); }
        }

        /// <summary>
        /// Fills the list anew: the empty entry, then every installed family by name.
        /// </summary>
        public void InsertFontList()
        {
            BeginUpdate();
            Items.Clear();
            families.Clear();
            Items.Add(string.Empty);
            foreach (System.Drawing.FontFamily family in System.Drawing.FontFamily.Families)
            {
                if (families.ContainsKey(family.Name)) continue;
                families.Add(family.Name, family);
                Items.Add(family.Name);
            }
            EndUpdate();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                string name = GetItemText(Items[e.Index]);
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
                System.Drawing.FontFamily family;
                if (name.Length == 0)
                {
                    TextRenderer.DrawText(e.Graphics, nothingString, e.Font, e.Bounds, e.ForeColor, flags);
                }
                else if (families.TryGetValue(name, out family) && family.IsStyleAvailable(FontStyle.Regular))
                {
                    using (Font font = new Font(family, e.Font.Size))
                    {
                        TextRenderer.DrawText(e.Graphics, name, font, e.Bounds, e.ForeColor, flags);
                    }
                }
                else
                {
                    TextRenderer.DrawText(e.Graphics, name, e.Font, e.Bounds, e.ForeColor, flags);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
