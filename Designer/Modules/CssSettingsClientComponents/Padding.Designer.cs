using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    public partial class Padding
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.ceValue = new Quaretix.InShop.Designer.GUI.Components.CurrencyEdit();
            this.lblInfo = new System.Windows.Forms.Label();
            this.cbRightUnits = new System.Windows.Forms.ComboBox();
            this.ceRightValue = new Quaretix.InShop.Designer.GUI.Components.CurrencyEdit();
            this.lblRightInfo = new System.Windows.Forms.Label();
            this.cbBottomUnits = new System.Windows.Forms.ComboBox();
            this.ceBottomValue = new Quaretix.InShop.Designer.GUI.Components.CurrencyEdit();
            this.lblBottomInfo = new System.Windows.Forms.Label();
            this.cbLeftUnits = new System.Windows.Forms.ComboBox();
            this.ceLeftValue = new Quaretix.InShop.Designer.GUI.Components.CurrencyEdit();
            this.lblLeftInfo = new System.Windows.Forms.Label();
            this.pnlDesktop = new System.Windows.Forms.Panel();
            this.pnlDesktop.SuspendLayout();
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
            this.ceValue.MinusValueEnabled = false;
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
            // lblRightInfo
            // 
            this.lblRightInfo.AutoSize = true;
            this.lblRightInfo.Location = new System.Drawing.Point(0, 0);
            this.lblRightInfo.Name = "lblRightInfo";
            this.lblRightInfo.Size = new System.Drawing.Size(25, 13);
            this.lblRightInfo.TabIndex = 10;
            this.lblRightInfo.Text = "Info";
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
            // lblBottomInfo
            // 
            this.lblBottomInfo.AutoSize = true;
            this.lblBottomInfo.Location = new System.Drawing.Point(0, 42);
            this.lblBottomInfo.Name = "lblBottomInfo";
            this.lblBottomInfo.Size = new System.Drawing.Size(25, 13);
            this.lblBottomInfo.TabIndex = 13;
            this.lblBottomInfo.Text = "Info";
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
            // lblLeftInfo
            // 
            this.lblLeftInfo.AutoSize = true;
            this.lblLeftInfo.Location = new System.Drawing.Point(0, 84);
            this.lblLeftInfo.Name = "lblLeftInfo";
            this.lblLeftInfo.Size = new System.Drawing.Size(25, 13);
            this.lblLeftInfo.TabIndex = 16;
            this.lblLeftInfo.Text = "Info";
            // 
            // pnlDesktop
            // 
            this.pnlDesktop.BackColor = System.Drawing.Color.Transparent;
            this.pnlDesktop.Controls.Add(this.cbLeftUnits);
            this.pnlDesktop.Controls.Add(this.ceLeftValue);
            this.pnlDesktop.Controls.Add(this.cbBottomUnits);
            this.pnlDesktop.Controls.Add(this.ceBottomValue);
            this.pnlDesktop.Controls.Add(this.ceRightValue);
            this.pnlDesktop.Controls.Add(this.cbRightUnits);
            this.pnlDesktop.Controls.Add(this.lblRightInfo);
            this.pnlDesktop.Controls.Add(this.lblBottomInfo);
            this.pnlDesktop.Controls.Add(this.lblLeftInfo);
            this.pnlDesktop.Location = new System.Drawing.Point(6, 45);
            this.pnlDesktop.Name = "pnlDesktop";
            this.pnlDesktop.Size = new System.Drawing.Size(174, 128);
            this.pnlDesktop.TabIndex = 19;
            // 
            // Padding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.pnlDesktop);
            this.Controls.Add(this.cbUnits);
            this.Controls.Add(this.ceValue);
            this.Controls.Add(this.lblInfo);
            this.Name = "Padding";
            this.Size = new System.Drawing.Size(320, 182);
            this.pnlDesktop.ResumeLayout(false);
            this.pnlDesktop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox cbUnits;
        private Quaretix.InShop.Designer.GUI.Components.CurrencyEdit ceValue;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ComboBox cbRightUnits;
        private Quaretix.InShop.Designer.GUI.Components.CurrencyEdit ceRightValue;
        private System.Windows.Forms.Label lblRightInfo;
        private System.Windows.Forms.ComboBox cbBottomUnits;
        private Quaretix.InShop.Designer.GUI.Components.CurrencyEdit ceBottomValue;
        private System.Windows.Forms.Label lblBottomInfo;
        private System.Windows.Forms.ComboBox cbLeftUnits;
        private Quaretix.InShop.Designer.GUI.Components.CurrencyEdit ceLeftValue;
        private System.Windows.Forms.Label lblLeftInfo;
        private System.Windows.Forms.Panel pnlDesktop;
        #endregion
    }
}
