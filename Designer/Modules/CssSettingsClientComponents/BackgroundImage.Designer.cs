namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    partial class BackgroundImage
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
            this.cbRepeat = new System.Windows.Forms.ComboBox();
            this.lblRepeat = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cbPositionX = new System.Windows.Forms.ComboBox();
            this.lblPosition = new System.Windows.Forms.Label();
            this.cbPositionY = new System.Windows.Forms.ComboBox();
            this.lblAttachment = new System.Windows.Forms.Label();
            this.cbAttachment = new System.Windows.Forms.ComboBox();
            this.btnClearImage = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbRepeat
            // 
            this.cbRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRepeat.FormattingEnabled = true;
            this.cbRepeat.Items.AddRange(new object[] {
            "repeat\t- opakovat\r v obou směrech",
            "repeat-x\t- opakovat v ose X",
            "repeat-y\t- opakovat v ose Y",
            "no-repeat\t- neopakovat",
            "inherit\t- dědit"});
            this.cbRepeat.Location = new System.Drawing.Point(259, 12);
            this.cbRepeat.Name = "cbRepeat";
            this.cbRepeat.Size = new System.Drawing.Size(192, 21);
            this.cbRepeat.TabIndex = 6;
            this.cbRepeat.SelectedIndexChanged += new System.EventHandler(this.cbRepeat_SelectedIndexChanged);
            // 
            // lblRepeat
            // 
            this.lblRepeat.AutoSize = true;
            this.lblRepeat.Location = new System.Drawing.Point(154, 15);
            this.lblRepeat.Name = "lblRepeat";
            this.lblRepeat.Size = new System.Drawing.Size(59, 13);
            this.lblRepeat.TabIndex = 7;
            this.lblRepeat.Text = "Opakovani";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(3, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(134, 73);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // cbPositionX
            // 
            this.cbPositionX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPositionX.FormattingEnabled = true;
            this.cbPositionX.Items.AddRange(new object[] {
            "left",
            "center",
            "right"});
            this.cbPositionX.Location = new System.Drawing.Point(259, 39);
            this.cbPositionX.Name = "cbPositionX";
            this.cbPositionX.Size = new System.Drawing.Size(90, 21);
            this.cbPositionX.TabIndex = 9;
            this.cbPositionX.SelectedIndexChanged += new System.EventHandler(this.cbPositionX_SelectedIndexChanged);
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(154, 42);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(39, 13);
            this.lblPosition.TabIndex = 10;
            this.lblPosition.Text = "Pozice";
            // 
            // cbPositionY
            // 
            this.cbPositionY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPositionY.FormattingEnabled = true;
            this.cbPositionY.Items.AddRange(new object[] {
            "top",
            "center",
            "down"});
            this.cbPositionY.Location = new System.Drawing.Point(355, 39);
            this.cbPositionY.Name = "cbPositionY";
            this.cbPositionY.Size = new System.Drawing.Size(90, 21);
            this.cbPositionY.TabIndex = 11;
            this.cbPositionY.SelectedIndexChanged += new System.EventHandler(this.cbPositionY_SelectedIndexChanged);
            // 
            // lblAttachment
            // 
            this.lblAttachment.AutoSize = true;
            this.lblAttachment.Location = new System.Drawing.Point(154, 67);
            this.lblAttachment.Name = "lblAttachment";
            this.lblAttachment.Size = new System.Drawing.Size(37, 13);
            this.lblAttachment.TabIndex = 7;
            this.lblAttachment.Text = "Posuv";
            // 
            // cbAttachment
            // 
            this.cbAttachment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAttachment.FormattingEnabled = true;
            this.cbAttachment.Items.AddRange(new object[] {
            "scroll\t- posouvat se stránkou",
            "fixed\t- neposouvat"});
            this.cbAttachment.Location = new System.Drawing.Point(259, 64);
            this.cbAttachment.Name = "cbAttachment";
            this.cbAttachment.Size = new System.Drawing.Size(192, 21);
            this.cbAttachment.TabIndex = 6;
            this.cbAttachment.SelectedIndexChanged += new System.EventHandler(this.cbAttachment_SelectedIndexChanged);
            // 
            // btnClearImage
            // 
            this.btnClearImage.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnClearImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearImage.Image = Quaretix.InShop.Designer.Modules.Properties.Resources.close_black_8x8;
            this.btnClearImage.Location = new System.Drawing.Point(116, 7);
            this.btnClearImage.Name = "btnClearImage";
            this.btnClearImage.Size = new System.Drawing.Size(21, 23);
            this.btnClearImage.TabIndex = 12;
            this.btnClearImage.UseVisualStyleBackColor = true;
            this.btnClearImage.Click += new System.EventHandler(this.btnClearImage_Click);
            // 
            // BackgroundImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClearImage);
            this.Controls.Add(this.cbPositionY);
            this.Controls.Add(this.cbPositionX);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cbAttachment);
            this.Controls.Add(this.lblAttachment);
            this.Controls.Add(this.cbRepeat);
            this.Controls.Add(this.lblRepeat);
            this.Name = "BackgroundImage";
            this.Size = new System.Drawing.Size(478, 88);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbRepeat;
        private System.Windows.Forms.Label lblRepeat;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox cbPositionX;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.ComboBox cbPositionY;
        private System.Windows.Forms.Label lblAttachment;
        private System.Windows.Forms.ComboBox cbAttachment;
        private System.Windows.Forms.Button btnClearImage;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
