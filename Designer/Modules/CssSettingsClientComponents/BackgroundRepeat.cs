/*
 * Edits the CSS background-repeat value through a drop-down list and shows a preview of it. Once
 * the host assigns Infrastructure and ParentWindow, UpdateGUI fills the list with five localized
 * captions and writes a preview image to the temp folder. Value or SetDefaultValue then selects an
 * entry. A user selection rebuilds the preview through ParentWindow and calls its SaveCssValue,
 * while the disableEvents flag keeps selection changes made by the code from saving.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Resources;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("background-repeat")]
    public class BackgroundRepeat : System.Windows.Forms.UserControl, ICssSettingsClientComponent
    {
        private System.Windows.Forms.ComboBox cbRepeat;
        private System.Windows.Forms.Label lblInfo;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set while the code itself changes the selection, so cbAlign_SelectedIndexChanged and
        /// ShowPreview return at once instead of previewing or saving.
        /// </summary>
        private bool disableEvents = false;

        /// <summary>
        /// CSS keywords in the same order as the five captions UpdateGUI loads, so a combo index
        /// maps straight to its keyword; index 0, repeat, is the fallback.
        /// </summary>
        private string[] values = new string[] { "repeat", "repeat-x", "repeat-y", "no-repeat", "inherit" };

        //nutne funkcni property
        private DesignerInfrastructure infrastructure;
        private ModuleControl parentWindow;
        private string styleName;
        private string defaultValue;
        private string elementName;



        /// <summary>
        /// Path of the preview image in the designer temp folder, set by UpdateGUI and passed to
        /// the preview generator.
        /// </summary>
        private string imageFileName;

        

        

        public BackgroundRepeat()
        {            
            InitializeComponent();            
        }       

        #region component disposing

        /// <summary>
        /// Zahodí použité prostředky.
        /// </summary>
        /// <param name="disposing">hodnota true, jestliže spravované prostředky mají být odstraněny; jinak false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))            
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        private void InitializeComponent()
        {
            this.cbRepeat = new System.Windows.Forms.ComboBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbRepeat
            // 
            this.cbRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRepeat.FormattingEnabled = true;
            this.cbRepeat.Items.AddRange(new object[] {
            "px",
            "pt",
            "ex",
            "em",
            "cm",
            "mm",
            "pc",
            "in",
            "%"});
            this.cbRepeat.Location = new System.Drawing.Point(8, 20);
            this.cbRepeat.Name = "cbRepeat";
            this.cbRepeat.Size = new System.Drawing.Size(290, 21);
            this.cbRepeat.TabIndex = 4;
            this.cbRepeat.SelectedIndexChanged += new System.EventHandler(this.cbAlign_SelectedIndexChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(6, 6);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(58, 13);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "Opakovani";
            // 
            // BackgroundRepeat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbRepeat);
            this.Controls.Add(this.lblInfo);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "BackgroundRepeat";
            this.Size = new System.Drawing.Size(310, 211);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion component disposing


        #region stuff

        #region ICssSettingsClientComponent Members

        public System.Windows.Forms.UserControl Control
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
                return this.styleName;
            }

            set
            {
                this.styleName = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }

            set
            {
                this.defaultValue = value;
            }
        }

        public string ElementName
        {
            get
            {
                return this.elementName;
            }

            set
            {
                this.elementName = value;
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Asks the parent window to store the CSS value; with no parent window nothing is saved.
        /// </summary>
        public void SaveData()
        {
            if (this.parentWindow != null) this.parentWindow.SaveCssValue();
        }

        public string Value
        {
            get
            {
                // Looks up the keyword by the combo index, so the list must hold its entries in
                // the same order as values.
                return values[this.cbRepeat.SelectedIndex];
            }
            set
            {
                disableEvents = true;


                // The input is lowered and trimmed first, so the case-sensitive String.Compare
                // still matches mixed-case input; for example " Repeat-X " becomes repeat-x and
                // selects index 1.
                string sValueLower = value.ToLower().Trim();
                bool found = false;
                for (int i = 0; i <= values.Length - 1; i++)             
                {
                    if (String.Compare(values[i], sValueLower, false) == 0)
                    {
                        found = true;
                        this.cbRepeat.SelectedIndex = i;
                        break;
                    }
                }

                // Unknown or empty input falls back to the first entry, repeat.
                if (!found) this.cbRepeat.SelectedIndex = 0;
                disableEvents = false;

                // Runs after the flag is cleared so the preview shows the new value, while the
                // event handler, which returned early, does not save it.
                ShowPreview();
                
            }
        }

        public void UpdateGUI()
        {  
            // Clearing and refilling the list changes the selection; the flag keeps those changes
            // from triggering a preview or save.
            disableEvents = true;

            lblInfo.Text = this.infrastructure.LanguageManager.GetString(1606);

            //nacteni ciselniku pro vliv pozadi pro cbRepeat            
            this.cbRepeat.Items.Clear();
            // Resource ids 1607 to 1611 give five captions, one for each entry in values.
            for (int i = 1607; i <= 1611; ++i)            
            {
                this.cbRepeat.Items.Add(this.infrastructure.LanguageManager.GetString(i));
            }

            //general preview image
            
            this.imageFileName = System.IO.Path.Combine(infrastructure.DesignerPaths.Temp, "backpos_box.png");
            // The image is written only when the file is missing, so later calls reuse the
            // existing file.
            if (!System.IO.File.Exists(this.imageFileName)) Quaretix.InShop.Designer.Modules.Properties.Resources.back_box50.Save(this.imageFileName);

        }

        public void BeforeControlShow()
        {
            //do nothing
        }

        public void SetDefaultValue()
        {
            this.Value = defaultValue;
        }


        private void ShowPreview()
        {
            if (disableEvents) return;

            parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForBackgroundRepeat(imageFileName, this.Value) );
        }


        /// <summary>
        /// Handles selection changes; a user change rebuilds the preview first and then saves.
        /// </summary>
        private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (disableEvents) return;

            ShowPreview();
            this.SaveData();
        }        
    }
}
