namespace Quaretix.InShop.Designer.Modules
{
    partial class PictureList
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

        private void InitializeComponent()
        {
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.lbImages = new Quaretix.InShop.Designer.GUI.Components.DoubleBufferedListBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsShowPictsLabel = new System.Windows.Forms.ToolStripLabel();
            this.tsPictureSel = new System.Windows.Forms.ToolStripComboBox();
            this.tsBtnClose = new System.Windows.Forms.ToolStripButton();
            this.panel8.SuspendLayout();
            this.panel14.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.SystemColors.Control;
            this.panel8.Controls.Add(this.panel14);
            this.panel8.Controls.Add(this.toolStrip3);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(407, 326);
            this.panel8.TabIndex = 2;
            this.panel8.Leave += new System.EventHandler(this.lbImages_Leave);
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.lbImages);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel14.Location = new System.Drawing.Point(0, 25);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(407, 301);
            this.panel14.TabIndex = 10;
            // 
            // lbImages
            // 
            this.lbImages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbImages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbImages.FormattingEnabled = true;
            this.lbImages.IntegralHeight = false;
            this.lbImages.Location = new System.Drawing.Point(0, 0);
            this.lbImages.Name = "lbImages";
            this.lbImages.Size = new System.Drawing.Size(407, 301);
            this.lbImages.TabIndex = 0;
            this.lbImages.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbImages_MouseClick);
            this.lbImages.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbImages_DrawItem);
            this.lbImages.Enter += new System.EventHandler(this.lbImages_Enter);
            this.lbImages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbImages_KeyDown);
            this.lbImages.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lbImages_KeyPress);
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsShowPictsLabel,
            this.tsPictureSel,
            this.tsBtnClose});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(407, 25);
            this.toolStrip3.TabIndex = 8;
            this.toolStrip3.Text = "toolStrip2";
            // 
            // tsShowPictsLabel
            // 
            this.tsShowPictsLabel.Name = "tsShowPictsLabel";
            this.tsShowPictsLabel.Size = new System.Drawing.Size(86, 22);
            this.tsShowPictsLabel.Text = "toolStripLabel1";
            // 
            // tsPictureSel
            // 
            this.tsPictureSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsPictureSel.Name = "tsPictureSel";
            this.tsPictureSel.Size = new System.Drawing.Size(121, 25);
            this.tsPictureSel.SelectedIndexChanged += new System.EventHandler(this.tsPictureSel_SelectedIndexChanged);
            this.tsPictureSel.Click += new System.EventHandler(this.tsPictureSel_Click);
            // 
            // tsBtnClose
            // 
            this.tsBtnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsBtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnClose.Image = global::Quaretix.InShop.Designer.Modules.Properties.Resources.close_black_8x8;
            this.tsBtnClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnClose.Name = "tsBtnClose";
            this.tsBtnClose.Size = new System.Drawing.Size(23, 22);
            this.tsBtnClose.Text = "toolStripButton1";
            this.tsBtnClose.Click += new System.EventHandler(this.tsBtnClose_Click);
            // 
            // PictureList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel8);
            this.Name = "PictureList";
            this.Size = new System.Drawing.Size(407, 326);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel14;
        private Quaretix.InShop.Designer.GUI.Components.DoubleBufferedListBox lbImages;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel tsShowPictsLabel;
        private System.Windows.Forms.ToolStripComboBox tsPictureSel;
        private System.Windows.Forms.ToolStripButton tsBtnClose;
    }
}
