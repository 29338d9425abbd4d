namespace Quaretix.InShop.Designer.GUI.Components {
    partial class WarningPanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.avGradientPanel1 = new Quaretix.InShop.Designer.GUI.Components.AVGradientPanel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnCloseInfo = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.avhtmlLabel1 = new Quaretix.InShop.Designer.GUI.Components.AVHTMLLabel();
            this.avGradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // avGradientPanel1
            // 
            this.avGradientPanel1.BackgroundImageEnabled = false;
            this.avGradientPanel1.ColorGradientEnd = System.Drawing.Color.FloralWhite;
            this.avGradientPanel1.ColorGradientStart = System.Drawing.Color.PaleGoldenrod;
            this.avGradientPanel1.Controls.Add(this.btnCloseInfo);
            this.avGradientPanel1.Controls.Add(this.btnDown);
            this.avGradientPanel1.Controls.Add(this.btnUp);
            this.avGradientPanel1.Controls.Add(this.pictureBox1);
            this.avGradientPanel1.Controls.Add(this.avhtmlLabel1);
            this.avGradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avGradientPanel1.DoubleBufferedEnabled = true;
            this.avGradientPanel1.DrawBottomLine = true;
            this.avGradientPanel1.DrawGradient = true;
            this.avGradientPanel1.DrawLeftLine = true;
            this.avGradientPanel1.DrawRightLine = true;
            this.avGradientPanel1.DrawTopLine = true;
            this.avGradientPanel1.FrameBottomColor = System.Drawing.Color.Silver;
            this.avGradientPanel1.FrameLeftColor = System.Drawing.Color.Silver;
            this.avGradientPanel1.FrameRightColor = System.Drawing.Color.Silver;
            this.avGradientPanel1.FrameTopColor = System.Drawing.Color.Silver;
            this.avGradientPanel1.GradientAngle = 90F;
            this.avGradientPanel1.HorizontalStringAlignment = System.Drawing.StringAlignment.Center;
            this.avGradientPanel1.Image = null;
            this.avGradientPanel1.ImageXPos = 4;
            this.avGradientPanel1.ImageYPos = 3;
            this.avGradientPanel1.InnerMargin = new System.Windows.Forms.Padding(0);
            this.avGradientPanel1.Location = new System.Drawing.Point(2, 2);
            this.avGradientPanel1.Name = "avGradientPanel1";
            this.avGradientPanel1.Size = new System.Drawing.Size(540, 26);
            this.avGradientPanel1.TabIndex = 0;
            this.avGradientPanel1.Text = " ";
            this.avGradientPanel1.ThemesEnabled = false;
            this.avGradientPanel1.VerticalStringAlignment = System.Drawing.StringAlignment.Center;
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.BackColor = System.Drawing.Color.Transparent;
            this.btnDown.BackgroundImage = global::Quaretix.InShop.Designer.GUI.Components.Properties.Resources.arrow_down_8x8;
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnDown.FlatAppearance.BorderSize = 0;
            this.btnDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDown.Location = new System.Drawing.Point(527, 17);
            this.btnDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(8, 8);
            this.btnDown.TabIndex = 6;
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Visible = false;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.BackColor = System.Drawing.Color.Transparent;
            this.btnUp.BackgroundImage = global::Quaretix.InShop.Designer.GUI.Components.Properties.Resources.arrow_up_8x8;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnUp.FlatAppearance.BorderSize = 0;
            this.btnUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUp.Location = new System.Drawing.Point(527, 10);
            this.btnUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(8, 8);
            this.btnUp.TabIndex = 5;
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Visible = false;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnCloseInfo
            // 
            this.btnCloseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseInfo.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseInfo.BackgroundImage = global::Quaretix.InShop.Designer.GUI.Components.Properties.Resources.close_black_8x8;
            this.btnCloseInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCloseInfo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnCloseInfo.FlatAppearance.BorderSize = 0;
            this.btnCloseInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
            this.btnCloseInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseInfo.Location = new System.Drawing.Point(524, 2);
            this.btnCloseInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btnCloseInfo.Name = "btnCloseInfo";
            this.btnCloseInfo.Size = new System.Drawing.Size(12, 12);
            this.btnCloseInfo.TabIndex = 2;
            this.btnCloseInfo.UseVisualStyleBackColor = false;
            this.btnCloseInfo.Click += new System.EventHandler(this.btnCloseInfo_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::Quaretix.InShop.Designer.GUI.Components.Properties.Resources.Warning;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Padding = new System.Windows.Forms.Padding(1);
            this.pictureBox1.Size = new System.Drawing.Size(26, 26);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // avhtmlLabel1
            // 
            this.avhtmlLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avhtmlLabel1.AutoHeight = false;
            this.avhtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.avhtmlLabel1.DefaultParagraphBottomMargin = 10F;
            this.avhtmlLabel1.FloatAroundRegions = null;
            this.avhtmlLabel1.ForeColor = System.Drawing.Color.FloralWhite;
            this.avhtmlLabel1.HorizontalLineHeight = 10F;
            this.avhtmlLabel1.Hovering = false;
            this.avhtmlLabel1.ImageHoverColor = System.Drawing.Color.Blue;
            this.avhtmlLabel1.ImageHoverEnabled = true;
            this.avhtmlLabel1.ImageHoverPercent = 50F;
            this.avhtmlLabel1.LeftIndent = 0;
            this.avhtmlLabel1.Location = new System.Drawing.Point(30, 7);
            this.avhtmlLabel1.Name = "avhtmlLabel1";
            this.avhtmlLabel1.ObjectsToFloatAround = null;
            this.avhtmlLabel1.Owner = this;
            this.avhtmlLabel1.ResourceManager = null;
            this.avhtmlLabel1.Size = new System.Drawing.Size(495, 18);
            this.avhtmlLabel1.TabIndex = 0;
            this.avhtmlLabel1.WordBreakingEnabled = true;
            // 
            // WarningPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.avGradientPanel1);
            this.Name = "WarningPanel";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(544, 30);
            this.avGradientPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Quaretix.InShop.Designer.GUI.Components.AVGradientPanel avGradientPanel1;
        private Quaretix.InShop.Designer.GUI.Components.AVHTMLLabel avhtmlLabel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnCloseInfo;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
    }
}
