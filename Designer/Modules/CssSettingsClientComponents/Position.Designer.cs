    namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
    {
        partial class Position
        {
            private System.ComponentModel.IContainer components = null;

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
                this.cbValues = new System.Windows.Forms.ComboBox();
                this.lblInfo = new System.Windows.Forms.Label();
                this.SuspendLayout();
                // 
                // cbValues
                // 
                this.cbValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbValues.FormattingEnabled = true;
                this.cbValues.Items.AddRange(new object[] {
                "px",
                "pt",
                "ex",
                "em",
                "cm",
                "mm",
                "pc",
                "in",
                "%"});
                this.cbValues.Location = new System.Drawing.Point(8, 20);
                this.cbValues.Name = "cbValues";
                this.cbValues.Size = new System.Drawing.Size(263, 21);
                this.cbValues.TabIndex = 4;
                this.cbValues.SelectedIndexChanged += new System.EventHandler(this.cbAlign_SelectedIndexChanged);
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
                // Position
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.cbValues);
                this.Controls.Add(this.lblInfo);
                this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                this.Name = "Position";
                this.Size = new System.Drawing.Size(310, 211);
                this.ResumeLayout(false);
                this.PerformLayout();
            }

            private System.Windows.Forms.ComboBox cbValues;
            private System.Windows.Forms.Label lblInfo;
        }
    }
