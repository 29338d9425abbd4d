/*
 * Shows a list of messages one at a time in a banner with an icon, HTML text, a close button and
 * up/down arrows. The Add methods put a message into a WarningList, which keeps it ordered by
 * style and age, and then select the returned index. The SelectedIndex setter copies that item's
 * text and style to the controls and refreshes the arrows. setStyle recolours the panel through
 * the public colour properties, each of which marks the style Custom, so it records the real style
 * last. Sounds play only while SoundsEnabled is on, and Info and LightWarning sounds also need
 * their own flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.Designer.GUI;

namespace Quaretix.InShop.Designer.GUI.Components {
    public partial class WarningPanel : UserControl {
        /// <summary>
        /// Setting Text and Style here runs setText and setStyle, so the panel starts with a
        /// non-empty text and the LightWarning colours. Sounds stay silent because SoundsEnabled
        /// starts false.
        /// </summary>
        public WarningPanel() {
            InitializeComponent();
            items = new WarningList();
            Text = "Pozor, chyba!";
            Style = WarningPanelStyle.LightWarning;
            avGradientPanel1.InnerMargin = new Padding(2);

        }

        /// <summary>
        /// Messages in display order. SelectedIndex indexes into this list, and the arrows step
        /// through it.
        /// </summary>
        WarningList items;

        [Description("Nastavi barvy a obrazek podle stylu")]
        [Browsable(true)]
        [Category("Appearance")]
        public WarningPanelStyle Style {
            get { return _style; }
            // Applies the style's colours and icon, then plays its sound. Setting the same style
            // again still replays the sound.
            set {
                setStyle(value);
                if (_soundsEnabled)
                    playSound(value);
            }
        }

        WarningPanelStyle _style = WarningPanelStyle.LightWarning;

        [Browsable(true)]
        [Category("Appearance")]
        [Description("Zakladni styl fontu textu")]
        public FontStyle TextStyle {
            get { return avhtmlLabel1.Font.Style; }
            set {
                // A new Font is built only when the style really changes, since each change also
                // repaints the label.
                if (value != avhtmlLabel1.Font.Style) {
                    avhtmlLabel1.Font = new Font(avhtmlLabel1.Font, value);
                    avhtmlLabel1.Invalidate(true);
                }
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [Description("Text aktualniho upozorneni, jednoduche HTML.")]
        public override string Text {
            get { return avhtmlLabel1.Text; }
            // Shows the text directly without adding it to Items, so the arrows and SelectedIndex
            // do not change.
            set {
                setText(value);
                if (_soundsEnabled) {
                    playSound(Style);
                }
            }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [Description("Zahraje systemovy zvuk pri pridani upozorneni.")]
        public bool SoundsEnabled {
            get { return _soundsEnabled; }
            set { _soundsEnabled = value; }
        }
        bool _soundsEnabled = false;

        public bool SoundForInfoEnabled {
            get { return _soundForInfoEnabled; }
            set { _soundForInfoEnabled = value; }
        }
        bool _soundForInfoEnabled = false;

        public bool SoundForLightWarningEnabled {
            get { return _soundForLightWarningEnabled; }
            set { _soundForLightWarningEnabled = value; }
        }
        bool _soundForLightWarningEnabled = false;

        public int SelectedIndex {
            get { return _selectedIndex; }
            // A non-empty list clamps the value into range: with 3 items, 7 becomes 2 and -4
            // becomes 0. With an empty list nothing is stored and only the text is cleared, which
            // hides the panel when AutoHide is on.
            set {
                if (items.Count > 0) {
                    if (value < 0)
                        value = 0;
                    else if (value > items.Count - 1)
                        value = items.Count - 1;
                }
                if (value >= 0 && value < items.Count) {
                    _selectedIndex = value;
                    setText(items[value].Text);
                    setStyle(items[value].Style);
                } else
                    setText(string.Empty);

                updateButtons();

            }
        }
        int _selectedIndex = -1;

        /// <summary>
        /// Empties the list and, through the SelectedIndex setter, clears the text and the arrows.
        /// </summary>
        public void ClearAll() {
            items.Clear();
            SelectedIndex = -1;
        }


        public WarningList Items {
            get { return items; }
        }

        public void AddInfo(string text) {
            if (!string.IsNullOrEmpty(text)) {
                // Selects the index that WarningList.Add returns: where the message landed after
                // sorting, or where an equal text already was. Null or empty text is ignored.
                SelectedIndex = items.Add(WarningPanelStyle.Info, text);
                if (_soundsEnabled && _soundForInfoEnabled)
                    System.Media.SystemSounds.Asterisk.Play();
            }
        }

        public void AddWarning(string text) {
            if (!string.IsNullOrEmpty(text)) {
                SelectedIndex = items.Add(WarningPanelStyle.LightWarning, text);
                if (_soundsEnabled && _soundForLightWarningEnabled)
                    System.Media.SystemSounds.Asterisk.Play();
            }
        }

        public void AddStrongWarning(string text) {
            if (!string.IsNullOrEmpty(text)) {
                SelectedIndex = items.Add(WarningPanelStyle.StrongWarning, text);
                // Strong warnings and errors sound whenever sounds are on, ignoring the per-style
                // flags used for Info and LightWarning.
                if (_soundsEnabled)
                    System.Media.SystemSounds.Asterisk.Play();
            }
        }

        public void AddError(string text) {
            if (!string.IsNullOrEmpty(text)) {
                SelectedIndex = items.Add(WarningPanelStyle.Error, text);
                if (_soundsEnabled)
                    System.Media.SystemSounds.Exclamation.Play();
            }
        }

        [Description("Automaticky se skryje, kdyz je text prazdny.")]
        [Category("Behavior")]
        [Browsable(true)]
        public bool AutoHide {
            get { return _autoHide; }
            // Turning this on hides an empty panel at once outside design mode. Afterwards,
            // setText shows or hides the panel as its text becomes non-empty or empty.
            set {
                _autoHide = value;
                if (_autoHide && string.IsNullOrEmpty(Text) && !DesignMode)
                    Visible = false;

            }
        }
        bool _autoHide = true;

        [Category("Appearance")]
        [Description("Zakladni barva textu.")]
        [Browsable(true)]
        public Color TextColor {
            get { return avhtmlLabel1.ForeColor; }
            set {
                avhtmlLabel1.ForeColor = value;
                // Any direct colour change marks the style Custom, which the Style getter then
                // reports.
                _style = WarningPanelStyle.Custom;
                avhtmlLabel1.Invalidate(true);
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("Barva ramecku.")]
        public Color FrameColor {
            get { return avGradientPanel1.FrameLeftColor; }
            set {
                setFrameColor(value);
                _style = WarningPanelStyle.Custom;
            }
        }

        [Description("Barva pozadi - horni.")]
        [Browsable(true)]
        [Category("Appearance")]
        public Color BackgroundColorStart {
            get { return avGradientPanel1.ColorGradientStart; }
            set {
                avGradientPanel1.ColorGradientStart = value;
                _style = WarningPanelStyle.Custom;
            }
        }

        [Browsable(true)]
        [Description("Barva pozadi - spodni.")]
        [Category("Appearance")]
        public Color BackgroundColorEnd {
            get { return avGradientPanel1.ColorGradientEnd; }
            set {
                avGradientPanel1.ColorGradientEnd = value;
                _style = WarningPanelStyle.Custom;
            }
        }

        private void setFrameColor(Color value) {
            avGradientPanel1.FrameLeftColor = value;
            avGradientPanel1.FrameRightColor = value;
            avGradientPanel1.FrameTopColor = value;
            avGradientPanel1.FrameBottomColor = value;
            avGradientPanel1.Invalidate();

        }

        /// <summary>
        /// Each colour assignment goes through a public property that sets _style to Custom. Custom
        /// and any unlisted value skip the switch and only record the value.
        /// </summary>
        private void setStyle(WarningPanelStyle value) {
            switch (value) {
                case WarningPanelStyle.Info:
                    BackgroundColorStart = SystemColors.Info;
                    BackgroundColorEnd = Color.PaleGoldenrod;
                    FrameColor = Color.Silver;
                    pictureBox1.BackgroundImage = Properties.Resources.Info;
                    TextColor = SystemColors.InfoText;
                    TextStyle = FontStyle.Regular;
                    break;
                case WarningPanelStyle.LightWarning:
                    BackgroundColorStart = SystemColors.Info;
                    BackgroundColorEnd = Color.PaleGoldenrod;
                    FrameColor = Color.Silver;
                    pictureBox1.BackgroundImage = Properties.Resources.Warning;
                    TextColor = SystemColors.InfoText;
                    TextStyle = FontStyle.Regular;
                    break;
                case WarningPanelStyle.StrongWarning:
                    BackgroundColorStart = SystemColors.Info;
                    BackgroundColorEnd = Color.Wheat;
                    FrameColor = Color.DarkGoldenrod;
                    pictureBox1.BackgroundImage = Properties.Resources.Warning;
                    TextStyle = FontStyle.Bold;
                    TextColor = SystemColors.InfoText;
                    // Only this case resizes, as bold text may need more height than the label
                    // has.
                    updateHeight();
                    break;
                case WarningPanelStyle.Error:
                    BackgroundColorStart = Color.WhiteSmoke;
                    BackgroundColorEnd = Color.Wheat;
                    FrameColor = Color.Firebrick;
                    TextColor = Color.Firebrick;
                    TextStyle = FontStyle.Regular;
                    pictureBox1.BackgroundImage = Properties.Resources.WithErrors_25x25_2;
                    break;            
            }
            // Must stay after the switch, or the property setters above would leave the style as
            // Custom.
            _style = value;
        }

        /// <summary>
        /// Removes the shown message and keeps the same index, which now shows the next one, or
        /// moves to the new last item. For example, with 3 items and index 2 selected, removal
        /// leaves 2 items and selects 1. Removing the only message selects -1, which clears the
        /// text. With no messages, the click just hides the panel.
        /// </summary>
        private void btnCloseInfo_Click(object sender, EventArgs e) {
            if (Items.Count > 0) {
                Items.RemoveAt(SelectedIndex);
                if (_selectedIndex > Items.Count - 1)
                    SelectedIndex = Items.Count - 1;
                else
                    SelectedIndex = _selectedIndex;
            } else
                this.Hide();
        }

        private void updateButtons() {
            // Arrows appear only with two or more messages, and each is disabled and greyed at its
            // end of the list.
            btnUp.Visible = btnDown.Visible = items.Count > 1;
            if (btnUp.Visible) {
                btnUp.Enabled = SelectedIndex > 0;
                btnDown.Enabled = SelectedIndex < items.Count - 1;

                if (btnUp.Enabled)
                    btnUp.BackgroundImage = Properties.Resources.arrow_up_8x8;
                else
                    btnUp.BackgroundImage = Properties.Resources.arrow_up_grey_8x8;
                if (btnDown.Enabled)
                    btnDown.BackgroundImage = Properties.Resources.arrow_down_8x8;
                else
                    btnDown.BackgroundImage = Properties.Resources.arrow_down_grey_8x8;

            }
        }

        private void btnUp_Click(object sender, EventArgs e) {
            // Reads and then sets SelectedIndex, whose setter clamps the result, so a step past
            // either end stays in range.
            SelectedIndex--;
        }

        private void btnDown_Click(object sender, EventArgs e) {
            SelectedIndex++;
        }

        /// <summary>
        /// Grows the control by however much the label content exceeds the room below the label's
        /// top, and never shrinks it. For example, panel height 26, label top 7 and bottom margins
        /// 2 and 0 leave 17 pixels, so content 35 pixels high adds 18 to Height.
        /// </summary>
        private void updateHeight() {

            int currentSize = avGradientPanel1.Height - avhtmlLabel1.Top - avGradientPanel1.InnerMargin.Bottom - avGradientPanel1.Padding.Bottom;
            int requiredSize = avhtmlLabel1.ContentHeight();
            if (requiredSize > currentSize) {
                int sizeNeeded = avhtmlLabel1.ContentHeight() - currentSize;
                Height += sizeNeeded;
            }
        }

        /// <summary>
        /// With AutoHide on, visibility follows whether the text is empty. The height is only
        /// adjusted while the panel is visible.
        /// </summary>
        private void setText(string value) {
            avhtmlLabel1.Text = value;
            if (_autoHide && !DesignMode)
                Visible = !string.IsNullOrEmpty(value);
            if (Visible && !DesignMode) {
                
                updateHeight();
            }
        }

        /// <summary>
        /// Info and LightWarning beep only with their own flags. StrongWarning and Error always
        /// sound while sounds are enabled, and other styles stay silent.
        /// </summary>
        private void playSound(WarningPanelStyle style) {
            if (!_soundsEnabled)
                return;
            switch (style) {
                case WarningPanelStyle.Info:
                    if (_soundForInfoEnabled)
                        System.Media.SystemSounds.Beep.Play();
                    break;
                case WarningPanelStyle.LightWarning:
                    if (_soundForLightWarningEnabled)
                        System.Media.SystemSounds.Beep.Play();
                    break;
                case WarningPanelStyle.StrongWarning:
                    System.Media.SystemSounds.Asterisk.Play();
                    break;
                case WarningPanelStyle.Error:
                    System.Media.SystemSounds.Exclamation.Play();
                    break;
            }

        }
    }

    /// <summary>
    /// One message. Text is fixed at creation, while Style can be changed by WarningList.Add when
    /// the same text arrives with another style.
    /// </summary>
    public class WarningItem {
        public WarningPanelStyle Style {
            get { return style; }
            set { style = value; }
        }

        public string Text {
            get { return text; }
        }
        WarningPanelStyle style;
        string text;
        /// <summary>
        /// Creation time, used to order messages of the same style.
        /// </summary>
        DateTime created;
        internal DateTime Created {
            get { return created; }
        }
        public WarningItem(WarningPanelStyle style, string text) {
            created = DateTime.Now;
            this.text = text;
            this.style = style;
        }
        public override string ToString() {
            return style.ToString() + ": " + text;
        }
    }

    public class WarningList : List<WarningItem> {
        /// <summary>
        /// Orders by style value, then by creation time with the oldest first. Add reverses the
        /// result.
        /// </summary>
        private static int compareByPriority(WarningItem item1, WarningItem item2) {
            if (item1.Style == item2.Style) {
                return item1.Created.CompareTo(item2.Created);
            } else
                return compareStyle(item1.Style, item2.Style);
        }
        private static int compareStyle(WarningPanelStyle style1, WarningPanelStyle style2) {
            return style1.CompareTo(style2);
        }
        public int IndexOf(string text) {
            for (int i = 0; i < Count; i++) {
                if (this[i].Text == text)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Keeps one item per text and returns its index after any re-sort. New text is appended,
        /// sorted and reversed, so higher style values come first and, within a style, the newest
        /// message leads. Known text with a different style gets the new style and is re-sorted,
        /// keeping its original creation time. Known text with the same style returns its current
        /// index with no change.
        /// </summary>
        public int Add(WarningPanelStyle style, string text) {

            int i = IndexOf(text);
            if (i == -1) {
                WarningItem m = new WarningItem(style, text);
                Add(m);
                Sort(compareByPriority);
                Reverse();
                return IndexOf(m);
            } else {
                if (this[i].Style != style) {
                    this[i].Style = style;
                    Sort(compareByPriority);
                    Reverse();
                    return IndexOf(text);
                } else
                    return i;

            }

        }


    }

}
