/*
 * Shows the first page of a wizard: a welcome heading, a short text, an image and a checkbox whose
 * state is stored per computer and user in SQL-backed configuration. On Load the stored boolean,
 * if present, is copied into the checkbox while events are switched off, and then the localized
 * checkbox text is set. Each later toggle by the user writes the value and applies it at once. The
 * IWizardPage members are fixed: the page always validates, can always close and always leads on
 * to the BasicSettings page.
 */
using System;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Codebooks;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    public class WizardPageStart : UserControl, IWizardPage
    {
        /// <summary>
        /// These two constants must match the ones in ModuleControl, or the checkbox and the
        /// start-up check would use different keys.
        /// </summary>
        private const string CONFIG_SECTION_NAME = "Modules.WizardModule.FirstRunWizard";
        private const string SHOW_WIZARD_COMPUTER_USER_KEY = "DontShowFirstRunWizardAgain.{0}.{1}";

        private System.Windows.Forms.CheckBox cbDontShowAgain;
        private System.Windows.Forms.Label label2;
        private Quaretix.InShop.Designer.GUI.Components.AVGradientPanel avGradientPanel3;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// True except while Load runs; it is how the CheckedChanged handler tells user clicks from
        /// the value set by Load.
        /// </summary>
        private bool enableEvents = true;

        public WizardPageStart()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cbDontShowAgain = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.avGradientPanel3 = new Quaretix.InShop.Designer.GUI.Components.AVGradientPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDontShowAgain
            // 
            this.cbDontShowAgain.AutoSize = true;
            this.cbDontShowAgain.BackColor = System.Drawing.Color.Transparent;
            this.cbDontShowAgain.Location = new System.Drawing.Point(14, 291);
            this.cbDontShowAgain.Name = "cbDontShowAgain";
            this.cbDontShowAgain.Size = new System.Drawing.Size(131, 17);
            this.cbDontShowAgain.TabIndex = 57;
            this.cbDontShowAgain.Text = "Priste jiz nezobrazovat";
            this.cbDontShowAgain.UseVisualStyleBackColor = false;
            this.cbDontShowAgain.CheckedChanged += new System.EventHandler(this.cbDontShowAgain_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(11, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(492, 39);
            this.label2.TabIndex = 59;
            this.label2.Text = "S pomocí tohoto průvodce lze nastavit všechny důležité parametry obchodu nutné pro první spuštění. \r\nPokud nechcete nyní průvodce vyplňovat, můžete se k jeho vyplnění kdykoliv později vrátit.\r\n\r\n";
            // 
            // avGradientPanel3
            // 
            this.avGradientPanel3.BackColor = System.Drawing.Color.Transparent;
            this.avGradientPanel3.ColorGradientEnd = System.Drawing.Color.Transparent;
            this.avGradientPanel3.ColorGradientStart = System.Drawing.SystemColors.ControlLight;
            this.avGradientPanel3.DoubleBufferedEnabled = true;
            this.avGradientPanel3.DrawBottomLine = false;
            this.avGradientPanel3.DrawGradient = true;
            this.avGradientPanel3.DrawLeftLine = false;
            this.avGradientPanel3.DrawRightLine = false;
            this.avGradientPanel3.DrawTopLine = false;
            this.avGradientPanel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.avGradientPanel3.FrameBottomColor = System.Drawing.Color.Gray;
            this.avGradientPanel3.FrameLeftColor = System.Drawing.Color.Gray;
            this.avGradientPanel3.FrameRightColor = System.Drawing.Color.Gray;
            this.avGradientPanel3.FrameTopColor = System.Drawing.Color.Gray;
            this.avGradientPanel3.GradientAngle = 0F;
            this.avGradientPanel3.HorizontalStringAlignment = System.Drawing.StringAlignment.Near;
            this.avGradientPanel3.Image = null;
            this.avGradientPanel3.ImageXPos = 1;
            this.avGradientPanel3.ImageYPos = 0;
            this.avGradientPanel3.Location = new System.Drawing.Point(14, 61);
            this.avGradientPanel3.Name = "avGradientPanel3";
            this.avGradientPanel3.Size = new System.Drawing.Size(552, 18);
            this.avGradientPanel3.TabIndex = 63;
            this.avGradientPanel3.Text = "Vítá vás průvodce prvním spuštěním";
            this.avGradientPanel3.VerticalStringAlignment = System.Drawing.StringAlignment.Center;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::WizardModule.Properties.Resources.ManagerIconBackground;
            this.pictureBox1.Location = new System.Drawing.Point(453, 145);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(136, 146);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 64;
            this.pictureBox1.TabStop = false;
            // 
            // WizardPageStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.avGradientPanel3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbDontShowAgain);
            this.Controls.Add(this.pictureBox1);
            this.Name = "WizardPageStart";
            this.Size = new System.Drawing.Size(592, 320);
            this.Load += new System.EventHandler(this.WizardPageStart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region IWizardPage Members

        /// <summary>
        /// Static, so the page key can be read without an instance; PageKey returns the same
        /// string.
        /// </summary>
        public static string Key
        {
            get { return "WizardPageStart"; }
        }

        public string PageKey
        {
            get { return Key; }
        }        

        public string PageCaption
        {
            get { return InstanceInfo.Infrastructure.LanguageManager.GetString(ProLightTranslationMap.ModuleLaunchFirstRunWizardTitle); }
        }

        public string MainNextPageKey
        {
            get { return BasicSettings.Key; }
        }

        public string NextPageKey
        {
            // Always equals MainNextPageKey, so this page never branches.
            get { return MainNextPageKey; }
        }

        private DefaultWizard _wizard;
        public DefaultWizard Wizard
        {
            get { return _wizard; }
            set 
            {
                _wizard = value;
            }
        }

        /// <summary>
        /// Nothing to validate; the checkbox value is saved when it changes, not here.
        /// </summary>
        public bool ValidAndSave()
        {
            return true;           
        }

        public string HelpKeyword
        {
            get { return string.Empty; }
        }

        public void Shown()
        {
            
        }

        public bool CanClose
        {
            get { return true; }
        }


        public void WizardClosing(Object sender, FormClosingEventArgs e)
        { }

        #endregion

        private void WizardPageStart_Load(object sender, EventArgs e)
        {
            // Turned off while the control loads, so setting Checked from the saved value does not
            // write that value straight back.
            enableEvents = false;           
            

            if (InstanceInfo.Infrastructure != null && InstanceInfo.Infrastructure.SQLConfig != null)
            {
                // The section constant has no placeholder, so Format returns it unchanged and the
                // type name is not used.
                string applicationSection = string.Format(CONFIG_SECTION_NAME, GetType().Name);
                // Computer and user names fill the two placeholders, e.g. computer WS01 and user
                // clerk give DontShowFirstRunWizardAgain.WS01.clerk, so each user on each computer
                // has its own setting.
                string valueName = string.Format(SHOW_WIZARD_COMPUTER_USER_KEY, Environment.MachineName, Environment.UserName);

                // With no stored value the box stays unchecked; ShowFirstRunWizard stores false on
                // first run anyway.
                if (InstanceInfo.Infrastructure.SQLConfig.ValueExists(applicationSection, valueName))
                {
                    cbDontShowAgain.Checked = InstanceInfo.Infrastructure.SQLConfig.ReadBoolean(applicationSection, valueName);
                }
            }  

            cbDontShowAgain.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(ProLightTranslationMap.ModuleLaunchFirstRunWizardDontShow);
            enableEvents = true;

        }

        /// <summary>
        /// Stores the choice at once under this computer and user, so closing the wizard early
        /// still keeps it.
        /// </summary>
        private void cbDontShowAgain_CheckedChanged(object sender, EventArgs e)
        {
            // Load also changes Checked, and this flag is false then, so only user clicks are
            // written.
            if (enableEvents)
            {
                if (InstanceInfo.Infrastructure != null && InstanceInfo.Infrastructure.SQLConfig != null)
                {
                    // Built the same way as in Load, and CONFIG_SECTION_NAME equals the section
                    // Load reads, so the value written here is the one read on the next load.
                    string valueName = string.Format(SHOW_WIZARD_COMPUTER_USER_KEY, Environment.MachineName, Environment.UserName);
                    InstanceInfo.Infrastructure.SQLConfig.WriteValue(CONFIG_SECTION_NAME, valueName, cbDontShowAgain.Checked);
                    InstanceInfo.Infrastructure.SQLConfig.ApplyChanges();
                }                
            }
        }
    }
}
