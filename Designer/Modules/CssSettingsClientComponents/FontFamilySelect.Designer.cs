namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
	partial class FontFamilySelect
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblSelectFamilies = new System.Windows.Forms.Label();
			this.cbFontFamilies = new System.Windows.Forms.ComboBox();
			this.lblPreviewText = new System.Windows.Forms.Label();
			this.ePreviewText = new System.Windows.Forms.TextBox();
			this.editFontFamilies = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblResult = new System.Windows.Forms.Label();
			this.pnlMore = new System.Windows.Forms.Panel();
			this.btnHideMore = new System.Windows.Forms.Button();
			this.btnEditFont = new System.Windows.Forms.Button();
			this.btnAddFont = new System.Windows.Forms.Button();
			this.btnShowMore = new System.Windows.Forms.Button();
			this.lblDescription = new Quaretix.InShop.Designer.GUI.Components.AVHTMLLabel();
			this.pnlMore.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSelectFamilies
			// 
			this.lblSelectFamilies.AutoSize = true;
			this.lblSelectFamilies.Location = new System.Drawing.Point(14, 11);
			this.lblSelectFamilies.Name = "lblSelectFamilies";
			this.lblSelectFamilies.Size = new System.Drawing.Size(35, 13);
			this.lblSelectFamilies.TabIndex = 6;
			this.lblSelectFamilies.Text = "Fonty";
			// 
			// cbFontFamilies
			// 
			this.cbFontFamilies.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbFontFamilies.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbFontFamilies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFontFamilies.FormattingEnabled = true;
			this.cbFontFamilies.Location = new System.Drawing.Point(17, 27);
			this.cbFontFamilies.Name = "cbFontFamilies";
			this.cbFontFamilies.Size = new System.Drawing.Size(359, 22);
			this.cbFontFamilies.TabIndex = 7;
			this.cbFontFamilies.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbFontFamilies_DrawItem);
			this.cbFontFamilies.SelectedIndexChanged += new System.EventHandler(this.cbFontFamilies_SelectedIndexChanged);
			this.cbFontFamilies.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbFontFamilies_Format);
			// 
			// lblPreviewText
			// 
			this.lblPreviewText.AutoSize = true;
			this.lblPreviewText.BackColor = System.Drawing.Color.Transparent;
			this.lblPreviewText.Location = new System.Drawing.Point(-1, 7);
			this.lblPreviewText.Name = "lblPreviewText";
			this.lblPreviewText.Size = new System.Drawing.Size(69, 13);
			this.lblPreviewText.TabIndex = 8;
			this.lblPreviewText.Text = "Text ukázky:";
			// 
			// ePreviewText
			// 
			this.ePreviewText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ePreviewText.Location = new System.Drawing.Point(0, 23);
			this.ePreviewText.Multiline = true;
			this.ePreviewText.Name = "ePreviewText";
			this.ePreviewText.Size = new System.Drawing.Size(388, 54);
			this.ePreviewText.TabIndex = 9;
			this.ePreviewText.Text = "Příliš žluťoučký kůň úpěl ďábelské ódy.\r\nĚŠČŘŽÝÁÍÉÚŮĎŤŇ";
			// 
			// editFontFamilies
			// 
			this.editFontFamilies.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.editFontFamilies.Location = new System.Drawing.Point(0, 105);
			this.editFontFamilies.Name = "editFontFamilies";
			this.editFontFamilies.ReadOnly = true;
			this.editFontFamilies.Size = new System.Drawing.Size(388, 21);
			this.editFontFamilies.TabIndex = 11;
			// 
			// lblResult
			// 
			this.lblResult.AutoSize = true;
			this.lblResult.BackColor = System.Drawing.Color.Transparent;
			this.lblResult.Location = new System.Drawing.Point(4, 89);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(115, 13);
			this.lblResult.TabIndex = 8;
			this.lblResult.Text = "Výsledná css hodnota:";
			// 
			// pnlMore
			// 
			this.pnlMore.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlMore.Controls.Add(this.editFontFamilies);
			this.pnlMore.Controls.Add(this.ePreviewText);
			this.pnlMore.Controls.Add(this.btnHideMore);
			this.pnlMore.Controls.Add(this.lblPreviewText);
			this.pnlMore.Controls.Add(this.lblResult);
			this.pnlMore.Location = new System.Drawing.Point(17, 147);
			this.pnlMore.Name = "pnlMore";
			this.pnlMore.Size = new System.Drawing.Size(405, 146);
			this.pnlMore.TabIndex = 13;
			this.pnlMore.Visible = false;
			// 
			// btnHideMore
			// 
			this.btnHideMore.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnHideMore.Image = Quaretix.InShop.Designer.Modules.Properties.Resources.arrow_up_8x8;
			this.btnHideMore.Location = new System.Drawing.Point(313, 0);
			this.btnHideMore.Name = "btnHideMore";
			this.btnHideMore.Size = new System.Drawing.Size(75, 23);
			this.btnHideMore.TabIndex = 15;
			this.btnHideMore.Text = "Méně";
			this.btnHideMore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnHideMore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnHideMore.UseVisualStyleBackColor = true;
			this.btnHideMore.Click += new System.EventHandler(this.btnHideMore_Click);
			// 
			// btnEditFont
			// 
			this.btnEditFont.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnEditFont.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.btnEditFont.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
			this.btnEditFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEditFont.Image = Quaretix.InShop.Designer.Modules.Properties.Resources.font_edit_24x24;
			this.btnEditFont.Location = new System.Drawing.Point(377, 27);
			this.btnEditFont.Name = "btnEditFont";
			this.btnEditFont.Size = new System.Drawing.Size(23, 23);
			this.btnEditFont.TabIndex = 12;
			this.btnEditFont.UseVisualStyleBackColor = true;
			this.btnEditFont.EnabledChanged += new System.EventHandler(this.btnEditFont_EnabledChanged);
			this.btnEditFont.Click += new System.EventHandler(this.btnEditFont_Click);
			// 
			// btnAddFont
			// 
			this.btnAddFont.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnAddFont.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
			this.btnAddFont.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
			this.btnAddFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddFont.Image = Quaretix.InShop.Designer.Modules.Properties.Resources.font_add_24x24;
			this.btnAddFont.Location = new System.Drawing.Point(401, 27);
			this.btnAddFont.Name = "btnAddFont";
			this.btnAddFont.Size = new System.Drawing.Size(23, 23);
			this.btnAddFont.TabIndex = 12;
			this.btnAddFont.UseVisualStyleBackColor = true;
			this.btnAddFont.Click += new System.EventHandler(this.btnAddFont_Click);
			// 
			// btnShowMore
			// 
			this.btnShowMore.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnShowMore.Image = Quaretix.InShop.Designer.Modules.Properties.Resources.arrow_down_8x8;
			this.btnShowMore.Location = new System.Drawing.Point(330, 147);
			this.btnShowMore.Name = "btnShowMore";
			this.btnShowMore.Size = new System.Drawing.Size(75, 23);
			this.btnShowMore.TabIndex = 14;
			this.btnShowMore.Text = "Více";
			this.btnShowMore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnShowMore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnShowMore.UseVisualStyleBackColor = true;
			this.btnShowMore.Click += new System.EventHandler(this.btnShowMore_Click);
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblDescription.AutoHeight = false;
			this.lblDescription.Hovering = false;
			this.lblDescription.ImageHoverColor = System.Drawing.Color.Blue;
			this.lblDescription.ImageHoverEnabled = true;
			this.lblDescription.ImageHoverPercent = 50F;
			this.lblDescription.LeftIndent = 0;
			this.lblDescription.Location = new System.Drawing.Point(19, 54);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(386, 90);
			this.lblDescription.TabIndex = 10;
			// 
			// FontFamilySelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.btnEditFont);
			this.Controls.Add(this.btnAddFont);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.pnlMore);
			this.Controls.Add(this.cbFontFamilies);
			this.Controls.Add(this.lblSelectFamilies);
			this.Controls.Add(this.btnShowMore);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Name = "FontFamilySelect";
			this.Size = new System.Drawing.Size(435, 316);
			this.pnlMore.ResumeLayout(false);
			this.pnlMore.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblSelectFamilies;
		private System.Windows.Forms.ComboBox cbFontFamilies;
		private System.Windows.Forms.Label lblPreviewText;
		private System.Windows.Forms.TextBox ePreviewText;
		private Quaretix.InShop.Designer.GUI.Components.AVHTMLLabel lblDescription;
		private System.Windows.Forms.TextBox editFontFamilies;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.Button btnAddFont;
		private System.Windows.Forms.Panel pnlMore;
		private System.Windows.Forms.Button btnShowMore;
		private System.Windows.Forms.Button btnHideMore;
		private System.Windows.Forms.Button btnEditFont;
	}
}
