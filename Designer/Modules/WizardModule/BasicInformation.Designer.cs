namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    partial class BasicInformation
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
            this.rtbHelpForServer = new System.Windows.Forms.RichTextBox();
            this.btnCreateNewInShop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rtbHelpForServer
            // 
            this.rtbHelpForServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbHelpForServer.BackColor = System.Drawing.SystemColors.Info;
            this.rtbHelpForServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbHelpForServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtbHelpForServer.Location = new System.Drawing.Point(3, 33);
            this.rtbHelpForServer.Name = "rtbHelpForServer";
            this.rtbHelpForServer.Size = new System.Drawing.Size(619, 394);
            this.rtbHelpForServer.TabIndex = 53;
            this.rtbHelpForServer.Text = "";
            this.rtbHelpForServer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtbHelpForServer_KeyUp);
            // 
            // btnCreateNewInShop
            // 
            this.btnCreateNewInShop.Image = global::WizardModule.Properties.Resources.zprovoznit_serverovou_cast;
            this.btnCreateNewInShop.Location = new System.Drawing.Point(6, 3);
            this.btnCreateNewInShop.Name = "btnCreateNewInShop";
            this.btnCreateNewInShop.Size = new System.Drawing.Size(177, 24);
            this.btnCreateNewInShop.TabIndex = 52;
            this.btnCreateNewInShop.Text = "Vytvorit novou prodejnu";
            this.btnCreateNewInShop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCreateNewInShop.UseVisualStyleBackColor = true;
            this.btnCreateNewInShop.Click += new System.EventHandler(this.btnCreateNewInShop_Click);
            // 
            // BasicInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbHelpForServer);
            this.Controls.Add(this.btnCreateNewInShop);
            this.Name = "BasicInformation";
            this.Size = new System.Drawing.Size(625, 430);
            this.Load += new System.EventHandler(this.BasicInformation_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCreateNewInShop;
        private System.Windows.Forms.RichTextBox rtbHelpForServer;


    }
}
