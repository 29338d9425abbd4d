namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    partial class ServerComunicationSettings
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
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.leServerPWD = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.leServerUID = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.leWWWAddress = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.leFTPPWD = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.leFTPUID = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.leFTPAddress = new Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit();
            this.lblServerComunicationSettings = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Image = global::WizardModule.Properties.Resources.stranky_produktu;
            this.btnTestConnection.Location = new System.Drawing.Point(245, 265);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnTestConnection.Size = new System.Drawing.Size(177, 24);
            this.btnTestConnection.TabIndex = 7;
            this.btnTestConnection.Text = "Overit spojeni se serverem";
            this.btnTestConnection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            this.btnTestConnection.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SeCoSettings_KeyDown);
            // 
            // leServerPWD
            // 
            this.leServerPWD.AcceptsReturn = true;
            this.leServerPWD.AcceptsTab = true;
            this.leServerPWD.BackColor = System.Drawing.Color.LightSalmon;
            this.leServerPWD.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.leServerPWD.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.leServerPWD.LabelSpacing = 8;
            this.leServerPWD.LabelText = "Heslo";
            this.leServerPWD.Location = new System.Drawing.Point(245, 222);
            this.leServerPWD.Name = "leServerPWD";
            this.leServerPWD.PasswordChar = '●';
            this.leServerPWD.Size = new System.Drawing.Size(141, 20);
            this.leServerPWD.TabIndex = 6;
            this.leServerPWD.TextChanged += new System.EventHandler(this.TextBoxTextChanged);
            this.leServerPWD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SeCoSettings_KeyDown);
            this.leServerPWD.Leave += new System.EventHandler(this.TextBoxesLeave);
            // 
            // leServerUID
            // 
            this.leServerUID.AcceptsReturn = true;
            this.leServerUID.AcceptsTab = true;
            this.leServerUID.BackColor = System.Drawing.Color.LightSalmon;
            this.leServerUID.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.leServerUID.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.leServerUID.LabelSpacing = 8;
            this.leServerUID.LabelText = "Prihlasovaci jmeno k serveru";
            this.leServerUID.Location = new System.Drawing.Point(245, 198);
            this.leServerUID.Name = "leServerUID";
            this.leServerUID.Size = new System.Drawing.Size(141, 20);
            this.leServerUID.TabIndex = 5;
            this.leServerUID.TextChanged += new System.EventHandler(this.TextBoxTextChanged);
            this.leServerUID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SeCoSettings_KeyDown);
            this.leServerUID.Leave += new System.EventHandler(this.TextBoxesLeave);
            // 
            // leWWWAddress
            // 
            this.leWWWAddress.AcceptsReturn = true;
            this.leWWWAddress.AcceptsTab = true;
            this.leWWWAddress.BackColor = System.Drawing.Color.LightSalmon;
            this.leWWWAddress.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.leWWWAddress.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.leWWWAddress.LabelSpacing = 8;
            this.leWWWAddress.LabelText = "WWW adresa   http://";
            this.leWWWAddress.Location = new System.Drawing.Point(245, 156);
            this.leWWWAddress.Name = "leWWWAddress";
            this.leWWWAddress.Size = new System.Drawing.Size(252, 20);
            this.leWWWAddress.TabIndex = 4;
            this.leWWWAddress.TextChanged += new System.EventHandler(this.TextBoxTextChanged);
            this.leWWWAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SeCoSettings_KeyDown);
            this.leWWWAddress.Leave += new System.EventHandler(this.TextBoxesLeave);
            // 
            // leFTPPWD
            // 
            this.leFTPPWD.AcceptsReturn = true;
            this.leFTPPWD.AcceptsTab = true;
            this.leFTPPWD.BackColor = System.Drawing.Color.LightSalmon;
            this.leFTPPWD.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.leFTPPWD.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.leFTPPWD.LabelSpacing = 8;
            this.leFTPPWD.LabelText = "Heslo";
            this.leFTPPWD.Location = new System.Drawing.Point(245, 129);
            this.leFTPPWD.Name = "leFTPPWD";
            this.leFTPPWD.PasswordChar = '●';
            this.leFTPPWD.Size = new System.Drawing.Size(141, 20);
            this.leFTPPWD.TabIndex = 3;
            this.leFTPPWD.TextChanged += new System.EventHandler(this.TextBoxTextChanged);
            this.leFTPPWD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SeCoSettings_KeyDown);
            // 
            // leFTPUID
            // 
            this.leFTPUID.AcceptsReturn = true;
            this.leFTPUID.AcceptsTab = true;
            this.leFTPUID.BackColor = System.Drawing.Color.LightSalmon;
            this.leFTPUID.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.leFTPUID.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.leFTPUID.LabelSpacing = 8;
            this.leFTPUID.LabelText = "Prihlasovaci jmeno";
            this.leFTPUID.Location = new System.Drawing.Point(245, 105);
            this.leFTPUID.Name = "leFTPUID";
            this.leFTPUID.Size = new System.Drawing.Size(141, 20);
            this.leFTPUID.TabIndex = 2;
            this.leFTPUID.TextChanged += new System.EventHandler(this.TextBoxTextChanged);
            this.leFTPUID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SeCoSettings_KeyDown);
            this.leFTPUID.Leave += new System.EventHandler(this.TextBoxesLeave);
            // 
            // leFTPAddress
            // 
            this.leFTPAddress.AcceptsReturn = true;
            this.leFTPAddress.AcceptsTab = true;
            this.leFTPAddress.BackColor = System.Drawing.Color.LightSalmon;
            this.leFTPAddress.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.leFTPAddress.LabelPosition = Quaretix.InShop.Designer.GUI.Components.LabelPosition.Left;
            this.leFTPAddress.LabelSpacing = 8;
            this.leFTPAddress.LabelText = "Adresa FTP serveru   ftp://";
            this.leFTPAddress.Location = new System.Drawing.Point(245, 81);
            this.leFTPAddress.Name = "leFTPAddress";
            this.leFTPAddress.Size = new System.Drawing.Size(252, 20);
            this.leFTPAddress.TabIndex = 1;
            this.leFTPAddress.TextChanged += new System.EventHandler(this.TextBoxTextChanged);
            this.leFTPAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SeCoSettings_KeyDown);
            this.leFTPAddress.Leave += new System.EventHandler(this.TextBoxesLeave);
            // 
            // lblServerComunicationSettings
            // 
            this.lblServerComunicationSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServerComunicationSettings.Location = new System.Drawing.Point(3, 2);
            this.lblServerComunicationSettings.Name = "lblServerComunicationSettings";
            this.lblServerComunicationSettings.Size = new System.Drawing.Size(586, 52);
            this.lblServerComunicationSettings.TabIndex = 50;
            this.lblServerComunicationSettings.Text = "Popis pruvodce";
            // 
            // ServerComunicationSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblServerComunicationSettings);
            this.Controls.Add(this.leServerPWD);
            this.Controls.Add(this.leServerUID);
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.leWWWAddress);
            this.Controls.Add(this.leFTPPWD);
            this.Controls.Add(this.leFTPUID);
            this.Controls.Add(this.leFTPAddress);
            this.Name = "ServerComunicationSettings";
            this.Size = new System.Drawing.Size(592, 320);
            this.Load += new System.EventHandler(this.ServerComunicationSettings_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SeCoSettings_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit leFTPAddress;
        private Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit leFTPUID;
        private Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit leFTPPWD;
        private Quaretix.InShop.Designer.GUI.Components.AVLabeledEdit leWWWAddress;
        private System.Windows.Forms.Button btnTestConnection;
        private GUI.Components.AVLabeledEdit leServerPWD;
        private GUI.Components.AVLabeledEdit leServerUID;
        private System.Windows.Forms.Label lblServerComunicationSettings;
    }
}
