/*
 * Edits the CSS background-position value either as a pair of keywords or as two numbers with
 * units, and the radio buttons switch between the two panels. UpdateGUI has to run first: it fills
 * the keyword combo boxes with localized items plus a trailing empty item and writes the preview
 * image to the temp folder. The Value setter parses a CSS string into the controls while
 * disableEvents is raised, and the getter rebuilds the string from whichever mode is checked. Each
 * user change goes through a handler that refreshes the HTML preview and asks the parent window to
 * save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Quaretix.InShop.Designer.Modules.LayoutModule;
using Quaretix.InShop.Designer.Modules.Properties;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("background-position")]
    public partial class BackgroundPosition : UserControl, ICssSettingsClientComponent
    {
        private DesignerInfrastructure infrastructure;
        private ModuleControl parentWindow;

        private string styleName;
        private string defaultValue;
        private string elementName;

        /// <summary>
        /// Raised while the controls are filled from code, so the change handlers skip preview and
        /// save. The Value setter clears it when done, but UpdateGUI leaves it raised.
        /// </summary>
        private bool disableEvents = false;

        /// <summary>
        /// These arrays line up by index with the first four items of the keyword combos, so a
        /// combo index maps straight to the CSS keyword. Index 3 is inherit in both arrays, and
        /// left/top share index 0 while right/bottom share index 2.
        /// </summary>
        private string[] horizontalValues = { "left", "center", "right", "inherit" };
        private string[] verticalValues = { "top", "center", "bottom", "inherit" };

        /// <summary>
        /// Preview image path, set by UpdateGUI and passed to the preview generator.
        /// </summary>
        private string imageFileName = null;

        public BackgroundPosition()
        {
            InitializeComponent();
        }

        #region Properties

        public UserControl Control
        {
            get { return this; }
        }

        public DesignerInfrastructure Infrastructure
        {
            get
            {
                return this.infrastructure;
            }
            set
            {
                this.infrastructure = value;
            }
        }

        public ModuleControl ParentWindow
        {
            get
            {
                return this.parentWindow;
            }
            set
            {
                this.parentWindow = value;
            }
        }

        public string StyleName
        {
            get
            {
                return styleName;
            }
            set
            {
                styleName = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        public string ElementName
        {
            get
            {
                return elementName;
            }
            set
            {
                elementName = value;
            }
        }

        #endregion

        /// <summary>
        /// Saving is skipped when no parent window is attached.
        /// </summary>
        public void SaveData()
        {
            if (this.parentWindow != null)
                this.parentWindow.SaveCssValue();
        }

        public string Value
        {
            get
            {
                // In values mode each number is followed directly by its unit and the two parts
                // are joined by a space, so 10 px and 50 % give "10px 50%".
                if (rbValues.Checked)
                    return ceHorizontal.Value.ToString() + cbHorizontalUnits.SelectedItem.ToString() + " " + ceVertical.Value.ToString() + cbVerticalUnits.SelectedItem.ToString();
                // else - keywords
                string result = string.Empty;
                // Index 3 is inherit, which is returned alone as soon as either combo holds it.
                if (cbHorizontal.SelectedIndex == 3 || cbVertical.SelectedIndex == 3) return this.horizontalValues[3];
                // else
                if (cbHorizontal.SelectedItem.ToString() != string.Empty) result += this.horizontalValues[cbHorizontal.SelectedIndex] + " ";
                // The empty item means no keyword for that axis, so left plus empty gives "left"
                // once the trailing space is trimmed.
                if (cbVertical.SelectedItem.ToString() != string.Empty) result += this.verticalValues[cbVertical.SelectedIndex];
                return result.Trim();
            }
            set
            {
                // Raised so the SelectedIndex and Checked assignments below don't trigger preview
                // and save.
                this.disableEvents = true;

                string val = value.ToLower().Trim();
                // An empty value is treated as the top-left corner in percentages.
                if (val == string.Empty) val = "0% 0%";
                // This is a substring search, so a keyword anywhere in the value, such as center
                // in "10px center", sends the whole value down the keyword path.
                bool isKeyword = false;
                int i = 0;
                do
                {
                    if (val.IndexOf(this.horizontalValues[i]) > -1)
                    {
                        isKeyword = true;
                        break;
                    }
                    i++;
                } while (i <= this.horizontalValues.Length - 1);

                if (!isKeyword)
                {
                    i = 0;
                    do
                    {
                        if (val.IndexOf(this.verticalValues[i]) > -1)
                        {
                            isKeyword = true;
                            break;
                        }
                        i++;
                    } while (i <= this.verticalValues.Length - 1);
                }

                if (isKeyword)
                {
                    // keywords
                    string[] arrVal = val.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrVal.Length == 2)
                    {
                        // The first token is tried as a horizontal keyword, then as a vertical
                        // one, then falls back to 0. Because the arrays share indexes, "top left"
                        // gives index 0 (left) here and index 0 (top) below, which reads back as
                        // "left top".
                        i = this.GetHorizontalValueIndex(arrVal[0]);
                        if (i == -1) i = this.GetVerticalValueIndex(arrVal[0]);
                        if (i == -1) i = 0;
                        this.cbHorizontal.SelectedIndex = i;

                        i = this.GetVerticalValueIndex(arrVal[1]);
                        if (i == -1) i = this.GetHorizontalValueIndex(arrVal[1]);
                        if (i == -1) i = 0;
                        this.cbVertical.SelectedIndex = i;
                    }
                    else
                    {
                        // For one token, or more than two of which only the first is used, the
                        // axis that token names gets its index and the other combo gets its last
                        // item, which is the empty entry once UpdateGUI has run. A token matching
                        // neither axis sets both combos to their last item.
                        i = this.GetHorizontalValueIndex(arrVal[0]);
                        if (i == -1)
                        {
                            this.cbHorizontal.SelectedIndex = this.cbHorizontal.Items.Count - 1;
                            i = this.GetVerticalValueIndex(arrVal[0]);
                            if (i == -1)
                            {
                                this.cbVertical.SelectedIndex = this.cbVertical.Items.Count - 1;
                            }
                            else this.cbVertical.SelectedIndex = i;
                        }
                        else
                        {
                            this.cbHorizontal.SelectedIndex = i;
                            this.cbVertical.SelectedIndex = this.cbVertical.Items.Count - 1;
                        }
                    }
                    // The value controls are reset, so switching to values mode later starts from
                    // 0px.
                    this.ceHorizontal.Value = 0;
                    this.ceVertical.Value = 0;
                    this.cbHorizontalUnits.SelectedIndex = 0;
                    this.cbVerticalUnits.SelectedIndex = 0;

                    this.rbKeyWords.Checked = true;
                    // Called directly because setting Checked raises no event when it was already
                    // true. With disableEvents raised, these calls only update panel visibility
                    // and the empty items.
                    rbKeyWords_CheckedChanged(null, null);
                    cbHorizontal_SelectedIndexChanged(null, null);
                    cbVertical_SelectedIndexChanged(null, null);
                }
                else
                {
                    // values
                    string[] arrVal = val.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrVal.Length == 2)
                    {
                        string unit = string.Empty;
                        // For example, "10px 50%" gives 10 with px and 50 with %. A unit outside
                        // the unit lists is handed to SelectedItem as it is.
                        this.ceHorizontal.Value = this.GetValueWithUnit(arrVal[0], out unit);
                        this.cbHorizontalUnits.SelectedItem = unit.Trim().ToLower();
                        this.ceVertical.Value = this.GetValueWithUnit(arrVal[1], out unit);
                        this.cbVerticalUnits.SelectedItem = unit.Trim().ToLower();
                    }
                    else
                    {
                        string unit = string.Empty;
                        this.ceHorizontal.Value = this.GetValueWithUnit(arrVal[0], out unit);
                        this.cbHorizontalUnits.SelectedItem = unit.Trim().ToLower();
                        // A single value sets only the horizontal position, and vertical becomes
                        // 0%.
                        this.ceVertical.Value = 0;
                        this.cbVerticalUnits.SelectedItem = "%";
                    }

                    this.cbHorizontal.SelectedIndex = 0;
                    this.cbVertical.SelectedIndex = 0;

                    this.rbValues.Checked = true;
                    rbValues_CheckedChanged(null, null);
                }
                // The preview runs once the flag is lowered. The setter itself never calls
                // SaveData.
                this.disableEvents = false;
                this.ShowPreview();
            }
        }

        /// <summary>
        /// Case-insensitive exact match against the keyword array, returning -1 when nothing
        /// matches.
        /// </summary>
        private int GetHorizontalValueIndex(string val)
        {
            int result = -1;
            for (int i = 0; i <= this.horizontalValues.Length - 1; i++)
            {
                if (string.Compare(this.horizontalValues[i], val, true) == 0)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Same lookup over the vertical keywords.
        /// </summary>
        private int GetVerticalValueIndex(string val)
        {
            int result = -1;
            for (int i = 0; i <= this.verticalValues.Length - 1; i++)
            {
                if (string.Compare(this.verticalValues[i], val, true) == 0)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Splits the token by character: digits, minus and dot form the number, and every other
        /// character goes to the unit, wherever it sits. "-10px" gives -10 and px, while "1.5em"
        /// gives unit em but 0, because int.TryParse rejects the dot.
        /// </summary>
        private int GetValueWithUnit(string val, out string unit)
        {
            string unitString = string.Empty;
            string numberString = string.Empty;
            for (int i = 0; i <= val.Length - 1; i++)
            {
                if ("0123456789-.".IndexOf(val[i]) > -1)
                    numberString += val[i];
                else
                    unitString += val[i];
            }
            unit = unitString;
            int result;
            if (int.TryParse(numberString, out result)) return result;
            // else
            return 0;
        }

        /// <summary>
        /// Must run before Value is set, because it fills the keyword combos and sets
        /// imageFileName. It leaves disableEvents raised.
        /// </summary>
        public void UpdateGUI()
        {
            this.disableEvents = true;

            this.lblInfo.Text = this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_Position);
            this.rbKeyWords.Text = this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_Keywords);
            this.rbValues.Text = this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_Values);

            this.lblHorizontal2.Text = this.lblHorizontal.Text = this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_Horizontal);
            this.lblVertical2.Text = this.lblVertical.Text = this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_Vertical);

            // Four localized keywords followed by an empty item at index 4, which stands for no
            // keyword on this axis.
            this.cbHorizontal.Items.Clear();
            this.cbHorizontal.Items.Add(this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_HorizontalValue1));
            this.cbHorizontal.Items.Add(this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_HorizontalValue2));
            this.cbHorizontal.Items.Add(this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_HorizontalValue3));
            this.cbHorizontal.Items.Add(this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_VerticalValue4));
            this.cbHorizontal.Items.Add(string.Empty);
            this.cbVertical.Items.Clear();
            this.cbVertical.Items.Add(this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_VerticalValue1));
            this.cbVertical.Items.Add(this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_VerticalValue2));
            this.cbVertical.Items.Add(this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_VerticalValue3));
            this.cbVertical.Items.Add(this.infrastructure.LanguageManager.GetString((int)StringResources.cCssBackgroundPosition_VerticalValue4));
            this.cbVertical.Items.Add(string.Empty);

            // The image is written to the temp folder only when it is missing and is reused
            // afterwards.
            this.imageFileName = Path.Combine(this.infrastructure.DesignerPaths.Temp, "backpos_box.png");
            if (!File.Exists(this.imageFileName))
                Resources.back_box50.Save(this.imageFileName);
        }

        public void BeforeControlShow()
        {
        }

        /// <summary>
        /// The default goes through the same parsing as any other value.
        /// </summary>
        public void SetDefaultValue()
        {
            this.Value = this.defaultValue;
        }

        /// <summary>
        /// Unlike SaveData, this does not check parentWindow for null.
        /// </summary>
        private void ShowPreview()
        {
            if (this.disableEvents) return;
            this.parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForBackgroundPosition(this.imageFileName, this.Value));
        }

        private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.disableEvents) return;
            this.ShowPreview();
            this.SaveData();
        }

        private void rbKeyWords_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility is updated before the disableEvents check, so the matching panel shows
            // even during updates from code.
            this.pnlKeywords.Visible = this.rbKeyWords.Checked;
            this.pnlValues.Visible = this.rbValues.Checked;
            if (this.disableEvents) return;
            this.ShowPreview();
            this.SaveData();
        }

        private void rbValues_CheckedChanged(object sender, EventArgs e)
        {
            // Same panel switch as the keywords handler, since either radio button can change.
            this.pnlKeywords.Visible = this.rbKeyWords.Checked;
            this.pnlValues.Visible = this.rbValues.Checked;
            if (this.disableEvents) return;
            this.ShowPreview();
            this.SaveData();
        }

        /// <summary>
        /// Also wired to ceVertical, so either number edit refreshes the preview and saves.
        /// </summary>
        private void ceHorizontal_OnValueChanged(object sender, EventArgs e)
        {
            if (this.disableEvents) return;
            this.ShowPreview();
            this.SaveData();
        }

        /// <summary>
        /// Also handles cbVerticalUnits.
        /// </summary>
        private void cbHorizontalUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.disableEvents) return;
            this.ShowPreview();
            this.SaveData();
        }

        private void cbHorizontal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the empty item here removes it from the vertical list, so vertical must
            // hold a keyword. Choosing a keyword puts the empty item back there, and this list
            // regains its own empty item once vertical holds a keyword. These list edits run even
            // while disableEvents is raised.
            if ((string)cbHorizontal.SelectedItem == string.Empty)
                cbVertical.Items.Remove(string.Empty);
            else
            {
                if ((cbVertical.Items.IndexOf(string.Empty) == -1))
                    cbVertical.Items.Add(string.Empty);
            }

            if ((cbHorizontal.Items.IndexOf(string.Empty) == -1) && ((string)cbVertical.SelectedItem != string.Empty))
                cbHorizontal.Items.Add(string.Empty);

            if (disableEvents) return;
            this.ShowPreview();
            this.SaveData();
        }

        private void cbVertical_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirror of cbHorizontal_SelectedIndexChanged with the two axes swapped.
            if ((string)cbVertical.SelectedItem == string.Empty)
                cbHorizontal.Items.Remove(string.Empty);
            else
            {
                if ((cbHorizontal.Items.IndexOf(string.Empty) == -1))
                    cbHorizontal.Items.Add(string.Empty);
            }

            if ((cbVertical.Items.IndexOf(string.Empty) == -1) && ((string)cbHorizontal.SelectedItem != string.Empty))
                cbVertical.Items.Add(string.Empty);

            if (disableEvents) return;
            this.ShowPreview();
            this.SaveData();
        }
    }
}
