/*
 * Edits a CSS margin, either as one side or as the four-side shorthand, in a WinForms user
 * control. Setting Value parses the CSS text into number and unit pairs through GetNumberAndUnit
 * and fills the edit fields and unit combos while events are locked, then shows a preview. Reading
 * Value rebuilds CSS text from those controls. The change handlers preview through the parent
 * window and then save, so Infrastructure and ParentWindow must be assigned before values are set
 * or edited. The attribute at the end carries the identifier text given above the class and
 * returns it lower-cased.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Quaretix.InShop.Designer.Modules.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    /// <summary>
    /// The identifier text given here is read back through CssElementIdentifier.ComponentID in
    /// lower case.
    /// </summary>
    [CssElementIdentifier("Margin, Margin-Left, Margin-Bottom, Margin-Top, Margin-Right")]
    public class Margin: UserControl, ICssSettingsClientComponent
    {
        #region fields
        /// <summary>
        /// This is a nesting counter, not a flag, so nested lock and unlock pairs only release
        /// events at the outermost unlock.
        /// </summary>
        private int eventsLock = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// cbUnits and ceValue hold the single value for a one-side property and the top side for
        /// the shorthand. The three other value and unit pairs sit in pnlOtherValues, which
        /// UpdateGUI hides for one-side properties.
        /// </summary>
        private System.Windows.Forms.ComboBox cbUnits;
        private Quaretix.InShop.Designer.GUI.Components.CurrencyEdit ceValue;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Panel pnlDesktop;
        private Quaretix.InShop.Designer.GUI.Components.CurrencyEdit ceRightValue;
        private System.Windows.Forms.ComboBox cbLeftUnits;
        private Quaretix.InShop.Designer.GUI.Components.CurrencyEdit ceLeftValue;
        private System.Windows.Forms.ComboBox cbRightUnits;
        private System.Windows.Forms.ComboBox cbBottomUnits;
        private Quaretix.InShop.Designer.GUI.Components.CurrencyEdit ceBottomValue;
        private System.Windows.Forms.Label lblRightInfo;
        private System.Windows.Forms.Label lblBottomInfo;
        private System.Windows.Forms.Label lblLeftInfo;
        private System.Windows.Forms.Panel pnlOtherValues;
        #endregion
        #region constructors
        /// <summary>
        /// Only the child controls are built here. infrastructure and parentWindow stay null until
        /// assigned, and the Value setter and UpdateGUI dereference infrastructure.
        /// </summary>
        public Margin()
        {
            InitializeComponent();
        }
        #endregion
        #region private methods
        /// <summary>
        /// Every lockEvents call here is paired with unlockEvents in a finally block. A lock left
        /// unreleased would silence all change handlers and ShowPreview for good.
        /// </summary>
        private void lockEvents() { eventsLock++; }
        /// <summary>
        /// The counter never goes below zero, even if unlock is called without a matching lock.
        /// </summary>
        private void unlockEvents() { if (eventsLock > 0) eventsLock--; }
        /// <summary>
        /// Both change handlers and ShowPreview check this first and do nothing while it is true.
        /// </summary>
        private bool eventsLocked() { return eventsLock > 0; }
        #endregion
        #region ICssSettingsClientComponent Members
        public UserControl Control { get => this; }

        /// <summary>
        /// Must be set before the Value setter or UpdateGUI runs, because both read label texts
        /// from its LanguageManager.
        /// </summary>
        private DesignerInfrastructure infrastructure;
        public DesignerInfrastructure Infrastructure
        {
            get => infrastructure;
            set { infrastructure = value; }
        }
        /// <summary>
        /// Receives both the preview HTML from ShowPreview and the save request from SaveData.
        /// </summary>
        private ModuleControl parentWindow;
        public ModuleControl ParentWindow
        {
            get => parentWindow;
            set { parentWindow = value; }
        }
        private string styleName = string.Empty;
        public string StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }
        /// <summary>
        /// SetDefaultValue passes this through the Value setter. An empty default splits into zero
        /// tokens, so no control changes, but a preview of the current values is still shown.
        /// </summary>
        private string defaultValue = string.Empty;
        public string DefaultValue
        {
            get => defaultValue;
            set { defaultValue = value; }
        }
        /// <summary>
        /// A hyphen here chooses single-side mode in both the Value getter and HasOneValue, and the
        /// name is also passed to the preview generator.
        /// </summary>
        private string elementName = string.Empty;
        public string ElementName
        {
            get => elementName;
            set { elementName = value; }
        }

        /// <summary>
        /// Saving is left to the parent window, and no value is passed to it. With no parent,
        /// nothing is saved.
        /// </summary>
        public void SaveData()
        {
            if (parentWindow != null)
                parentWindow.SaveCssValue();
        }

        public string Value
        {
            get
            {
                // Formatting with en-US gives a dot separator, such as "1.5", which matches how
                // GetNumberAndUnit parses numbers back.
                var culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                // With no unit selected, the single-side branch writes the bare number, such as
                // "5". Only the shorthand branch falls back to px.
                string unit = string.Empty;
                if (cbUnits.SelectedItem != null)
                    unit = cbUnits.SelectedItem.ToString();

                // A hyphen in elementName marks a single-side property such as Margin-Left. Only
                // then is an empty field returned as an empty string, so no value is written for
                // it.
                if (elementName.IndexOf('-') > -1)
                {
                    if (ceValue.IsNull())
                    {
                        return string.Empty;
                    }
                    else
                        return ceValue.Value.ToString(culture) + unit;
                }
                else
                {
                    // Shorthand output always lists all four sides in CSS order top, right,
                    // bottom, left, so a value read in with two tokens is written back with four.
                    // A side with no unit selected is written with px.
                    return string.Format("{0}{1} {2}{3} {4}{5} {6}{7}", 
                        ceValue.Value.ToString(culture), (cbUnits.SelectedItem == null)? "px":unit, 
                        ceRightValue.Value.ToString(culture), (cbRightUnits.SelectedItem == null)? "px":cbRightUnits.SelectedItem.ToString(),
                        ceBottomValue.Value.ToString(culture), (cbBottomUnits.SelectedItem == null)? "px":cbBottomUnits.SelectedItem.ToString(),
                        ceLeftValue.Value.ToString(culture), (cbLeftUnits.SelectedItem == null)? "px":cbLeftUnits.SelectedItem.ToString());
                }
            }
            set
            {
                // The lock keeps the change handlers from previewing and saving while the setter
                // fills the controls one by one.
                lockEvents();
                try
                {
                    // Splitting on spaces only gives 1, 2 or 4 tokens the branches below handle. A
                    // count of 3, or more than 4, changes no control, so the previous values stay.
                    var split = value.Split(new char[1] { ' ' },StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        string unit = string.Empty;
                        // This is the same label text UpdateGUI sets for a one-side property.
                        lblInfo.Text = infrastructure.LanguageManager.GetString(1559);
                        double number;
                        // For example, "2.5em" gives 2.5 and "em", so all four sides become 2.5em.
                        GetNumberAndUnit(split[0], out number, out unit);
                        // One token sets all four sides, so switching to the four-side view shows
                        // the same value on every side.
                        ceValue.Value = ceRightValue.Value = ceBottomValue.Value = ceLeftValue.Value = number;

                        // Assigning a unit that is not in the list, such as "auto", does not
                        // select a new item.
                        cbUnits.SelectedItem = cbBottomUnits.SelectedItem = cbLeftUnits.SelectedItem = cbRightUnits.SelectedItem = unit;
                    }
                    else
                    {
                        if (split.Length == 2)
                        {
                            // This is the same label text UpdateGUI sets for the four-side view.
                            lblInfo.Text = infrastructure.LanguageManager.GetString(2330);
                            string unit = string.Empty;
                            double number;
                            GetNumberAndUnit(split[0], out number, out unit);
                            // With two tokens, the first sets top and bottom and the second sets
                            // left and right, as in CSS. For example, "5px 10%" gives top and
                            // bottom 5px, and right and left 10%.
                            ceValue.Value = ceBottomValue.Value = number;
                            cbUnits.SelectedItem = cbBottomUnits.SelectedItem = unit;

                            GetNumberAndUnit(split[1], out number, out unit);
                            ceLeftValue.Value = ceRightValue.Value = number;
                            cbLeftUnits.SelectedItem = cbRightUnits.SelectedItem = unit;

                        }
                        else
                        {
                            // The four tokens map to top, right, bottom and left, the same order
                            // the getter writes. For example, "1px 2px 3px 4px" puts 1 in ceValue
                            // and 4 in ceLeftValue.
                            if (split.Length == 4)
                            {
                                lblInfo.Text = infrastructure.LanguageManager.GetString(2330);
                                string unit = string.Empty;
                                double number;
                                GetNumberAndUnit(split[0], out number, out unit);
                                ceValue.Value = number;
                                cbUnits.SelectedItem = unit;

                                GetNumberAndUnit(split[1], out number, out unit);
                                ceRightValue.Value = number;
                                cbRightUnits.SelectedItem = unit;

                                GetNumberAndUnit(split[2], out number, out unit);
                                ceBottomValue.Value = number;
                                cbBottomUnits.SelectedItem = unit;

                                GetNumberAndUnit(split[3], out number, out unit);
                                ceLeftValue.Value = number;
                                cbLeftUnits.SelectedItem = unit;

                            }

                        }
                    }
                }
                finally
                {
                    // Unlocking in finally restores the counter even when the setter throws, for
                    // example when infrastructure is null.
                    unlockEvents();
                }
                // ShowPreview runs after the finally block so the lock is already released. Inside
                // the try it would return early and no preview would be shown.
                ShowPreview();
            }
        }

        /// <summary>
        /// Each token is split character by character, and the number falls back to 0 and the unit
        /// to px. For example, "auto" gives 0 and "auto", while "12" gives 12 and "px".
        /// </summary>
        private void GetNumberAndUnit(string input, out double number, out string unit)
        {
            string sNumber = string.Empty;
            unit = string.Empty;
            for (int i = 0; i <= input.Length - 1; i++)
            {
                // Digits, dots and a leading minus go to the number and every other character goes
                // to the unit, so "-5px" gives -5 and "px".
                if (".0123456789".IndexOf(input[i]) > -1 || (input[i] == '-' && sNumber.Length == 0))
                    sNumber += input[i];
                else
                    unit += input[i];
            }

            sNumber = sNumber.Trim();
            // Lower-casing lets "5PX" give "px", which matches the combo items exactly.
            unit = unit.Trim().ToLower();
            double n;
            // The number is parsed with en-US culture so the dot is always the decimal separator,
            // whatever the user's culture. Text that cannot be parsed becomes 0.
            if (!double.TryParse(sNumber, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out n))n = 0;
            number = n;

            // A bare number such as "10" gets the unit px, matching the default used when Value is
            // built.
            if (unit == string.Empty)
                unit = "px";

        }

        /// <summary>
        /// HasOneValue applies the same hyphen rule as the Value getter, and UpdateGUI uses it to
        /// hide the other sides.
        /// </summary>
        private bool HasOneValue { get => elementName.Contains("-"); }

        /// <summary>
        /// Call this after ElementName and Infrastructure are set, since it reads both. It changes
        /// only label texts and panel visibility and leaves every value and unit untouched.
        /// </summary>
        public void UpdateGUI()
        {
            lockEvents();
            try
            {
                if (HasOneValue)
                {
                    lblInfo.Text = infrastructure.LanguageManager.GetString(1559);
                    pnlOtherValues.Visible = false;
                }
                else
                {
                    pnlOtherValues.Visible = true;

                    lblInfo.Text = infrastructure.LanguageManager.GetString(2330);
                    lblBottomInfo.Text = infrastructure.LanguageManager.GetString(2329);
                    lblLeftInfo.Text = infrastructure.LanguageManager.GetString(2331);
                    lblRightInfo.Text = infrastructure.LanguageManager.GetString(2332);
                }
            }
            finally
            {
                unlockEvents();
            }
        }

        public void BeforeControlShow()
        {}
        public void SetDefaultValue()
        {
            // The setter fills the controls and shows a preview, but it saves nothing, so the
            // default is saved explicitly.
            Value = defaultValue;
            SaveData();
        }
        /// <summary>
        /// The HTML is built from the getter's output at call time, so it reflects whatever the
        /// controls hold now, including values not yet saved.
        /// </summary>
        private void ShowPreview()
        {
            if (eventsLocked())
                return;

            var sHTML = HTMLPreviewCodeGenerator.GenerateCodeForMargin(elementName, Value);
            // parentWindow is used here without a null check, unlike in SaveData.
            parentWindow.ShowPreview(sHTML);
        }
        
    #endregion

        /// <summary>
        /// All four edit fields wire both OnValueChanged and TextChanged to this handler, so any of
        /// them can run it. Values written by the Value setter do not reach the preview or save,
        /// because the lock is held.
        /// </summary>
        private void ceValue_OnValueChanged(object sender, EventArgs e)
        {
            if (eventsLocked()) return;

            if (sender is Quaretix.InShop.Designer.GUI.Components.CurrencyEdit)
            {
                var sEdit = sender as Quaretix.InShop.Designer.GUI.Components.CurrencyEdit;

                lockEvents();
                try
                {
                    // The field's Value is copied from CurrentValue under the lock, so this
                    // assignment does not fire the handler again. Any exception from the edit
                    // control is swallowed here, and the preview and save below still run.
                    try { if (sEdit.Value != sEdit.CurrentValue && sEdit.CurrentValue != int.MinValue) sEdit.Value = sEdit.CurrentValue; }
                    catch
                    { }
                }
                finally
                { unlockEvents(); }
            }

            ShowPreview();
            SaveData();
        }

        /// <summary>
        /// All four unit combos share this handler. A user's unit change alone triggers a preview
        /// and a save, while assignments from the Value setter are ignored under the lock.
        /// </summary>
        private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventsLocked()) return;

            ShowPreview();
            SaveData();
        }

        /// <summary>
        /// This changes only the control's Name, not elementName, so the choice between single-side
        /// and shorthand is unaffected.
        /// </summary>
        private void pnlDesktop_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Name = "Margin-test";

        }

        private void pnlDesktop_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not from a finalizer.
        /// The base class then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds four value and unit pairs and wires their handlers. Every unit combo is a
        /// DropDownList with the same nine units, so a unit outside that list can't be selected.
        /// Only ceValue allows negative input, because MinusValueEnabled is false on the other
        /// three edits. This must run before any Value or UpdateGUI call, since those use the
        /// fields it creates.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.ceValue = new Quaretix.InShop.Designer.GUI.Components.CurrencyEdit();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pnlDesktop = new System.Windows.Forms.Panel();
            this.ceRightValue = new Quaretix.InShop.Designer.GUI.Components.CurrencyEdit();
            this.cbLeftUnits = new System.Windows.Forms.ComboBox();
            this.ceLeftValue = new Quaretix.InShop.Designer.GUI.Components.CurrencyEdit();
            this.cbRightUnits = new System.Windows.Forms.ComboBox();
            this.cbBottomUnits = new System.Windows.Forms.ComboBox();
            this.ceBottomValue = new Quaretix.InShop.Designer.GUI.Components.CurrencyEdit();
            this.lblRightInfo = new System.Windows.Forms.Label();
            this.lblBottomInfo = new System.Windows.Forms.Label();
            this.lblLeftInfo = new System.Windows.Forms.Label();
            this.pnlOtherValues = new System.Windows.Forms.Panel();
            this.pnlDesktop.SuspendLayout();
            this.pnlOtherValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbUnits
            // 
            this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnits.FormattingEnabled = true;
            this.cbUnits.Items.AddRange(new object[] {
            "px",
            "pt",
            "ex",
            "em",
            "cm",
            "mm",
            "pc",
            "in",
            "%"});
            this.cbUnits.Location = new System.Drawing.Point(54, 23);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(46, 21);
            this.cbUnits.TabIndex = 1;
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // ceValue
            // 
            this.ceValue.CurrencyFormat = "{0}";
            this.ceValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ceValue.IgnoreDecimalSeparator = false;
            this.ceValue.Location = new System.Drawing.Point(6, 23);
            this.ceValue.MaxLength = 20;
            this.ceValue.MinusValueEnabled = true;
            this.ceValue.Name = "ceValue";
            this.ceValue.NullString = "(nezadáno)";
            this.ceValue.NumberFormat = "#,##0.00";
            this.ceValue.Size = new System.Drawing.Size(42, 20);
            this.ceValue.TabIndex = 0;
            this.ceValue.Text = "0";
            this.ceValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ceValue.TruncateNumberFormat = "#,##0.";
            this.ceValue.Value = 0D;
            this.ceValue.OnValueChanged += new System.EventHandler(this.ceValue_OnValueChanged);
            this.ceValue.TextChanged += new System.EventHandler(this.ceValue_OnValueChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(3, 6);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(25, 13);
            this.lblInfo.TabIndex = 7;
            this.lblInfo.Text = "Info";
            // 
            // pnlDesktop
            // 
            this.pnlDesktop.AutoScroll = true;
            this.pnlDesktop.BackColor = System.Drawing.Color.Transparent;
            this.pnlDesktop.Controls.Add(this.cbUnits);
            this.pnlDesktop.Controls.Add(this.ceValue);
            this.pnlDesktop.Controls.Add(this.lblInfo);
            this.pnlDesktop.Controls.Add(this.pnlOtherValues);
            this.pnlDesktop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesktop.Location = new System.Drawing.Point(0, 0);
            this.pnlDesktop.Name = "pnlDesktop";
            this.pnlDesktop.Size = new System.Drawing.Size(213, 188);
            this.pnlDesktop.TabIndex = 20;
            this.pnlDesktop.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDesktop_Paint);
            this.pnlDesktop.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlDesktop_MouseDoubleClick);
            // 
            // ceRightValue
            // 
            this.ceRightValue.CurrencyFormat = "{0}";
            this.ceRightValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ceRightValue.IgnoreDecimalSeparator = false;
            this.ceRightValue.Location = new System.Drawing.Point(0, 17);
            this.ceRightValue.MaxLength = 20;
            this.ceRightValue.MinusValueEnabled = false;
            this.ceRightValue.Name = "ceRightValue";
            this.ceRightValue.NullString = "(nezadáno)";
            this.ceRightValue.NumberFormat = "#,##0.00";
            this.ceRightValue.Size = new System.Drawing.Size(42, 20);
            this.ceRightValue.TabIndex = 2;
            this.ceRightValue.Text = "0";
            this.ceRightValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ceRightValue.TruncateNumberFormat = "#,##0.";
            this.ceRightValue.Value = 0D;
            this.ceRightValue.OnValueChanged += new System.EventHandler(this.ceValue_OnValueChanged);
            this.ceRightValue.TextChanged += new System.EventHandler(this.ceValue_OnValueChanged);
            // 
            // cbLeftUnits
            // 
            this.cbLeftUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLeftUnits.FormattingEnabled = true;
            this.cbLeftUnits.Items.AddRange(new object[] {
            "px",
            "pt",
            "ex",
            "em",
            "cm",
            "mm",
            "pc",
            "in",
            "%"});
            this.cbLeftUnits.Location = new System.Drawing.Point(48, 101);
            this.cbLeftUnits.Name = "cbLeftUnits";
            this.cbLeftUnits.Size = new System.Drawing.Size(46, 21);
            this.cbLeftUnits.TabIndex = 7;
            this.cbLeftUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // ceLeftValue
            // 
            this.ceLeftValue.CurrencyFormat = "{0}";
            this.ceLeftValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ceLeftValue.IgnoreDecimalSeparator = false;
            this.ceLeftValue.Location = new System.Drawing.Point(0, 101);
            this.ceLeftValue.MaxLength = 20;
            this.ceLeftValue.MinusValueEnabled = false;
            this.ceLeftValue.Name = "ceLeftValue";
            this.ceLeftValue.NullString = "(nezadáno)";
            this.ceLeftValue.NumberFormat = "#,##0.00";
            this.ceLeftValue.Size = new System.Drawing.Size(42, 20);
            this.ceLeftValue.TabIndex = 6;
            this.ceLeftValue.Text = "0";
            this.ceLeftValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ceLeftValue.TruncateNumberFormat = "#,##0.";
            this.ceLeftValue.Value = 0D;
            this.ceLeftValue.OnValueChanged += new System.EventHandler(this.ceValue_OnValueChanged);
            this.ceLeftValue.TextChanged += new System.EventHandler(this.ceValue_OnValueChanged);
            // 
            // cbRightUnits
            // 
            this.cbRightUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRightUnits.FormattingEnabled = true;
            this.cbRightUnits.Items.AddRange(new object[] {
            "px",
            "pt",
            "ex",
            "em",
            "cm",
            "mm",
            "pc",
            "in",
            "%"});
            this.cbRightUnits.Location = new System.Drawing.Point(48, 17);
            this.cbRightUnits.Name = "cbRightUnits";
            this.cbRightUnits.Size = new System.Drawing.Size(46, 21);
            this.cbRightUnits.TabIndex = 3;
            this.cbRightUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // cbBottomUnits
            // 
            this.cbBottomUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBottomUnits.FormattingEnabled = true;
            this.cbBottomUnits.Items.AddRange(new object[] {
            "px",
            "pt",
            "ex",
            "em",
            "cm",
            "mm",
            "pc",
            "in",
            "%"});
            this.cbBottomUnits.Location = new System.Drawing.Point(48, 59);
            this.cbBottomUnits.Name = "cbBottomUnits";
            this.cbBottomUnits.Size = new System.Drawing.Size(46, 21);
            this.cbBottomUnits.TabIndex = 5;
            this.cbBottomUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // ceBottomValue
            // 
            this.ceBottomValue.CurrencyFormat = "{0}";
            this.ceBottomValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ceBottomValue.IgnoreDecimalSeparator = false;
            this.ceBottomValue.Location = new System.Drawing.Point(0, 59);
            this.ceBottomValue.MaxLength = 20;
            this.ceBottomValue.MinusValueEnabled = false;
            this.ceBottomValue.Name = "ceBottomValue";
            this.ceBottomValue.NullString = "(nezadáno)";
            this.ceBottomValue.NumberFormat = "#,##0.00";
            this.ceBottomValue.Size = new System.Drawing.Size(42, 20);
            this.ceBottomValue.TabIndex = 4;
            this.ceBottomValue.Text = "0";
            this.ceBottomValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ceBottomValue.TruncateNumberFormat = "#,##0.";
            this.ceBottomValue.Value = 0D;
            this.ceBottomValue.OnValueChanged += new System.EventHandler(this.ceValue_OnValueChanged);
            this.ceBottomValue.TextChanged += new System.EventHandler(this.ceValue_OnValueChanged);
            // 
            // lblRightInfo
            // 
            this.lblRightInfo.AutoSize = true;
            this.lblRightInfo.Location = new System.Drawing.Point(0, 0);
            this.lblRightInfo.Name = "lblRightInfo";
            this.lblRightInfo.Size = new System.Drawing.Size(25, 13);
            this.lblRightInfo.TabIndex = 10;
            this.lblRightInfo.Text = "Info";
            // 
            // lblBottomInfo
            // 
            this.lblBottomInfo.AutoSize = true;
            this.lblBottomInfo.Location = new System.Drawing.Point(0, 42);
            this.lblBottomInfo.Name = "lblBottomInfo";
            this.lblBottomInfo.Size = new System.Drawing.Size(25, 13);
            this.lblBottomInfo.TabIndex = 4;
            this.lblBottomInfo.Text = "Info";
            // 
            // lblLeftInfo
            // 
            this.lblLeftInfo.AutoSize = true;
            this.lblLeftInfo.Location = new System.Drawing.Point(0, 84);
            this.lblLeftInfo.Name = "lblLeftInfo";
            this.lblLeftInfo.Size = new System.Drawing.Size(25, 13);
            this.lblLeftInfo.TabIndex = 16;
            this.lblLeftInfo.Text = "Info";
            // 
            // pnlOtherValues
            // 
            this.pnlOtherValues.Controls.Add(this.lblRightInfo);
            this.pnlOtherValues.Controls.Add(this.ceRightValue);
            this.pnlOtherValues.Controls.Add(this.lblLeftInfo);
            this.pnlOtherValues.Controls.Add(this.lblBottomInfo);
            this.pnlOtherValues.Controls.Add(this.cbLeftUnits);
            this.pnlOtherValues.Controls.Add(this.ceBottomValue);
            this.pnlOtherValues.Controls.Add(this.cbBottomUnits);
            this.pnlOtherValues.Controls.Add(this.cbRightUnits);
            this.pnlOtherValues.Controls.Add(this.ceLeftValue);
            this.pnlOtherValues.Location = new System.Drawing.Point(6, 45);
            this.pnlOtherValues.Name = "pnlOtherValues";
            this.pnlOtherValues.Size = new System.Drawing.Size(133, 133);
            this.pnlOtherValues.TabIndex = 19;
            // 
            // Margin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDesktop);
            this.Name = "Margin";
            this.Size = new System.Drawing.Size(213, 188);
            this.pnlDesktop.ResumeLayout(false);
            this.pnlDesktop.PerformLayout();
            this.pnlOtherValues.ResumeLayout(false);
            this.pnlOtherValues.PerformLayout();
            this.ResumeLayout(false);
        }
    }


    /// <summary>
    /// The attribute can be placed only on classes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CssElementIdentifier : Attribute
    {
        public CssElementIdentifier(string id)
        {
            this.id = id;
        }
        private string id;
        public string ComponentID
        {
            // The ID is returned lower-cased, so comparisons against it do not depend on letter
            // case.
            get => id.ToLower();
            // The id is stored as given. Lower-casing happens only when it is read.
            set { id = value; }   
        }
    }
}
