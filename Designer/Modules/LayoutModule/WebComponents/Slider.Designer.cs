namespace Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents
{
    partial class Slider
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
            this.pSliders = new System.Windows.Forms.Panel();
            this.pSliderList = new Quaretix.InShop.Designer.GUI.Components.DoubleBufferedListBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.pSliders.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pSliders
            // 
            this.pSliders.Controls.Add(this.pSliderList);
            this.pSliders.Controls.Add(this.toolStrip1);
            this.pSliders.Dock = System.Windows.Forms.DockStyle.Left;
            this.pSliders.Location = new System.Drawing.Point(0, 0);
            this.pSliders.Name = "pSliders";
            this.pSliders.Size = new System.Drawing.Size(555, 359);
            this.pSliders.TabIndex = 0;
            // 
            // pSliderList
            // 
            this.pSliderList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pSliderList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.pSliderList.FormattingEnabled = true;
            this.pSliderList.IntegralHeight = false;
            this.pSliderList.Location = new System.Drawing.Point(0, 25);
            this.pSliderList.Name = "pSliderList";
            this.pSliderList.Size = new System.Drawing.Size(555, 334);
            this.pSliderList.TabIndex = 2;
            this.pSliderList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.pSliderList_DrawItem);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(555, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Quaretix.InShop.Designer.Modules.LayoutModule.WebComponent.Properties.Resources.btnAddItem;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(85, 22);
            this.toolStripButton1.Text = "Přidat slide";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::Quaretix.InShop.Designer.Modules.LayoutModule.WebComponent.Properties.Resources.btnDeleteItem;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(103, 22);
            this.toolStripButton2.Text = "Odstranit slide";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // Slider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pSliders);
            this.Name = "Slider";
            this.Size = new System.Drawing.Size(830, 359);
            this.pSliders.ResumeLayout(false);
            this.pSliders.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pSliders;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private GUI.Components.DoubleBufferedListBox pSliderList;
    }
}
