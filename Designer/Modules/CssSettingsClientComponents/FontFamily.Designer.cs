namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    partial class FontFamily
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPrimaryFont = new System.Windows.Forms.Label();
            this.lblSecondaryFont = new System.Windows.Forms.Label();
            this.lblThirdFont = new System.Windows.Forms.Label();
            this.cbThirdFont = new Quaretix.InShop.Designer.GUI.Components.FontComboBox();
            this.cbSecondaryFont = new Quaretix.InShop.Designer.GUI.Components.FontComboBox();
            this.cbPrimaryFont = new Quaretix.InShop.Designer.GUI.Components.FontComboBox();
            this.SuspendLayout();
            // 
            // lblPrimaryFont
            // 
            this.lblPrimaryFont.AutoSize = true;
            this.lblPrimaryFont.Location = new System.Drawing.Point(6, 6);
            this.lblPrimaryFont.Name = "lblPrimaryFont";
            this.lblPrimaryFont.Size = new System.Drawing.Size(68, 13);
            this.lblPrimaryFont.TabIndex = 0;
            this.lblPrimaryFont.Text = "Primarni font";
            // 
            // lblSecondaryFont
            // 
            this.lblSecondaryFont.AutoSize = true;
            this.lblSecondaryFont.Location = new System.Drawing.Point(6, 62);
            this.lblSecondaryFont.Name = "lblSecondaryFont";
            this.lblSecondaryFont.Size = new System.Drawing.Size(101, 13);
            this.lblSecondaryFont.TabIndex = 2;
            this.lblSecondaryFont.Text = "Prvni zastupny font";
            // 
            // lblThirdFont
            // 
            this.lblThirdFont.AutoSize = true;
            this.lblThirdFont.Location = new System.Drawing.Point(6, 104);
            this.lblThirdFont.Name = "lblThirdFont";
            this.lblThirdFont.Size = new System.Drawing.Size(99, 13);
            this.lblThirdFont.TabIndex = 4;
            this.lblThirdFont.Text = "Treti zastupny font";
            // 
            // cbThirdFont
            // 
            this.cbThirdFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbThirdFont.DropDownHeight = 300;
            this.cbThirdFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThirdFont.DropDownWidth = 357;
            this.cbThirdFont.FormattingEnabled = true;
            this.cbThirdFont.IntegralHeight = false;
            this.cbThirdFont.Location = new System.Drawing.Point(6, 118);
            this.cbThirdFont.Name = "cbThirdFont";
            this.cbThirdFont.NothingString = "(Není vybráno)";
            this.cbThirdFont.Size = new System.Drawing.Size(220, 22);
            this.cbThirdFont.TabIndex = 5;
            this.cbThirdFont.SelectedIndexChanged += new System.EventHandler(this.cbSecondaryFont_SelectedIndexChanged);
            // 
            // cbSecondaryFont
            // 
            this.cbSecondaryFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSecondaryFont.DropDownHeight = 300;
            this.cbSecondaryFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSecondaryFont.DropDownWidth = 357;
            this.cbSecondaryFont.FormattingEnabled = true;
            this.cbSecondaryFont.IntegralHeight = false;
            this.cbSecondaryFont.Location = new System.Drawing.Point(6, 76);
            this.cbSecondaryFont.Name = "cbSecondaryFont";
            this.cbSecondaryFont.NothingString = "(Není vybráno)";
            this.cbSecondaryFont.Size = new System.Drawing.Size(220, 22);
            this.cbSecondaryFont.TabIndex = 3;
            this.cbSecondaryFont.SelectedIndexChanged += new System.EventHandler(this.cbSecondaryFont_SelectedIndexChanged);
            // 
            // cbPrimaryFont
            // 
            this.cbPrimaryFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPrimaryFont.DropDownHeight = 300;
            this.cbPrimaryFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrimaryFont.DropDownWidth = 357;
            this.cbPrimaryFont.FormattingEnabled = true;
            this.cbPrimaryFont.IntegralHeight = false;
            this.cbPrimaryFont.Location = new System.Drawing.Point(6, 20);
            this.cbPrimaryFont.Name = "cbPrimaryFont";
            this.cbPrimaryFont.NothingString = "(Není vybráno)";
            this.cbPrimaryFont.Size = new System.Drawing.Size(220, 22);
            this.cbPrimaryFont.TabIndex = 1;
            this.cbPrimaryFont.SelectedIndexChanged += new System.EventHandler(this.cbPrimaryFont_SelectedIndexChanged);
            // 
            // FontFamily
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.cbThirdFont);
            this.Controls.Add(this.lblThirdFont);
            this.Controls.Add(this.cbSecondaryFont);
            this.Controls.Add(this.lblSecondaryFont);
            this.Controls.Add(this.cbPrimaryFont);
            this.Controls.Add(this.lblPrimaryFont);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "FontFamily";
            this.Size = new System.Drawing.Size(371, 255);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPrimaryFont;
        private GUI.Components.FontComboBox cbPrimaryFont;
        private GUI.Components.FontComboBox cbSecondaryFont;
        private System.Windows.Forms.Label lblSecondaryFont;
        private GUI.Components.FontComboBox cbThirdFont;
        private System.Windows.Forms.Label lblThirdFont;
    }
}
