/*
 * A drop-down list of web font families with an optional blank first entry that stands for "no
 * font". The public Items list is the source, and fillCombo copies it into the base item list,
 * putting string.Empty at index 0 when EmptyEnabled is true. Because of that entry, the
 * SelectedIndex and SelectedItem properties shift by one or return null for the blank row.
 * OnDrawItem paints each row in two columns: the family title, and its short description drawn in
 * that family's own font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using Quaretix.InShop.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.WebFonts
{
    public partial class WebFontFamilyListCombo : ComboBox
    {
        public WebFontFamilyListCombo()
        {
            InitializeComponent();
            // Text painted for the blank entry, both in the list and in the closed box.
            this.FontNotSelectedText = " nevybráno ";
            this.DoubleBuffered = true;
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // Owner drawing is what makes the control call OnDrawItem for each row.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownHeight = 300;
        }

        /// <summary>
        /// Source list of fonts; base.Items holds these objects plus the optional blank string at
        /// index 0.
        /// </summary>
        private List<WebFontFamilyList> _items;
        public List<WebFontFamilyList> Items
        {
            get {
                return _items;
            }
            set {
                _items = value;
                // Replacing the list rebuilds the base items, which also clears the current
                // selection.
                fillCombo();
            }
        }

        /// <summary>
        /// Index into Items rather than into the base list. With the blank entry enabled, base
        /// index 3 maps to 2 and the blank row maps to -1.
        /// </summary>
        public new int SelectedIndex
        {
            get
            {
                if (EmptyEnabled)
                    return base.SelectedIndex - 1;
                else
                    return base.SelectedIndex;
            }
        }

        private bool emptyEnabled = true;
        public bool EmptyEnabled
        {
            get
            {
                return emptyEnabled;
            }
            set
            {
                emptyEnabled = value;
                // Rebuilding adds or removes the blank entry, so the indexes of existing rows move
                // by one.
                fillCombo();
            }
        }

        public WebFontFamilyList SelectedItem {
            get {
                // Uses the raw base index. For the blank row, base.Items[0] is a string, so the
                // 'as' cast gives null.
                int selectedIndex = base.SelectedIndex;
                if ((selectedIndex >= 0) || ((selectedIndex == 0) && EmptyEnabled))
                {
                    if ((selectedIndex < base.Items.Count) && (selectedIndex > -1))
                        return base.Items[selectedIndex] as WebFontFamilyList;
                }
                return null;
            }
            set
            {
                // Null selects index 0, which is the blank entry when enabled and otherwise the
                // first font. An empty list selects nothing.
                if (value == null)
                {
                    if (base.Items.Count > 0)
                        base.SelectedIndex = 0;
                    else
                        base.SelectedIndex = -1;
                }
                else
                {
                    int index = 0;
                    if (EmptyEnabled)
                        index = 1;
                    // Starts past the blank entry and matches by ToString, ignoring case, so an
                    // equal font already in the list is selected rather than added again.
                    for (int i = index; i <= base.Items.Count - 1; i++)
                    {
                        if (string.Compare(base.Items[i].ToString(), value.ToString(), true) == 0)
                        {
                            base.SelectedIndex = i;
                            return;
                        }
                    }

                    // No match: the font is appended to both lists and selected. Example: with the
                    // blank entry enabled and an empty list, setting X gives base items ["", X],
                    // base index 1, public SelectedIndex 0.
                    if (_items == null)
                        _items = new List<WebFontFamilyList>();
                    // fillCombo adds no blank entry when Items is null, so it is added here before
                    // the first font.
                    if (EmptyEnabled && (base.Items.Count == 0))
                        base.Items.Add(string.Empty);
                    _items.Add(value);
                      
                    base.Items.Add(value);
                    base.SelectedIndex = base.Items.Count - 1;
                }
            }
        }

        private string fontNotSelectedText;

        public string FontNotSelectedText
        {
            get
            {
                return fontNotSelectedText;
            }
            set
            {
                fontNotSelectedText = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (this.DesignMode)
                e.DrawBackground();

            // Width in pixels of the title column. With bounds 300 wide, rect1 covers 0 to 140,
            // rect2 covers 140 to 300, and rect3 covers 16 to 140.
            int firstCollWidth = 140;
            string notSelectedText = this.FontNotSelectedText;
            e.DrawBackground();

            // Typed as ComboBox, so SelectedIndex below reads the base index, where 0 means the
            // blank row.
            ComboBox targetCmb = this;
            string fontFamily = string.Empty;
            string shortDescription = string.Empty;
            // Rows other than the blank entry supply a title and description; the blank row keeps
            // both empty.
            if ((e.Index > 0) || ((e.Index == 0) && (!emptyEnabled)))
            {
                var proxy = targetCmb.Items[e.Index] as WebFontFamilyList;
                if (proxy != null)
                {
                    fontFamily = proxy.Title;
                    shortDescription = proxy.ShortDescription;
                }
            }

            // The closed box shows only one line: the placeholder text or the selected title.
            if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
            {
                using (var stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = System.Drawing.StringAlignment.Near;
                    stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                    stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap;

                    e.Graphics.DrawString((targetCmb.SelectedIndex == 0) && emptyEnabled ? notSelectedText : fontFamily, targetCmb.Font,
                        ((e.State & DrawItemState.Selected) == DrawItemState.Selected) ? SystemBrushes.HighlightText : SystemBrushes.ControlText,
                        e.Bounds, stringFormat);
                }
            }
            else
            {
                Rectangle rect1 = new Rectangle(e.Bounds.X, e.Bounds.Y, firstCollWidth, e.Bounds.Height);
                Rectangle rect2 = new Rectangle(e.Bounds.X + firstCollWidth, e.Bounds.Y, e.Bounds.Width - firstCollWidth, e.Bounds.Height);
                Rectangle rect3 = new Rectangle(e.Bounds.X + 16, e.Bounds.Y, firstCollWidth - 16, e.Bounds.Height);

                // Blank entry: bold placeholder text over a reddish gradient in the title column.
                if ((e.Index == 0) && emptyEnabled)
                {
                    using (var itemFont = new Font(targetCmb.Font, FontStyle.Bold))
                    using (var stringFormat = new StringFormat())
                    {
                        stringFormat.Alignment = System.Drawing.StringAlignment.Near;
                        stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                        stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                        stringFormat.FormatFlags = StringFormatFlags.NoWrap;

                        // Only unselected rows get the gradient, so the highlight from
                        // DrawBackground stays visible on the selected row.
                        if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                        {
                            using (var headerFillBrush = new LinearGradientBrush(rect1, Color.FromArgb(255, 220, 220), SystemColors.ControlLightLight, (float)0))
                            {
                                e.Graphics.FillRectangle(headerFillBrush, rect1);
                            }
                        }

                        e.Graphics.DrawString(notSelectedText, itemFont,
                            ((e.State & DrawItemState.Selected) == DrawItemState.Selected) ? SystemBrushes.HighlightText : SystemBrushes.ControlText,
                            rect3, stringFormat);
                    }
                }
                else
                {
                    // This font exists only to show the description text in the family itself; the
                    // title still uses the control's own font.
                    using (var itemFont = new Font(fontFamily, this.Font.Size))
                    using (var stringFormat = new StringFormat())
                    {
                        stringFormat.Alignment = System.Drawing.StringAlignment.Near;
                        stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                        stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                        stringFormat.FormatFlags = StringFormatFlags.NoWrap;

                        if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                        {
                            using (var headerFillBrush = new LinearGradientBrush(rect1, ControlPaint.LightLight(SystemColors.ControlLight), SystemColors.ControlLightLight, (float)0))
                            {
                                e.Graphics.FillRectangle(headerFillBrush, rect1);
                            }
                        }

                        e.Graphics.DrawString(fontFamily, targetCmb.Font,
                    ((e.State & DrawItemState.Selected) == DrawItemState.Selected) ? SystemBrushes.HighlightText : SystemBrushes.ControlText,
                    rect3, stringFormat);

                        if (!string.IsNullOrEmpty(shortDescription))
                            e.Graphics.DrawString(shortDescription, itemFont,
                                    ((e.State & DrawItemState.Selected) == DrawItemState.Selected) ? SystemBrushes.HighlightText : SystemBrushes.ControlText,
                                    rect2, stringFormat);
                    }
                }
            }
            e.DrawFocusRectangle();
        }

        private void fillCombo()
        {
            // Skipped at design time, which leaves the item list as it is.
            if (this.DesignMode)
                return;

            // BeginUpdate and EndUpdate are paired in try/finally, so redrawing resumes even after
            // the early return for a null list.
            this.BeginUpdate();            

            try
            {                
                base.Items.Clear();

                // A null source leaves the box empty, without a blank entry.
                if (_items == null)
                    return;
                
                if (EmptyEnabled)
                {
                    base.Items.Add(string.Empty);
                }

                for (int i = 0; i < _items.Count; i++)
                {                    
                    base.Items.Add(_items[i]);
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }
    }
}
