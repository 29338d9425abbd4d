/*
 * Shows a single question as a first-run wizard page and turns the answer into the key of the next
 * page. The hosting wizard reads NextPageKey, which follows the two radio buttons. The preselected
 * "no server" answer leads to BasicInformation, and the other answer leads to
 * ServerComunicationSettings. The texts come from the language manager on Load, so the labels stay
 * empty until the control is first shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.Designer.GUI.Components;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    /// <summary>
    /// First-run wizard page that asks whether the shop's server part already runs: without one
    /// the wizard goes on to BasicInformation (how to get it), with one straight to the server
    /// communication settings.
    /// </summary>
    public class QuestionForServer : UserControl, IWizardPage
    {
        private AVGradientPanel avGradientPanel1;
        private Label lblQuestion;
        private RadioButton rbNoServer;
        private RadioButton rbHaveServer;
        /// <summary>
        /// Set by the hosting wizard through the Wizard property.
        /// </summary>
        private DefaultWizard _wizard;

        public QuestionForServer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.avGradientPanel1 = new AVGradientPanel();
            this.lblQuestion = new Label();
            this.rbNoServer = new RadioButton();
            this.rbHaveServer = new RadioButton();
            this.SuspendLayout();
            // 
            // avGradientPanel1
            // 
            this.avGradientPanel1.BackColor = Color.Transparent;
            this.avGradientPanel1.ColorGradientEnd = Color.Transparent;
            this.avGradientPanel1.ColorGradientStart = SystemColors.ControlLight;
            this.avGradientPanel1.DoubleBufferedEnabled = true;
            this.avGradientPanel1.DrawBottomLine = false;
            this.avGradientPanel1.DrawGradient = true;
            this.avGradientPanel1.DrawLeftLine = false;
            this.avGradientPanel1.DrawRightLine = false;
            this.avGradientPanel1.DrawTopLine = false;
            this.avGradientPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.avGradientPanel1.Location = new Point(14, 15);
            this.avGradientPanel1.Name = "avGradientPanel1";
            this.avGradientPanel1.Size = new Size(552, 18);
            this.avGradientPanel1.TabIndex = 0;
            this.avGradientPanel1.VerticalStringAlignment = StringAlignment.Center;
            // 
            // lblQuestion
            // 
            this.lblQuestion.BackColor = Color.Transparent;
            this.lblQuestion.Location = new Point(11, 50);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new Size(555, 45);
            this.lblQuestion.TabIndex = 1;
            // 
            // rbNoServer
            // 
            this.rbNoServer.Checked = true;
            this.rbNoServer.Location = new Point(24, 105);
            this.rbNoServer.Name = "rbNoServer";
            this.rbNoServer.Size = new Size(540, 24);
            this.rbNoServer.TabIndex = 2;
            this.rbNoServer.TabStop = true;
            // 
            // rbHaveServer
            // 
            this.rbHaveServer.Location = new Point(24, 135);
            this.rbHaveServer.Name = "rbHaveServer";
            this.rbHaveServer.Size = new Size(540, 24);
            this.rbHaveServer.TabIndex = 3;
            // 
            // QuestionForServer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.avGradientPanel1);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.rbNoServer);
            this.Controls.Add(this.rbHaveServer);
            this.Name = "QuestionForServer";
            this.Size = new Size(592, 320);
            this.Load += new EventHandler(this.QuestionForServer_Load);
            this.ResumeLayout(false);
        }

        private void QuestionForServer_Load(object sender, EventArgs e)
        {
            // This runs on Load rather than in the constructor, so InstanceInfo.Infrastructure
            // must be set by then. Text 4200 serves both as the header and as PageCaption.
            avGradientPanel1.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(4200);
            lblQuestion.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(4201);
            rbNoServer.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(4202);
            rbHaveServer.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(4203);
        }

        #region IWizardPage Members

        /// <summary>
        /// Static, so other pages can name this page without an instance, just as this page uses
        /// BasicInformation.Key and ServerComunicationSettings.Key.
        /// </summary>
        public static string Key
        {
            get { return "QuestionForServer"; }
        }

        public string PageKey
        {
            get { return Key; }
        }

        public string PageCaption
        {
            get { return InstanceInfo.Infrastructure.LanguageManager.GetString(4200); }
        }

        public string MainNextPageKey
        {
            get { return BasicInformation.Key; }
        }

        /// <summary>
        /// With a running server part the page about getting one is skipped.
        /// </summary>
        public string NextPageKey
        {
            get { return rbHaveServer.Checked ? ServerComunicationSettings.Key : MainNextPageKey; }
        }

        public DefaultWizard Wizard
        {
            get { return _wizard; }
            set { _wizard = value; }
        }

        public bool ValidAndSave()
        {
            // The page has nothing to store. Its answer is read through NextPageKey, so validation
            // always passes.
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

        public void WizardClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion
    }
}
