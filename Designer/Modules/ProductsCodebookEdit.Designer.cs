using Quaretix.InShop.Designer.GUI.Components;

namespace Quaretix.InShop.Designer.Modules
{
    partial class ProductsCodebookEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblCatalogueNumber;
        private System.Windows.Forms.TextBox tbCatalogueNumber;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.NumericUpDown nudPrice;
        private System.Windows.Forms.Label lblVATRate;
        private System.Windows.Forms.ComboBox cbVATRate;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.TextBox tbLevel;
        private System.Windows.Forms.Button btnSelectLevel;
        private System.Windows.Forms.Label lblProperties;
        private System.Windows.Forms.ListView lvProperties;
        private System.Windows.Forms.ColumnHeader chKind;
        private System.Windows.Forms.ColumnHeader chProperty;
        private System.Windows.Forms.ColumnHeader chValues;
        private WarningPanel descWarningPanel;
        private System.Windows.Forms.TabControl tcDescriptions;
        private System.Windows.Forms.TabPage tpDescription;
        private System.Windows.Forms.TabPage tpEnhancedDescription;
        private WYSIWYGEditor weDescription;
        private WYSIWYGEditor weEnhancedDescription;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCatalogueNumber = new System.Windows.Forms.Label();
            this.tbCatalogueNumber = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.nudPrice = new System.Windows.Forms.NumericUpDown();
            this.lblVATRate = new System.Windows.Forms.Label();
            this.cbVATRate = new System.Windows.Forms.ComboBox();
            this.lblLevel = new System.Windows.Forms.Label();
            this.tbLevel = new System.Windows.Forms.TextBox();
            this.btnSelectLevel = new System.Windows.Forms.Button();
            this.lblProperties = new System.Windows.Forms.Label();
            this.lvProperties = new System.Windows.Forms.ListView();
            this.chKind = new System.Windows.Forms.ColumnHeader();
            this.chProperty = new System.Windows.Forms.ColumnHeader();
            this.chValues = new System.Windows.Forms.ColumnHeader();
            this.descWarningPanel = new WarningPanel();
            this.tcDescriptions = new System.Windows.Forms.TabControl();
            this.tpDescription = new System.Windows.Forms.TabPage();
            this.tpEnhancedDescription = new System.Windows.Forms.TabPage();
            this.weDescription = new WYSIWYGEditor();
            this.weEnhancedDescription = new WYSIWYGEditor();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrice)).BeginInit();
            this.tcDescriptions.SuspendLayout();
            this.tpDescription.SuspendLayout();
            this.tpEnhancedDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCatalogueNumber
            // 
            this.lblCatalogueNumber.Location = new System.Drawing.Point(12, 15);
            this.lblCatalogueNumber.Name = "lblCatalogueNumber";
            this.lblCatalogueNumber.Size = new System.Drawing.Size(120, 16);
            // 
            // tbCatalogueNumber
            // 
            this.tbCatalogueNumber.Location = new System.Drawing.Point(135, 12);
            this.tbCatalogueNumber.Name = "tbCatalogueNumber";
            this.tbCatalogueNumber.Size = new System.Drawing.Size(140, 21);
            this.tbCatalogueNumber.TabIndex = 0;
            this.tbCatalogueNumber.TextChanged += new System.EventHandler(this.tbCatalogueNumber_TextChanged);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 42);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(120, 16);
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbName.Location = new System.Drawing.Point(135, 39);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(473, 21);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // lblPrice
            // 
            this.lblPrice.Location = new System.Drawing.Point(12, 69);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(120, 16);
            // 
            // nudPrice
            // 
            this.nudPrice.DecimalPlaces = 2;
            this.nudPrice.Location = new System.Drawing.Point(135, 66);
            this.nudPrice.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.nudPrice.Name = "nudPrice";
            this.nudPrice.Size = new System.Drawing.Size(140, 21);
            this.nudPrice.TabIndex = 2;
            this.nudPrice.ValueChanged += new System.EventHandler(this.nudPrice_ValueChanged);
            // 
            // lblVATRate
            // 
            this.lblVATRate.Location = new System.Drawing.Point(300, 69);
            this.lblVATRate.Name = "lblVATRate";
            this.lblVATRate.Size = new System.Drawing.Size(60, 16);
            // 
            // cbVATRate
            // 
            this.cbVATRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVATRate.Location = new System.Drawing.Point(363, 66);
            this.cbVATRate.Name = "cbVATRate";
            this.cbVATRate.Size = new System.Drawing.Size(200, 21);
            this.cbVATRate.TabIndex = 3;
            this.cbVATRate.SelectedIndexChanged += new System.EventHandler(this.cbVATRate_SelectedIndexChanged);
            // 
            // lblLevel
            // 
            this.lblLevel.Location = new System.Drawing.Point(12, 96);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(120, 16);
            // 
            // tbLevel
            // 
            this.tbLevel.Location = new System.Drawing.Point(135, 93);
            this.tbLevel.Name = "tbLevel";
            this.tbLevel.ReadOnly = true;
            this.tbLevel.Size = new System.Drawing.Size(250, 21);
            this.tbLevel.TabStop = false;
            // 
            // btnSelectLevel
            // 
            this.btnSelectLevel.Location = new System.Drawing.Point(388, 93);
            this.btnSelectLevel.Name = "btnSelectLevel";
            this.btnSelectLevel.Size = new System.Drawing.Size(18, 21);
            this.btnSelectLevel.TabIndex = 4;
            this.btnSelectLevel.Text = "…";
            this.btnSelectLevel.Click += new System.EventHandler(this.btnSelectLevel_Click);
            // 
            // lblProperties
            // 
            this.lblProperties.Location = new System.Drawing.Point(12, 123);
            this.lblProperties.Name = "lblProperties";
            this.lblProperties.Size = new System.Drawing.Size(200, 16);
            // 
            // lvProperties
            // 
            this.lvProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chKind, this.chProperty, this.chValues });
            this.lvProperties.FullRowSelect = true;
            this.lvProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvProperties.Location = new System.Drawing.Point(12, 142);
            this.lvProperties.MultiSelect = false;
            this.lvProperties.Name = "lvProperties";
            this.lvProperties.Size = new System.Drawing.Size(596, 110);
            this.lvProperties.TabIndex = 5;
            this.lvProperties.View = System.Windows.Forms.View.Details;
            this.chKind.Width = 130;
            this.chProperty.Width = 150;
            this.chValues.Width = 290;
            // 
            // descWarningPanel
            // 
            this.descWarningPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.descWarningPanel.Location = new System.Drawing.Point(12, 260);
            this.descWarningPanel.Name = "descWarningPanel";
            this.descWarningPanel.Size = new System.Drawing.Size(596, 30);
            this.descWarningPanel.TabStop = false;
            // 
            // tcDescriptions
            // 
            this.tcDescriptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tcDescriptions.Controls.Add(this.tpDescription);
            this.tcDescriptions.Controls.Add(this.tpEnhancedDescription);
            this.tcDescriptions.Location = new System.Drawing.Point(12, 296);
            this.tcDescriptions.Name = "tcDescriptions";
            this.tcDescriptions.Size = new System.Drawing.Size(596, 200);
            this.tcDescriptions.TabIndex = 6;
            // 
            // tpDescription
            // 
            this.tpDescription.Controls.Add(this.weDescription);
            this.tpDescription.Name = "tpDescription";
            this.tpDescription.Padding = new System.Windows.Forms.Padding(3);
            // 
            // tpEnhancedDescription
            // 
            this.tpEnhancedDescription.Controls.Add(this.weEnhancedDescription);
            this.tpEnhancedDescription.Name = "tpEnhancedDescription";
            this.tpEnhancedDescription.Padding = new System.Windows.Forms.Padding(3);
            // 
            // weDescription
            // 
            this.weDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weDescription.Name = "weDescription";
            this.weDescription.OnWarning += new System.EventHandler<WYSIWYGEditor.WarningEventArgs>(this.weDescription_OnWarning);
            this.weDescription.HtmlChanged += new System.EventHandler(this.weDescription_HtmlChanged);
            this.weDescription.Leave += new System.EventHandler(this.description_Leave);
            // 
            // weEnhancedDescription
            // 
            this.weEnhancedDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weEnhancedDescription.Name = "weEnhancedDescription";
            this.weEnhancedDescription.OnWarning += new System.EventHandler<WYSIWYGEditor.WarningEventArgs>(this.weEnhancedDescription_OnWarning);
            this.weEnhancedDescription.HtmlChanged += new System.EventHandler(this.weEnhancedDescription_HtmlChanged);
            this.weEnhancedDescription.Leave += new System.EventHandler(this.description_Leave);
            // 
            // ProductsCodebookEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblCatalogueNumber);
            this.Controls.Add(this.tbCatalogueNumber);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.nudPrice);
            this.Controls.Add(this.lblVATRate);
            this.Controls.Add(this.cbVATRate);
            this.Controls.Add(this.lblLevel);
            this.Controls.Add(this.tbLevel);
            this.Controls.Add(this.btnSelectLevel);
            this.Controls.Add(this.lblProperties);
            this.Controls.Add(this.lvProperties);
            this.Controls.Add(this.descWarningPanel);
            this.Controls.Add(this.tcDescriptions);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "ProductsCodebookEdit";
            this.Size = new System.Drawing.Size(620, 508);
            ((System.ComponentModel.ISupportInitialize)(this.nudPrice)).EndInit();
            this.tpDescription.ResumeLayout(false);
            this.tpEnhancedDescription.ResumeLayout(false);
            this.tcDescriptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
