namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    partial class ModuleControl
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
            this.components = new System.ComponentModel.Container();
            this.lblHeadLine = new System.Windows.Forms.Label();
            this.btnFirstRunWizard = new System.Windows.Forms.Button();
            this.lblFirstRunWizard = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.lblLayoutWizard = new System.Windows.Forms.Label();
            this.btnLayoutWizard = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeadLine
            // 
            this.lblHeadLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeadLine.BackColor = System.Drawing.Color.Transparent;
            this.lblHeadLine.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblHeadLine.Location = new System.Drawing.Point(54, 9);
            this.lblHeadLine.Name = "lblHeadLine";
            this.lblHeadLine.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblHeadLine.Size = new System.Drawing.Size(607, 32);
            this.lblHeadLine.TabIndex = 5;
            this.lblHeadLine.Text = "lblTabDesc";
            this.lblHeadLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFirstRunWizard
            // 
            this.btnFirstRunWizard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnFirstRunWizard.Location = new System.Drawing.Point(14, 53);
            this.btnFirstRunWizard.Name = "btnFirstRunWizard";
            this.btnFirstRunWizard.Size = new System.Drawing.Size(246, 41);
            this.btnFirstRunWizard.TabIndex = 6;
            this.btnFirstRunWizard.Text = "Pruvodce prvnim spustenim";
            this.btnFirstRunWizard.UseVisualStyleBackColor = true;
            this.btnFirstRunWizard.Click += new System.EventHandler(this.btnFirstRunWizard_Click);
            // 
            // lblFirstRunWizard
            // 
            this.lblFirstRunWizard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFirstRunWizard.BackColor = System.Drawing.SystemColors.Info;
            this.lblFirstRunWizard.Location = new System.Drawing.Point(266, 53);
            this.lblFirstRunWizard.Name = "lblFirstRunWizard";
            this.lblFirstRunWizard.Size = new System.Drawing.Size(392, 41);
            this.lblFirstRunWizard.TabIndex = 7;
            this.lblFirstRunWizard.Text = "Popis pruvodce";
            // 
            // pbImage
            // 
            this.pbImage.BackColor = System.Drawing.Color.Transparent;
            this.pbImage.Image = global::WizardModule.Properties.Resources.pruvodce32;
            this.pbImage.Location = new System.Drawing.Point(16, 9);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(32, 32);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbImage.TabIndex = 4;
            this.pbImage.TabStop = false;
            // 
            // lblLayoutWizard
            // 
            this.lblLayoutWizard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLayoutWizard.BackColor = System.Drawing.SystemColors.Info;
            this.lblLayoutWizard.Location = new System.Drawing.Point(266, 100);
            this.lblLayoutWizard.Name = "lblLayoutWizard";
            this.lblLayoutWizard.Size = new System.Drawing.Size(392, 41);
            this.lblLayoutWizard.TabIndex = 9;
            this.lblLayoutWizard.Text = "Popis pruvodce";
            this.lblLayoutWizard.Visible = false;
            // 
            // btnLayoutWizard
            // 
            this.btnLayoutWizard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnLayoutWizard.Location = new System.Drawing.Point(14, 100);
            this.btnLayoutWizard.Name = "btnLayoutWizard";
            this.btnLayoutWizard.Size = new System.Drawing.Size(246, 41);
            this.btnLayoutWizard.TabIndex = 8;
            this.btnLayoutWizard.Text = "Pruvodce nastavenim vzhledu";
            this.btnLayoutWizard.UseVisualStyleBackColor = true;
            this.btnLayoutWizard.Visible = false;
            this.btnLayoutWizard.Click += new System.EventHandler(this.btnLayoutWizard_Click);
            // 
            // ModuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLayoutWizard);
            this.Controls.Add(this.btnLayoutWizard);
            this.Controls.Add(this.lblFirstRunWizard);
            this.Controls.Add(this.btnFirstRunWizard);
            this.Controls.Add(this.lblHeadLine);
            this.Controls.Add(this.pbImage);
            this.Name = "ModuleControl";
            this.Size = new System.Drawing.Size(661, 453);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblHeadLine;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.Button btnFirstRunWizard;
        private System.Windows.Forms.Label lblFirstRunWizard;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblLayoutWizard;
        private System.Windows.Forms.Button btnLayoutWizard;

    }
}
