/*
 * Lets the user pick a CSS float value from a drop-down, then previews the choice and saves it
 * through the parent window. UpdateGUI replaces the combo's items with four localized captions in
 * the same order as the values array, so the selected index maps back to a CSS keyword. UpdateGUI
 * also writes the preview image to the designer's temp folder, and ShowPreview needs that path, so
 * UpdateGUI runs before any preview. The disableEvents flag keeps changes the code makes itself
 * from being saved back to the parent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using Quaretix.InShop.Designer.Modules.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    [CssElementIdentifier("float")]
    public class Float : System.Windows.Forms.UserControl, ICssSettingsClientComponent
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbFloat;
        private System.Windows.Forms.Label lblInfo;
        private DesignerInfrastructure infrastructure;
        private ModuleControl parentWindow;
        private string styleName;
        private string defaultValue;
        private string elementName;
        /// <summary>
        /// Set while the code changes the combo itself; while it is true, selection changes neither
        /// preview nor save, and ShowPreview does nothing.
        /// </summary>
        private bool disableEvents = false;
        /// <summary>
        /// CSS keywords in the same order as the localized captions added in UpdateGUI; combo index
        /// i stands for values[i].
        /// </summary>
        private string[] values = new string[] { "left", "right", "none", "inherit" };
        /// <summary>
        /// Path of the preview image written by UpdateGUI and passed to the preview generator.
        /// </summary>
        private string imageFullName;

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
            this.cbFloat = new System.Windows.Forms.ComboBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbFloat
            // 
            this.cbFloat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFloat.FormattingEnabled = true;
            this.cbFloat.Items.AddRange(new object[] {
            "px",
            "pt",
            "ex",
            "em",
            "cm",
            "mm",
            "pc",
            "in",
            "%"});
            this.cbFloat.Location = new System.Drawing.Point(8, 20);
            this.cbFloat.Name = "cbFloat";
            this.cbFloat.Size = new System.Drawing.Size(190, 21);
            this.cbFloat.TabIndex = 4;
            this.cbFloat.SelectedIndexChanged += new System.EventHandler(this.cbAlign_SelectedIndexChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(6, 6);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(55, 13);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "Zarovnani";
            // 
            // Float
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbFloat);
            this.Controls.Add(this.lblInfo);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "Float";
            this.Size = new System.Drawing.Size(310, 211);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region public properties

        public System.Windows.Forms.UserControl Control
        {
            get { return this; }
        }

        /// <summary>
        /// Globalni nastaveni designeru
        /// </summary>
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

        /// <summary>
        /// Rodicovske okno s tile seznamem.
        /// </summary>
        public ModuleControl ParentWindow
        {
            get
            {
                return parentWindow;
            }
            set
            {
                parentWindow = value;
            }
        }

        /// <summary>
        /// Jmeno pojmenovaneho stylu
        /// </summary>
        public string StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }

        /// <summary>
        /// Vychozi (defaultni) hodnota.
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Nazev elementu, udava, ktery property formdatasource ma zpracovavat
        /// </summary>
        public string ElementName
        {
            get { return elementName; }
            set { elementName = value; }
        }

        /// <summary>
        /// Ulozi data v gui
        /// </summary>
        public void SaveData()
        {
            if (parentWindow != null) parentWindow.SaveCssValue();
        }

        public string Value
        {
            get
            {
                // Maps the selected caption back to its keyword by position, e.g. index 1 gives
                // "right".
                return values[this.cbFloat.SelectedIndex];
            }
            set
            {
                disableEvents = true;
                // The input is lowercased and trimmed, so " Right " matches "right" at index 1
                // even though the comparison below is case-sensitive.
                string finalValue = value.ToLower().Trim();
                bool valueSelected = false;
                for (int i = 0; i <= values.Length - 1; i++)
                {
                    if (String.Compare(values[i], finalValue, false) == 0)
                    {
                        valueSelected = true;
                        this.cbFloat.SelectedIndex = i;
                        break;
                    }
                }
                // Any text not in values, such as an empty string, falls back to index 0, "left".
                if (!valueSelected) this.cbFloat.SelectedIndex = 0;

                disableEvents = false;
                // Runs after disableEvents is cleared, so setting Value sends a preview; it does
                // not save, which is left to the caller.
                this.ShowPreview();
            }
        }

        /// <summary>
        /// Aktualizuje gui podle aktualni nastavene hodnoty (property Value)
        /// </summary>
        public void UpdateGUI()
        {
            // The flag is still set when this method returns, so user selection changes stay muted
            // until the Value setter clears it; Value must be set after this call.
            disableEvents = true;
            this.lblInfo.Text = infrastructure.LanguageManager.GetString(1571); //Plovoucí okoln s textem:
            // Clearing the design-time items and adding the captions for strings 1572 to 1575
            // keeps the item order aligned with values.
            this.cbFloat.Items.Clear();
            for (int i = 1572; i <= 1575; i++) this.cbFloat.Items.Add(this.infrastructure.LanguageManager.GetString(i));

            this.imageFullName = System.IO.Path.Combine(this.infrastructure.DesignerPaths.Temp, "float_box.png");
            // Writes the embedded image to the temp folder so its path can be passed to the
            // preview generator.
            Properties.Resources.float_box.Save(imageFullName);
        }

        /// <summary>
        /// Operace, ktera se provede tesne pred tim, nez je komponenta zobrazena.
        /// </summary>
        public void BeforeControlShow()
        {
            //pro tuto komponentu nepotrebujeme -> prazdna metoda
        }

        /// <summary>
        /// Nastavi defaultni hodnotu
        /// </summary>
        public void SetDefaultValue()
        {
            // Goes through the Value setter, so an unknown or empty default selects "left" and a
            // preview is shown; nothing is saved here.
            this.Value = this.defaultValue;
        }


        #endregion public methods

        #region private methods

        private void ShowPreview()
        {
            // Passes the image path, the current keyword and localized string 1495 to the
            // generator, and hands the result to the parent window.
            if (!disableEvents) this.parentWindow.ShowPreview(HTMLPreviewCodeGenerator.GenerateCodeForFloat(this.imageFullName, this.Value, infrastructure.LanguageManager.GetString(1495)));
        }

        #endregion

        public Float()
        {
            InitializeComponent();
        }

        private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user-driven selection changes reach here with the flag clear; they update the
            // preview and then save through the parent.
            if (!disableEvents)
            {
                this.ShowPreview();
                this.SaveData();
            }
        }

    }
}
