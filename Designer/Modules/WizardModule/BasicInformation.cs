/*
 * Serves as the first page of the setup wizard: it shows localized rich-text help and a button
 * that opens an ordering web page through the system shell. The hosting DefaultWizard reads the
 * IWizardPage members to identify the page and to move on to ServerComunicationSettings. Nothing
 * on the page is validated or saved. Load fills the help text and locks it read-only, and failures
 * here are logged rather than shown.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;

namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    public partial class BasicInformation : UserControl, IWizardPage
    {
        public BasicInformation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so it can be read without an instance; PageKey returns the same value.
        /// </summary>
        public static string Key
        {
            get { return "BasicInformation"; }
        }

        #region IWizardPage

        public string PageKey
        {
            get { return Key; }
        }

        public string PageCaption
        {
            get { return String.Empty; }
        }

        public string MainNextPageKey
        {
            get { return ServerComunicationSettings.Key; }
        }

        /// <summary>
        /// Only one route leaves this page, so the next page is always the main one.
        /// </summary>
        public string NextPageKey
        {
            get { return MainNextPageKey;}
        }

        private DefaultWizard _wizard;
        public DefaultWizard Wizard
        {
            get { return this._wizard; }
            set { this._wizard = value; }
        }

        /// <summary>
        /// Always true, so the wizard can always leave this page.
        /// </summary>
        public bool ValidAndSave()
        {
            //nemam co valfidovat ani ukladat
            return true;
        }

        public string HelpKeyword
        {
            get { return String.Empty; }
        }

        public void Shown()
        {
            
        }

        public bool CanClose
        {
            get { return true; }
        }

        #endregion

        #region Events

        public void WizardClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Inicializace controlu pri natazeni
        /// </summary>
        private void BasicInformation_Load(object sender, EventArgs e)
        {
            try
            {
                // Docking makes the page fill whatever container the wizard places it in.
                this.Dock = DockStyle.Fill;

                //vypsat informace a napovedu. Rtf text musi byt naformatovan v editoru InShopContent. Nelze jej psat primo do rtf.
                this.rtbHelpForServer.Rtf = InstanceInfo.Infrastructure.LanguageManager.GetString(3621);
                //napovedu nelze editovat, jen kopirovat
                this.btnCreateNewInShop.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3671);
                // Runs after the Rtf assignment. If loading the text throws, for example because
                // an invalid RTF string raises ArgumentException, this line and the button caption
                // are skipped and the error is only logged.
                this.rtbHelpForServer.ReadOnly = true;

            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        private void btnCreateNewInShop_Click(object sender, EventArgs e)
        {
            // Created before the try so the catch can put the target name into the error message.
            Process process = new Process();
            try
            {
                process.StartInfo.FileName = "http://www.store-provider.example/order/Objednavka.aspx";
                // A URL is not an executable, so starting it relies on shell execution to hand it
                // to the registered handler.
                process.Start();
            }
            catch (Exception ex)
            {
                // The user sees a localized error message formatted with the target name, and then
                // the exception is logged.
                StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0),
                                    String.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(2665), process.StartInfo.FileName),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        #endregion

        private void rtbHelpForServer_KeyUp(object sender, KeyEventArgs e)
        {
            //vyber s vice pismy nema jednotny font
            if (rtbHelpForServer.SelectionFont == null)
            {
                // Returning here avoids building a Font from a null prototype.
                return;
            }

            //pokud je kliknuto zkratka naformatuj na tucne
            if (e.Control && e.KeyCode == Keys.B)
            {
                rtbHelpForServer.SelectionFont = new System.Drawing.Font(rtbHelpForServer.SelectionFont, System.Drawing.FontStyle.Bold);
            }

            if (e.Control && e.KeyCode == Keys.I)
            {
                rtbHelpForServer.SelectionFont = new System.Drawing.Font(rtbHelpForServer.SelectionFont, System.Drawing.FontStyle.Italic);
            }

            if (e.Control && e.KeyCode == Keys.U)
            {
                rtbHelpForServer.SelectionFont = new System.Drawing.Font(rtbHelpForServer.SelectionFont, System.Drawing.FontStyle.Underline);
            }
        }
    }
}
