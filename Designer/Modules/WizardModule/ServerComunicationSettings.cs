/*
 * Edits the FTP and server connection settings of the current warehouse as a wizard page, storing
 * them through the shared config manager under a section named "Shop.Connection." plus the
 * warehouse index, with the long-path-names flag kept in the exchange section. When the control
 * loads, it localizes its labels and calls LoadSettings, which fills the edits and only then turns
 * on change tracking. After that, each text edit sets dataChanged and raises DataChangedEvent.
 * SaveSettings writes the values, saves config.xml and asks another module to refresh. It runs
 * from ValidAndSave (after every field passes CheckInput), from Ctrl+S and from the
 * test-connection button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Interfaces;
using Quaretix.InShop.Designer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.Modules.Settings;
using System.IO;
namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    [TabID(900100)]
    public partial class ServerComunicationSettings : UserControl, IWizardPage
    {
        #region declar

        /// <summary>
        /// Value names inside the per-warehouse connection section; EXCHANGE_SECTION and
        /// ALLOWLONGPATHNAMES below address a separate section shared by all warehouses.
        /// </summary>
        private const string FTP_SERVER_ADDRESS = "FtpAddress";
        private const string FTP_SERVER_UID = "FtpUser";
        private const string FTP_SERVER_PWD = "FtpPassword";
        private const string WWW_ADDRESS = "WWWAddress";
        private const string FTP_ENABLED = "FtpIsEnabled";
        private const string SERVER_UID = "ServerUser";
        private const string SERVER_PWD = "ServerPassword";
        private const string PASSIVEMODE = "PassiveMode";
        private const string EXCHANGE_SECTION = "Shop.Exchange.Config";


        private const string ALLOWLONGPATHNAMES = "AllowLongPathNames";

        /// <summary>
        /// Set by TextBoxTextChanged only once enableEvents is on; cleared again by both
        /// SaveSettings and LoadSettings.
        /// </summary>
        private bool dataChanged = false;

        
        /// <summary>
        /// No edit on this page shows these two flags: LoadSettings reads them and SaveSettings
        /// writes them back, so stored values round-trip unchanged. If the connection section is
        /// missing, both keep their current values, which are true on a fresh instance.
        /// </summary>
        private bool PassiveMode = true;
        private bool LongNamesEnabled = true;
        /// <summary>
        /// Stays false while LoadSettings fills the edits, so values coming from the config are not
        /// reported as user changes.
        /// </summary>
        private bool enableEvents = false;

        
        /// <summary>
        /// Raised from TextBoxTextChanged with the edited control as sender.
        /// </summary>
        public delegate void DataChangedEventHandler(object sender);
        public event DataChangedEventHandler DataChangedEvent;
        /// <summary>
        /// Raised after a Ctrl+S save, with the control that received the key as sender.
        /// </summary>
        public delegate void SaveTextEventHandler(object sender);
        public event SaveTextEventHandler SaveTextEvent;

        #endregion

        #region konstruktor
        /// <summary>
        /// Labels are localized here and again in the Load handler, which also sets the description
        /// label.
        /// </summary>
        public ServerComunicationSettings()
        {
            InitializeComponent();

            DoubleBuffered = true;

            leFTPAddress.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1170);
            leFTPUID.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1171);
            leFTPPWD.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1172);
            leWWWAddress.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1173);
            btnTestConnection.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1191);
            leServerUID.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1192);
            leServerPWD.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1193);
        }
        #endregion konstruktor

        #region public
        public string Description
        {
            get { return InstanceInfo.Infrastructure.LanguageManager.GetString(1165); }
        }
        public bool DataChanged
        {
            get { return dataChanged; }
        }

        /// <summary>
        /// Builds the section name from the warehouse index, e.g. index 2 gives
        /// "Shop.Connection.2". Addresses and user names are trimmed, while passwords are stored
        /// exactly as typed, including any surrounding spaces. The method has no try block, so
        /// failures while writing or saving reach the caller; ValidAndSave handles
        /// UnauthorizedAccessException from here.
        /// </summary>
        public bool SaveSettings()
        {
            string FTPSection = "Shop.Connection." + InstanceInfo.Infrastructure.WarehouseIndex.ToString();
            InstanceInfo.Infrastructure.ConfigManager.WriteValue(FTPSection, FTP_SERVER_ADDRESS, leFTPAddress.Text.Trim(), true);
            InstanceInfo.Infrastructure.ConfigManager.WriteValue(FTPSection, FTP_SERVER_UID, leFTPUID.Text.Trim(), true);
            InstanceInfo.Infrastructure.ConfigManager.WriteValue(FTPSection, FTP_SERVER_PWD, leFTPPWD.Text, true);
            InstanceInfo.Infrastructure.ConfigManager.WriteValue(FTPSection, WWW_ADDRESS, leWWWAddress.Text.Trim(), true);
            // The enabled flag is always written as "true", whatever the edits contain.
            InstanceInfo.Infrastructure.ConfigManager.WriteValue(FTPSection, FTP_ENABLED, "true");
            InstanceInfo.Infrastructure.ConfigManager.WriteValue(FTPSection, SERVER_UID, leServerUID.Text.Trim(), true);
            InstanceInfo.Infrastructure.ConfigManager.WriteValue(FTPSection, SERVER_PWD, leServerPWD.Text, true);
            // bool.ToString gives "True" or "False", which Convert.ToBoolean in LoadSettings
            // parses back without regard to case.
            InstanceInfo.Infrastructure.ConfigManager.WriteValue(FTPSection, PASSIVEMODE, PassiveMode.ToString(), true);
            InstanceInfo.Infrastructure.ConfigManager.WriteValue(EXCHANGE_SECTION, ALLOWLONGPATHNAMES, LongNamesEnabled.ToString(), true);

            InstanceInfo.Infrastructure.ConfigManager.SaveConfig(Path.Combine(InstanceInfo.Infrastructure.DesignerPaths.ApplicationRoot, "Config", "config.xml"));

            // Asks the module with this GUID to run its "RefreshData" method after the file is
            // written.
            InstanceInfo.Infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(new Guid("7EFB0106-BCE1-4b41-B918-4DE4D9D6FAA0"), "RefreshData");

            // Every path that reaches this point returns true; a failure shows up only as an
            // exception.
            dataChanged = false;

            return true;
        }
        public bool LoadSettings()
        {
            // Uses the same section name as SaveSettings, so the warehouse index must not change
            // between a load and a save.
            string FTPSection = "Shop.Connection." + InstanceInfo.Infrastructure.WarehouseIndex.ToString();

            if (InstanceInfo.Infrastructure.ConfigManager.SectionExists(FTPSection))
            {
                leFTPAddress.Text = InstanceInfo.Infrastructure.ConfigManager.ReadValue(FTPSection, FTP_SERVER_ADDRESS);
                leFTPUID.Text = InstanceInfo.Infrastructure.ConfigManager.ReadValue(FTPSection, FTP_SERVER_UID);
                leFTPPWD.Text = InstanceInfo.Infrastructure.ConfigManager.ReadValue(FTPSection, FTP_SERVER_PWD);
                leWWWAddress.Text = InstanceInfo.Infrastructure.ConfigManager.ReadValue(FTPSection, WWW_ADDRESS);
                leServerUID.Text = InstanceInfo.Infrastructure.ConfigManager.ReadValue(FTPSection, SERVER_UID);
                leServerPWD.Text = InstanceInfo.Infrastructure.ConfigManager.ReadValue(FTPSection, SERVER_PWD);
                // Each flag is read twice. An empty value falls back to a default: true for
                // passive mode, but false for long names, unlike that field's initial value. A
                // value such as "False" becomes false, while text that is not a boolean makes
                // Convert.ToBoolean throw.
                PassiveMode = string.IsNullOrEmpty(InstanceInfo.Infrastructure.ConfigManager.ReadValue(FTPSection, PASSIVEMODE)) ? true : Convert.ToBoolean(InstanceInfo.Infrastructure.ConfigManager.ReadValue(FTPSection, PASSIVEMODE));
                LongNamesEnabled = string.IsNullOrEmpty(InstanceInfo.Infrastructure.ConfigManager.ReadValue(EXCHANGE_SECTION, ALLOWLONGPATHNAMES)) ? false : Convert.ToBoolean(InstanceInfo.Infrastructure.ConfigManager.ReadValue(EXCHANGE_SECTION, ALLOWLONGPATHNAMES));
            }
            else
            {
                // A missing section clears all six edits; the two flags keep whatever values they
                // already had.
                leFTPAddress.Text = leFTPPWD.Text = leFTPUID.Text = leWWWAddress.Text = leServerUID.Text = leServerPWD.Text = string.Empty;
            }
            
            // From here on, text changes count as user edits.
            enableEvents = true;

            // On a second load, enableEvents is already true, so the assignments above set
            // dataChanged; resetting it here keeps freshly loaded data from counting as a change.
            dataChanged = false;

            return true;
        }
        #endregion

        #region private

        /// <summary>
        /// Only null or empty text fails, so text made only of spaces passes. On failure, the
        /// field's label text is formatted into the error message and focus moves to that field.
        /// </summary>
        private bool CheckInput(AVLabeledEdit edit)
        {

            if (string.IsNullOrEmpty(edit.Text))
            {
                StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0), string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(2626), edit.LabelText), MessageBoxButtons.OK, MessageBoxIcon.Error);
                edit.Focus();
                return false;
            }
            else
                return true;

        }

        private void ServerComunicationSettings_Paint(object sender, PaintEventArgs e)
        {

        }

        private void TextBoxesLeave(object sender, EventArgs e)
        {
            TextBox sen = (TextBox)sender;
            sen.Text = sen.Text.Trim();

            int idx = sen.Text.IndexOf("://");
            if (idx > 0)
                sen.Text = sen.Text.Substring(idx + 3);

        }

        /// <summary>
        /// The background colour is updated even while enableEvents is off: LightSalmon, the
        /// designer's initial colour, marks an empty edit and white a filled one.
        /// </summary>
        private void TextBoxTextChanged(object sender, EventArgs e)
        {
            try
            {
                AVLabeledEdit textBox;
                if (enableEvents)
                {
                    dataChanged = true;
                    if (DataChangedEvent != null)
                        DataChangedEvent(sender);
                }
                if (sender is AVLabeledEdit)
                {
                    textBox = sender as AVLabeledEdit;


                    if (string.IsNullOrEmpty(textBox.Text))
                        textBox.BackColor = Color.LightSalmon;
                    else
                        textBox.BackColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged, so typing never shows a dialog.
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// Saves first so that the checking module reads the values now in the edits. Only a boxed
        /// true counts as success; null or any non-bool result shows the error message instead of
        /// running the connection test.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSettings();

                object returnObject = InstanceInfo.Infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(new Guid("{7A95AC5A-FF04-47c9-87EE-EC47F435BBCF}"), "CheckCommunicationSettings");
                bool settingsOK = false;
                if (returnObject is bool)
                    settingsOK = (bool)returnObject;
                if (settingsOK)
                {
                    InstanceInfo.Infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(new Guid("{7A95AC5A-FF04-47c9-87EE-EC47F435BBCF}"), "TestConnectionToServer");
                }
                else
                    StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0), InstanceInfo.Infrastructure.LanguageManager.GetString(3692), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// Opens the address through the shell; if starting it fails, the address is formatted into
        /// the error message shown to the user.
        /// </summary>
        private void btnCreateNewInShop_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            try
            {
                process.StartInfo.FileName = "http://www.shop-order.example/Objednavka.aspx"; 
                process.Start();

            }
            catch (Exception ex)
            {
                StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0), string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(2665), process.StartInfo.FileName), MessageBoxButtons.OK, MessageBoxIcon.Error);

                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        #endregion



        /// <summary>
        /// Ctrl+S saves straight away without running CheckInput, so empty fields can be saved this
        /// way.
        /// </summary>
        private void SeCoSettings_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control)
                    if (e.KeyCode == Keys.S)
                    {
                        SaveSettings();
                        if (SaveTextEvent != null)
                            SaveTextEvent(sender);
                    }
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }

        }

        /// <summary>
        /// Fills the page to its parent and reloads the settings each time Load fires, discarding
        /// unsaved edits.
        /// </summary>
        private void ServerComunicationSettings_Load(object sender, EventArgs e)
        {
            Dock = DockStyle.Fill;
            lblServerComunicationSettings.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(3627);
            leFTPAddress.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1170);
            leFTPUID.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1171);
            leFTPPWD.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1172);
            leWWWAddress.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1173);
            btnTestConnection.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1191);
            leServerUID.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1192);
            leServerPWD.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1193);

            LoadSettings();
        }

        #region IWizardPage Members

        /// <summary>
        /// PageKey, MainNextPageKey and NextPageKey all resolve to the static Key, so this page
        /// names itself as the next page.
        /// </summary>
        public string PageKey
        {
            get { return Key; }
        }

        public string MainNextPageKey
        {
            get { return Key; }
        }

        public string NextPageKey
        {
            get { return MainNextPageKey; }
        }

        public string PageCaption
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Only stored here for the wizard; no other code in this class reads it.
        /// </summary>
        DefaultWizard _wizard;
        public DefaultWizard Wizard
        {
            get
            {
                return _wizard;
            }
            set
            {
                _wizard = value;
            }
        }

        /// <summary>
        /// CheckInput calls are short-circuited in the order FTP address, FTP user, FTP password,
        /// web address, server password, server user, so only the first empty field is reported and
        /// focused. If SaveSettings returned false, the user would be asked whether to continue,
        /// and Yes would count as success.
        /// </summary>
        public bool ValidAndSave()
        {

            try
            {
                if (CheckInput(leFTPAddress) && CheckInput(leFTPUID) && CheckInput(leFTPPWD) && CheckInput(leWWWAddress) && CheckInput(leServerPWD) && CheckInput(leServerUID))
                {
                    if (SaveSettings())
                        return true;

                    DialogResult dlr = StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0), InstanceInfo.Infrastructure.LanguageManager.GetString(3629), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    return dlr == System.Windows.Forms.DialogResult.Yes;
                }
                else
                    return false;
            }
            catch (UnauthorizedAccessException ex)
            {
                // An administrator only sees the message. Any other user is offered an elevated
                // restart, and this thread exits if the restart starts. Every catch path falls
                // through to return false.
                if (OSSecurity.IsAdmin())
                {
                    
                    StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0),
                                            InstanceInfo.Infrastructure.LanguageManager.GetString(66) + "<BR><BR><BR>" + ex.Message,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Exclamation);
                }
                else
                {
                    DialogResult dlr =
                        StandardHTMLDialog.Show(
                            InstanceInfo.Infrastructure.LanguageManager.GetString(0),
                            InstanceInfo.Infrastructure.LanguageManager.GetString(3523) + "\n\n" +
                            ex.Source + "\n" + ex.Message,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (dlr == System.Windows.Forms.DialogResult.Yes) //yes
                    {
                        if (OSSecurity.RestartElevated())
                        {
                            Application.ExitThread();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged without a dialog, and the page reports itself as not
                // valid.
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }

            return false;
        }

        /// <summary>
        /// Static, so the wizard can refer to this page by its key without an instance.
        /// </summary>
        public static string Key
        {
            get
            {
                return "ServerComunicationSettings";
            }
        }

        public string HelpKeyword
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Nothing happens when the page is shown, and CanClose never blocks closing the wizard.
        /// </summary>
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
