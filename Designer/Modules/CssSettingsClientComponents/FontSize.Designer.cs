namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    partial class FontSize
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
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.ceSize = new Quaretix.InShop.Designer.GUI.Components.CurrencyEdit();
            this.lblSize = new System.Windows.Forms.Label();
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
            this.cbUnits.Location = new System.Drawing.Point(64, 20);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(46, 21);
            this.cbUnits.TabIndex = 2;
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // ceSize
            // 
            this.ceSize.CurrencyFormat = "{0}";
            this.ceSize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ceSize.IgnoreDecimalSeparator = false;
            this.ceSize.Location = new System.Drawing.Point(6, 20);
            this.ceSize.MaxLength = 20;
            this.ceSize.Name = "ceSize";
            this.ceSize.NullString = "(nezadáno)";
            this.ceSize.NumberFormat = "#,##0.00";
            this.ceSize.Size = new System.Drawing.Size(54, 21);
            this.ceSize.TabIndex = 0;
            this.ceSize.Text = "0";
            this.ceSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ceSize.TruncateNumberFormat = "#,##0.";
            this.ceSize.Value = ((double)(0));
            this.ceSize.OnValueChanged += new System.EventHandler(this.ceSize_OnValueChanged);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(6, 6);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(43, 13);
            this.lblSize.TabIndex = 3;
            this.lblSize.Text = "Velikost";
            // 
            // FontSize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbUnits);
            this.Controls.Add(this.ceSize);
            this.Controls.Add(this.lblSize);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "FontSize";
            this.Size = new System.Drawing.Size(247, 194);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Quaretix.InShop.Designer.GUI.Components.CurrencyEdit ceSize;
        private System.Windows.Forms.ComboBox cbUnits;
        private System.Windows.Forms.Label lblSize;
    }
}
