/*
 * Edits one CSS colour for the layout module's settings page. The Value setter loads a string into
 * the checkboxes and text box while disableEvents is set, so loading repaints the swatch and
 * preview but saves nothing. User edits (leaving the text box, ticking a box or picking from the
 * dialog) go through Changed, which repaints the swatch, sends an HTML preview to ParentWindow and
 * asks it to save. The Value getter ranks auto over transparent over the typed text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.Designer.DesignerUtilities;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    /// <summary>
    /// The editor of a colour: the colour as #rrggbb (or any CSS colour typed in), picked from a
    /// colour dialog; "transparent" where the element allows it (TransparentEnabled); no value at
    /// all where the element is automatic (AutoEnabled). For an rgba colour the opaque colour is
    /// the fallback written before it.
    /// </summary>
    [CssElementIdentifier("color, background-color")]
    public class ColorSelect : UserControl, ICssSettingsClientComponent, ICssColorSettingComponent
    {
        private readonly Label lblInfo = new Label();
        private readonly Panel pnlColor = new Panel();
        private readonly TextBox tbColor = new TextBox();
        private readonly Button btnPick = new Button();
        private readonly CheckBox cbTransparent = new CheckBox();
        private readonly CheckBox cbAuto = new CheckBox();
        /// <summary>
        /// True while code itself sets the controls, so the CheckedChanged events these sets raise
        /// do not reach Changed.
        /// </summary>
        private bool disableEvents;

        public ColorSelect()
        {
            lblInfo.SetBounds(8, 8, 300, 18);
            pnlColor.SetBounds(8, 30, 40, 22);
            pnlColor.BorderStyle = BorderStyle.FixedSingle;
            tbColor.SetBounds(56, 31, 120, 20);
            btnPick.SetBounds(182, 30, 30, 22);
            btnPick.Text = "...";
            cbTransparent.SetBounds(8, 60, 200, 20);
            cbAuto.SetBounds(8, 82, 200, 20);
            Controls.AddRange(new Control[] { lblInfo, pnlColor, tbColor, btnPick, cbTransparent, cbAuto });
            btnPick.Click += (s, e) => PickColor();
            tbColor.Leave += (s, e) => Changed();
            cbTransparent.CheckedChanged += (s, e) => Changed();
            cbAuto.CheckedChanged += (s, e) => Changed();
        }

        public DesignerInfrastructure Infrastructure { get; set; }

        public LayoutModule.ModuleControl ParentWindow { get; set; }

        public UserControl Control
        {
            get { return this; }
        }

        public string StyleName { get; set; }

        public string DefaultValue { get; set; }

        public string ElementName { get; set; }

        public bool TransparentEnabled
        {
            get { return cbTransparent.Visible; }
            set { cbTransparent.Visible = value; }
        }

        public bool AutoEnabled
        {
            get { return cbAuto.Visible; }
            set { cbAuto.Visible = value; }
        }

        public string Value
        {
            get
            {
                // A hidden checkbox is ignored, so a value loaded as empty or "transparent" counts
                // only where the element allows that option.
                if (cbAuto.Visible && cbAuto.Checked) return string.Empty;
                if (cbTransparent.Visible && cbTransparent.Checked) return "transparent";
                return tbColor.Text.Trim();
            }
            set
            {
                disableEvents = true;
                string color = (value ?? string.Empty).Trim();
                // Empty text ticks auto, and "transparent" in any letter case ticks transparent;
                // in both cases the text box is emptied, e.g. "TRANSPARENT" comes back from the
                // getter as "transparent".
                cbAuto.Checked = color.Length == 0;
                cbTransparent.Checked = color.Equals("transparent", StringComparison.OrdinalIgnoreCase);
                tbColor.Text = cbAuto.Checked || cbTransparent.Checked ? string.Empty : color;
                ShowColor();
                disableEvents = false;
                // Runs after the flag is cleared, so a loaded value still shows its preview.
                ShowPreview();
            }
        }

        /// <summary>
        /// For a colour with transparency the colour without it, written first for browsers
        /// without rgba; empty for any other value, which is written once.
        /// </summary>
        public string FallBackValue
        {
            get
            {
                string value = Value;
                // Only text that ColorCssValue recognises is parsed; for any other value, and for
                // an opaque colour whose alpha is 255, the result is empty.
                if (!ColorCssValue.isColor(value)) return string.Empty;
                ColorCssValue color = new ColorCssValue(value);
                return color.Color.A < 255 ? ColorCssValue.getHexaRgb(color.Color) : string.Empty;
            }
        }

        public void UpdateGUI()
        {
            lblInfo.Text = Infrastructure.LanguageManager.GetString("ColorSelect.Label");
            cbTransparent.Text = Infrastructure.LanguageManager.GetString("ColorSelect.Transparent");
            cbAuto.Text = Infrastructure.LanguageManager.GetString("ColorSelect.Auto");
        }

        public void BeforeControlShow()
        {
        }

        public void SetDefaultValue()
        {
            Value = DefaultValue;
        }

        public void SaveData()
        {
            if (ParentWindow != null) ParentWindow.SaveCssValue();
        }

        private void PickColor()
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                // The dialog starts at the swatch colour, which is the control's background when
                // no valid colour is set.
                dialog.Color = pnlColor.BackColor;
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // The flag stops the unticked checkboxes from each calling Changed, so the single
                // Changed below saves the picked colour once.
                disableEvents = true;
                tbColor.Text = ColorCssValue.getHexaRgb(dialog.Color);
                cbTransparent.Checked = cbAuto.Checked = false;
                disableEvents = false;
                Changed();
            }
        }

        private void ShowColor()
        {
            string value = Value;
            // Unrecognised text shows the control's own background instead of a colour.
            pnlColor.BackColor = ColorCssValue.isColor(value) ? new ColorCssValue(value).Color : BackColor;
        }

        private void Changed()
        {
            if (disableEvents) return;
            ShowColor();
            ShowPreview();
            // Each accepted edit is saved at once through ParentWindow; without a ParentWindow
            // nothing is saved.
            SaveData();
        }

        private void ShowPreview()
        {
            if (disableEvents || ParentWindow == null) return;
            // A background-color element previews the colour as a background, while any other
            // element previews sample text styled "color: " plus the value, e.g. "color: #336699".
            ParentWindow.ShowPreview(ElementName == "background-color"
                ? HTMLPreviewCodeGenerator.GenerateCodeForColor(Value, string.Empty, Value, true)
                : HTMLPreviewCodeGenerator.GenerateCode("color: " + Value, Infrastructure.LanguageManager.GetString((int)LayoutModule.LanguageHelper.LocalizationStringsEnum.ExampleText)));
        }
    }
}
