/*
 * Edits the CSS list-style-type value through a drop-down of readable labels. The listStyleType
 * and listStyleTypeLabel arrays run in parallel, and UpdateGUI loads the labels in array order so
 * that a combo index picks the matching keyword. Setting Value selects the entry with events
 * suppressed and then previews. A user selection goes through the same setter and afterwards asks
 * ParentWindow to save. Most interface members are explicit implementations, so only Value and
 * SaveData are reachable without casting to ICssSettingsClientComponent.
 */
using System;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("list-style-type")]
    public class ListStyleType: System.Windows.Forms.UserControl, ICssSettingsClientComponent
    {
        private System.Windows.Forms.ComboBox cbListStyle;
        private System.Windows.Forms.Label lblInfo;
        /// <summary>
        /// Raised while Value changes the selection so that the preview is built once, after the
        /// new index is in place.
        /// </summary>
        private bool disableEvents=false;

        private string styleName;
        private string defaultValue;
        private string elementName;

        DesignerInfrastructure _Infrastructure = null;
        ModuleControl _ParentWindow = null;

        /// <summary>
        /// Eleven CSS keywords; position i must match position i in listStyleTypeLabel.
        /// </summary>
        private static string[] listStyleType 
            = new string[] { "none", "inherit", "disc", "circle", "square", "decimal", "decimal-leading-zero", "lower-roman", "upper-roman", "lower-latin", "upper-latin" };

        private static string[] listStyleTypeLabel
            = new string[] { "Bez symbolu", "inherit", "plný kruh", "kružnice", "čtverec", "číslo (1. 2. 3.)", "číslo z nevýznamnými nulami (001. 002. 003.)", "malá římská abeceda (i. ii. iii. iv.)", 
                "velká římská abeceda (I. II. III. IV.)", "latinka malými písmeny (a. b. c. d.)", "latinka velkými písmeny (A. B. C. D.)" };

        public ListStyleType()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cbListStyle = new System.Windows.Forms.ComboBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbListStyle
            // 
            this.cbListStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbListStyle.FormattingEnabled = true;
            this.cbListStyle.Location = new System.Drawing.Point(5, 27);
            this.cbListStyle.Name = "cbListStyle";
            this.cbListStyle.Size = new System.Drawing.Size(180, 21);
            this.cbListStyle.TabIndex = 7;
            this.cbListStyle.SelectedIndexChanged += new System.EventHandler(this.cbListStyle_SelectedIndexChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(3, 13);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(264, 13);
            this.lblInfo.TabIndex = 6;
            this.lblInfo.Text = "Vzhled uvozujícího symbolu položky seznamu položek";
            // 
            // ListStyleType
            // 
            this.Controls.Add(this.cbListStyle);
            this.Controls.Add(this.lblInfo);
            this.Name = "ListStyleType";
            this.Size = new System.Drawing.Size(268, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        DesignerInfrastructure ICssSettingsClientComponent.Infrastructure
        {
            get { return _Infrastructure; }
            set { _Infrastructure = value; }
        }

        ModuleControl ICssSettingsClientComponent.ParentWindow
        {
            get { return _ParentWindow; }
            set { _ParentWindow = value; }
        }

        System.Windows.Forms.UserControl ICssSettingsClientComponent.Control
        {
            get { return this; }
        }

        string ICssSettingsClientComponent.StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }

        string ICssSettingsClientComponent.DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public string Value
        {
            get
            {
                // With no selection the getter returns defaultValue rather than indexing the
                // array.
                if(cbListStyle.SelectedIndex > -1) {                    
                    return listStyleType[this.cbListStyle.SelectedIndex];
                } else return defaultValue;
            }
            set
            {
                disableEvents = true;
                bool found = false;

                for (int i = 0; i <= listStyleType.Length - 1; i++)                
                {

                    // Matching lowercases the input but does not trim it, so a value with
                    // surrounding spaces is not found.
                    if (listStyleType[i] == value.ToLower())
                    {
                        found = true;
                        this.cbListStyle.SelectedIndex = i;
                        break;
                    }
                }

                if (!found)
                {
                    // An unknown value clears the selection, after which the getter reports
                    // defaultValue.
                    this.cbListStyle.SelectedIndex = -1;
                }

                disableEvents = false;
                // Runs after the flag is cleared so the preview reflects the new selection, or the
                // default value when nothing matched.
                ShowPreview();
            }
        }

        string ICssSettingsClientComponent.ElementName
        {
            get { return elementName ; }
            set { elementName = value; }
        }

        void ICssSettingsClientComponent.SetDefaultValue()
        {
            this.Value = this.defaultValue;
        }

        void ICssSettingsClientComponent.UpdateGUI()
        {
            // Each label is added at the same index as its keyword, which is what lets the Value
            // getter translate the combo index back into CSS.
            for (int i = 0; i <= listStyleType.Length-1; i++)
            {
                cbListStyle.Items.Add(listStyleTypeLabel[i]);
            }
        }

        private void ShowPreview()
        {
            if (disableEvents) return;            
            // The preview markup comes from HTMLPreviewCodeGenerator, built from the current
            // keyword.
            this._ParentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForList(Value));
        }

        public void SaveData()
        {
            // Asks the parent window to store the CSS value; with no parent window nothing is
            // saved.
            if (this._ParentWindow != null) _ParentWindow.SaveCssValue();
        }        

        void ICssSettingsClientComponent.BeforeControlShow()
        {
            //do nothing
        }

        private void cbListStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The -1 that the setter assigns for an unknown value is skipped here. For a real
            // selection, assigning Value re-selects the same index under the flag and previews,
            // and only then does the save follow.
            if (cbListStyle.SelectedIndex > -1)
            {
                this.Value = listStyleType[this.cbListStyle.SelectedIndex];
                this.SaveData();
            }
        }

    }
}
