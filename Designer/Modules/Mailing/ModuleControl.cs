/*
 * Serves as the client area of the newsletter agenda: a sending tab with the last mailing's state,
 * a settings tab, a texts tab and a subscribers tab, plus a shared info panel above them. The
 * constructor first builds the designer controls, then UpdateGUI sets the captions and creates the
 * child controls, then LoadSettings restores the info panel's visibility and fills the tabs and
 * the last-mailing labels from the database. Sending, test sending and completing each create an
 * ExchangeForm, attach ExchangeCompleted, set the running flag through ExchangeInit and start the
 * action. ExchangeCompleted clears the flag, disposes the form, shows the result, clears the cache
 * and reloads through LoadSettings. MailingModule reads the same flag through ExchangeRunning and
 * refuses to dispose the agenda while it is set.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using System.Data;
using System.Data.SqlClient;
using System.IO;

using Quaretix.InShop.DataExchange;
using Quaretix.InShop.Designer.Languages;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.Designer.Codebooks;

namespace Quaretix.InShop.Designer.Modules.Mailing
{
    /// <summary>
    /// MailingModule.CreatingInstance creates one instance and keeps it in InstanceInfo.Instance.
    /// The constructor reads InstanceInfo.Infrastructure and InstanceInfo.ModuleInstance, so
    /// InitInfrastructure must have run before the instance is created.
    /// </summary>
    public class ModuleControl : UserControl
    {
        #region Variables
        /// <summary>
        /// ExchangeInit sets this flag. ExchangeCompleted clears it, and so do the
        /// ERemoteExchangeRunning handlers in the start methods. While it is true, CheckExchange
        /// throws, bSend only shows a notice, and MailingModule.CanDispose returns false.
        /// </summary>
        private bool _ExchangeRunning = false;

        /// <summary>
        /// The property names that LoadSettings passes to FormPlacementManager.LoadProperties.
        /// SaveSettings passes no such list.
        /// </summary>
        string[] PropertiesForSave;  
        #endregion
        #region Controls
        private TabControl tMailing;
        private TabPage tMailingControl;
        private TabPage tMailingConfig;
        private Panel pLastMailingState;
        private AVGradientPanel gpLastMailingState;
        private Panel pNewMailSending;
        private AVGradientPanel gpNewMailSending;
        private TableLayoutPanel tlpLastMailingState;
        private Label lState;
        private Label lDate;
        private Label lSendedCount;
        private Label lNotSendedCount;
        private Label lDate_Value;
        private Label lState_Value;
        private Label lSendedCount_Value;
        private Label lNotSendedCount_Value;
        private RichTextBox rtbMessage_Value;
        private Label lMessage;
        private Button bCompleteMailing;
        private CheckBox cbWithPreview;
        private Button bSend;

        /// <summary>
        /// Holds the window of the exchange that is running. Each start method assigns a new form
        /// here, and DisposeExchangeForm disposes it and sets the field back to null.
        /// </summary>
        private Exchange.ExchangeForm exchangeForm = null;
        /// <summary>
        /// Created in UpdateGUI and given its data in LoadSettings, which also reloads it after
        /// every exchange.
        /// </summary>
        private emailNews emailNews = null;
        /// <summary>
        /// The editor on the texts tab. It is created anew on each UpdateGUI call.
        /// </summary>
        private LayoutModule.TextGroupControl txControl = null;
        /// <summary>
        /// The editor on the settings tab. tMailing_Selected asks it to fill the info panel when
        /// that tab is selected.
        /// </summary>
        private LayoutModule.TagProperties.TagGroupControl groupControl = null;
        #endregion
        #region Properties
        /// <summary>
        /// Vrací zda je spuštěna výměna
        /// </summary>
        public bool ExchangeRunning
        {
            // MailingModule.CanDispose reads this getter. ExchangeCompleted clears the flag
            // through the setter.
            get { return _ExchangeRunning; }
            set { _ExchangeRunning = value; }
        }

        /// <summary>
        /// Obrázek ikonky modulu
        /// </summary>
        public Image Image
        {
            get
            {
                return Properties.Resources.email_edit;
            }
        }

        #endregion
        #region Initialization
        public ModuleControl()
        {
            // Must come first, because UpdateGUI sets texts on the controls created here and
            // clears and fills the tab pages built here.
            InitializeComponent();

            // Only one property name is stored, so the split yields a one-element array. Further
            // entries would be separated by ';'.
            PropertiesForSave = "infoPanel1.Visible".Split(';');
            
            // UpdateGUI must run before LoadSettings, because it creates emailNews and
            // groupControl, which LoadSettings uses.
            UpdateGUI();
            // LoadSettings catches and logs every exception, so the constructor still finishes
            // when the database read fails.
            LoadSettings();
        }

        /// <summary>
        /// Sets every caption from the language manager and rebuilds the child controls of the
        /// texts, settings and subscribers tabs. Each of those tabs is cleared before its new child
        /// is added, so a tab holds a single docked child.
        /// </summary>
        void UpdateGUI()
        {
            tpMain.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.TABS_Plugins);
            lblTabDesc.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_ModuleNameIncl);

            tMailingControl.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_Balíčky);
            tMailingConfig.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_Nastavení);

            gpLastMailingState.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_StavPředchozíhoOdesílání);
            lDate.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_Datum);
            lState.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_Stav);
            lSendedCount.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_PočetOdeslanýchZpráv);
            lNotSendedCount.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_PočetNeodeslanýchZpráv);
            lMessage.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_TextPředchozíhoOdesílání);
            bCompleteMailing.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_SpustitDokončeníZprávy);

            gpNewMailSending.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_OdesláníNovéZprávyONovinkách);
            cbWithPreview.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_PředOdesláníZobrazitNáhled);
            bSend.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_OdeslatZprávu);

            //aktualizuj GUI pro texty
            tpTexts.Controls.Clear();
            tpTexts.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_Texty);
            // The text group is identified by this fixed GUID string, which is passed as given.
            txControl = new LayoutModule.TextGroupControl("4B8DA840-B0E3-45D6-A032-9BAEB3C90D20");
            txControl.Dock = DockStyle.Fill;
            tpTexts.Controls.Add(txControl);

            //zkus klasik aktualizaci GUI pro nastaveni
            tMailingConfig.Controls.Clear();
            // A new TagGroupControl is made on each call. Infrastructure and TagGroupID must be
            // set before LoadTags runs, and LoadSettings calls LoadTags only after this setup.
            groupControl = new LayoutModule.TagProperties.TagGroupControl();
            groupControl.Infrastructure = InstanceInfo.Infrastructure;
            // The settings tab shows the tag group named "Newsletter".
            groupControl.TagGroupID = "Newsletter";
            groupControl.Dock = DockStyle.Fill;
            // groupControl writes the help text for the selected property into the shared info
            // panel.
            groupControl.InfoPanel = infoPanel1;
            // groupControl puts this text before the help of the selected property each time it
            // fills the info panel.
            groupControl.FixedInfoText = InstanceInfo.Infrastructure.LanguageManager.GetString("MailingModuleControl.FixedInfoText");

            tMailingConfig.Controls.Add(groupControl);

            tpNewsEmailUnregistered.Controls.Clear();
            this.emailNews = new emailNews();
            this.emailNews.Dock = DockStyle.Fill;
            // UpdateGui is called here, but its data is loaded later by UpdateGuiData in
            // LoadSettings.
            this.emailNews.UpdateGui();
            tpNewsEmailUnregistered.Controls.Add(this.emailNews);
            tpNewsEmailUnregistered.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_NovinkyNeregistrovanýmZákazníkům);

            //informacni prvek o moznosti testovani nastaveni
            infoPanel1.LanguageManager = InstanceInfo.Infrastructure.LanguageManager;
            // Uses the same key that tMailing_Selected shows for the sending tab, which is the tab
            // selected at start.
            infoPanel1.Text = InstanceInfo.Infrastructure.LanguageManager.GetString("MailingModuleControl.InfoText1");

            // Theming runs last so that it also reaches the controls created above.
            ThemeColorManager.ThemeForm(this);
        }

        /// <summary>
        /// Restores the saved panel state, loads the tab data and shows the last mailing read from
        /// the database. Any failure is only logged, so the labels may keep their earlier values.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                // Restores infoPanel1.Visible under the module's unique ID as the key.
                InstanceInfo.Infrastructure.FormPlacementManager.LoadProperties(this, InstanceInfo.ModuleInstance.ModuleUniqueID.ToString(), PropertiesForSave);
                this.emailNews.UpdateGuiData();
                // All steps share one try block. If LoadTags or UpdateGuiData throws, the
                // last-mailing read below is skipped and the labels keep their old text.
                groupControl.LoadTags();
                //nacti informaci o poslednim vyslani
                using (System.Data.Common.DbDataReader drResult = InstanceInfo.Infrastructure.DbEngine.ExecuteReader(CommandType.StoredProcedure, "EXCH_sp_read_last_Mailing"))
                {
                    // When the procedure returns no row, the labels and the complete button stay
                    // as they were.
                    if (drResult.Read())
                    {
                        // The columns are read by position: 1 is the message, 2 the date, 3 the
                        // state, 4 the total count and 5 the sent count. The procedure's column
                        // order must stay the same. The date is formatted in the current culture.
                        lDate_Value.Text = drResult.GetDateTime(2).ToString();
                        // The stored state is compared with the numeric values of
                        // EnumMailMessageStatuses.
                        int iState = drResult.GetInt32(3);
                        // Any state lower than SendingFinishedAndWaitingForCompleting counts as an
                        // unfinished mailing that the user can complete. The button is only
                        // enabled here, never disabled.
                        if (iState < (int)EnumMailMessageStatuses.SendingFinishedAndWaitingForCompleting)
                        {
                            bCompleteMailing.Enabled = true;
                            lState_Value.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_VeStavu);
                            lState_Value.ForeColor = Color.Red;
                        }
                        else
                        {
                            lState_Value.Text = InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_Dokončen);
                            // A finished mailing shows its state in green. bCompleteMailing keeps
                            // whatever enabled state it already had.
                            lState_Value.ForeColor = Color.Green;
                        }

                        // Int32.MinValue stands for no value and is shown as 0.
                        int iCount = ((drResult.GetInt32(4) == Int32.MinValue) ? 0 : drResult.GetInt32(4));
                        int iCountSended = ((drResult.GetInt32(5) == Int32.MinValue) ? 0 : drResult.GetInt32(5));
                        // The difference is clamped so that it is never shown as negative. For
                        // example, 120 and 30 give 90, while 30 and 120 give 0.
                        int iCountCalc = iCount - iCountSended;
                        if (iCountCalc < 0) iCountCalc = 0;

                        // The sent count of column 5 goes to lSendedCount_Value, and the clamped
                        // difference, the recipients not sent to yet, to lNotSendedCount_Value.
                        lSendedCount_Value.Text = iCountSended.ToString();
                        // Sent messages are shown in green and unsent ones in red, whatever their
                        // values.
                        lSendedCount_Value.ForeColor = Color.Green;

                        lNotSendedCount_Value.Text = iCountCalc.ToString();
                        lNotSendedCount_Value.ForeColor = Color.Red;

                        string sMsg = drResult.GetString(1);
                        // An empty string keeps the read-only text box from receiving null.
                        if (sMsg == null) sMsg = string.Empty;
                        rtbMessage_Value.Text = sMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is only logged. No message is shown to the user.
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        private void SaveSettings()
        {
            // Saves the placement for this module's unique ID, which is the same key LoadSettings
            // reads.
            InstanceInfo.Infrastructure.FormPlacementManager.SaveProperties(this, InstanceInfo.ModuleInstance.ModuleUniqueID.ToString());
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Asks for confirmation, then CheckExchange throws ELocalExchangeRunning if an exchange is
        /// already running, and only otherwise starts CompleteMailingExchange. The button is
        /// enabled only after LoadSettings has found an unfinished mailing.
        /// </summary>
        private void bCompleteMailing_Click(object sender, EventArgs e)
        {
            //je treba dokoncit odesilani mailu?
            if (DialogResult.Yes == MessageBox.Show("Dokončit odesílání předchozí zprávy?", "Dokončení předchozí zprávy", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                try
                {
                    // controlovat zda se nebezi prenos nebo update programu
                    CheckExchange();

                    try
                    {
                        // CompleteMailingExchange handles both exchange exceptions itself. These
                        // outer handlers show the message of any that still escape.
                        CompleteMailingExchange();
                    }
                    catch (ERemoteExchangeRunning ex)
                    {
                        MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (ELocalExchangeRunning ex)
                {
                    MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Starts a CancelMailing exchange for the interrupted mailing. Each run replaces
        /// exchangeForm with a new form, and ExchangeCompleted disposes it.
        /// </summary>
        private void CompleteMailingExchange()
        {
            // The outer try shows ELocalExchangeRunning. The inner try handles
            // ERemoteExchangeRunning, which can be raised after ExchangeInit has already set the
            // flag.
            try
            {
                exchangeForm = new Exchange.ExchangeForm();

                // The handler must be attached before RunActionAsync, or the running flag would
                // never be cleared and the result would never be shown.
                exchangeForm.ExchangeClientControl.OnCompletedAction += new ExchangeClientControl.CompletedAction(ExchangeCompleted);
                // CancelMailing is the method used to finish the mailing that LoadSettings
                // reported as unfinished.
                exchangeForm.ExchangeClientControl.ExchangeMethod = EnumExchangeMethod.CancelMailing;
                try
                {
                    // The flag is set before the window is shown and the action runs, so the
                    // agenda cannot be disposed and no second exchange can start while this one is
                    // open.
                    ExchangeInit();
                    exchangeForm.Show();
                    exchangeForm.Focus();

                    // The outcome comes back through OnCompletedAction to ExchangeCompleted, which
                    // clears the flag and reloads the labels.
                    exchangeForm.ExchangeClientControl.RunActionAsync();
                }
                catch (ERemoteExchangeRunning ex)
                {
                    // ExchangeInit has already set the flag here. Clearing it and disposing the
                    // form lets the user start another attempt later.
                    _ExchangeRunning = false;
                    DisposeExchangeForm();
                    MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (ELocalExchangeRunning ex)
            {
                MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Tests the flag directly and shows an informational dialog instead of calling
        /// CheckExchange. Any other exception, including one from the exchange setup, is logged
        /// without a message to the user.
        /// </summary>
        private void bSend_Click(object sender, EventArgs e)
        {
            try
            {
                //test, zda nebezi jiny prenos
                if (true == ExchangeRunning)
                {
                    // dialogova hláška, nelze spustit
                    StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString((int)ErrMsgRows.AnyNote), InstanceInfo.Infrastructure.LanguageManager.GetString((int)ErrMsgRows.PluginRunning)
                                                    , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // dialogovy dotaz, zda vsechno spravne vyplnil, test
                    if (DialogResult.Yes == MessageBox.Show(InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_PředitePrávěTestZpráv), InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_OdeslatZpravu), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        // Starts only when the user answers Yes to the prompt.
                        SendNewMailingExchange();
                    }
                }
            }
            catch (ELocalExchangeRunning ex)
            {
                MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            { //chyba ve funkcnosti aplikace 
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// Starts a SendNewMailing exchange. The preview option is taken from the checkbox when the
        /// exchange starts.
        /// </summary>
        private void SendNewMailingExchange()
        {
            try
            {
                exchangeForm = new Exchange.ExchangeForm();

                exchangeForm.ExchangeClientControl.OnCompletedAction += new ExchangeClientControl.CompletedAction(ExchangeCompleted);
                exchangeForm.ExchangeClientControl.ExchangeMethod = EnumExchangeMethod.SendNewMailing;
                exchangeForm.ExchangeClientControl.ShowMailingPreview = this.cbWithPreview.Checked;
                // The exchange protocol is written to ExchangeProtocol.xml in the designer's
                // LocalUser folder.
                exchangeForm.ExchangeClientControl.ProtocolPath = System.IO.Path.Combine(InstanceInfo.Infrastructure.DesignerPaths.LocalUser, "ExchangeProtocol.xml");
                // The schema is looked up in an ExchangeClient folder next to the executable's
                // folder, one level up from it.
                exchangeForm.ExchangeClientControl.ExportXmlSchema = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "..\\ExchangeClient"), "mailing.xml");
                try
                {
                    ExchangeInit();
                    // Passing ParentForm as the owner keeps the exchange window above the
                    // designer.
                    exchangeForm.Show(this.ParentForm);
                    // The outcome arrives through ExchangeCompleted, as in
                    // CompleteMailingExchange.
                    exchangeForm.ExchangeClientControl.RunActionAsync();
                }
                catch (ERemoteExchangeRunning ex)
                {
                    // Same cleanup as in CompleteMailingExchange, so a refused start leaves no
                    // flag set and no window open.
                    _ExchangeRunning = false;
                    DisposeExchangeForm();
                    MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (ELocalExchangeRunning ex)
            {
                MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as SendNewMailingExchange, but with the SendMailingConfigAndPreview method and
        /// no preview flag.
        /// </summary>
        private void MailingConfigExchange()
        {
            try
            {
                exchangeForm = new Exchange.ExchangeForm();

                exchangeForm.ExchangeClientControl.OnCompletedAction += new ExchangeClientControl.CompletedAction(ExchangeCompleted);
                // The protocol path and schema below are the same ones SendNewMailingExchange
                // uses.
                exchangeForm.ExchangeClientControl.ExchangeMethod = EnumExchangeMethod.SendMailingConfigAndPreview;
                exchangeForm.ExchangeClientControl.ProtocolPath = System.IO.Path.Combine(InstanceInfo.Infrastructure.DesignerPaths.LocalUser, "ExchangeProtocol.xml");
                exchangeForm.ExchangeClientControl.ExportXmlSchema = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "..\\ExchangeClient"), "mailing.xml");
                try
                {
                    ExchangeInit();
                    exchangeForm.Show();
                    exchangeForm.ExchangeClientControl.RunActionAsync();
                }
                catch (ERemoteExchangeRunning ex)
                {
                    // This handler only shows the message. It does not clear the flag or dispose
                    // the form.
                    MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (ELocalExchangeRunning ex)
            {
                MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// btnSendTest is hidden in the designer settings. This runs the same
        /// SendNewMailingExchange as bSend, but only after CheckExchange.
        /// </summary>
        private void btnSendTest_Click(object sender, EventArgs e)
        {
            //odeslat testovaci zpravu?
            if (DialogResult.Yes == MessageBox.Show(InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_OdeslatTestovacíZprávu), InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.PLUGIN_EMAILING_TestZprávy), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                try
                {
                    // Unlike bSend, this path reports a running exchange by throwing and then
                    // showing the error box below.
                    CheckExchange();

                    try
                    {
                        SendNewMailingExchange();
                    }
                    catch (ERemoteExchangeRunning ex)
                    {
                        MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (ELocalExchangeRunning ex)
                {
                    MessageBox.Show(ex.Message, InstanceInfo.Infrastructure.LanguageManager.GetString((int)XMLL10N.EXCHANGE_Caption), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                }
            }
        }
        #endregion

        #region Funkce
        /// <summary>
        /// Kontroluje, zdali není zaplý jiný modul
        /// </summary>
        internal void CheckExchange()
        {
            // Callers catch ELocalExchangeRunning and show its message in an error box.
            if (_ExchangeRunning)
                throw new ELocalExchangeRunning(InstanceInfo.Infrastructure.LanguageManager.GetString((int)ErrMsgRows.PluginRunning));
        }

        /// <summary>
        /// Signalizuje, že je spuštěna výměna
        /// </summary>
        internal void ExchangeInit()
        {
            // This is set only after the form and its completion handler are wired.
            // ExchangeCompleted is what clears it again.
            _ExchangeRunning = true;
        }

        /// <summary>
        /// Uvolňuje prvek zodpovědný za přenosy a vlastní okno přenosů
        /// </summary>
        private void DisposeExchangeForm()
        {
            // Does nothing when no exchange form exists. Errors from DeInitCore or Close are
            // swallowed, but the form is always disposed and the field reset to null.
            if (exchangeForm != null)
            {
                // DeInitCore is called on the client control before its window is closed.
                try
                {
                    exchangeForm.ExchangeClientControl.DeInitCore();
                    exchangeForm.Close();
                }
                catch
                {
                    // chyba při DisposeExchange modulu
                }
                finally
                {
                    // Runs even when DeInitCore or Close throws, so exchangeForm is always null
                    // after this call.
                    exchangeForm.Dispose();
                    exchangeForm = null;
                }
            }
        }

        /// <summary>
        /// Ukončí výměnu dat
        /// </summary>
        /// <param name="Args"></param>
        private void ExchangeCompleted(ResultData Args)
        {
            // Called through OnCompletedAction, which every start method attaches before the
            // exchange runs.
            try
            {
                string sResult = string.Empty;
                MessageBoxIcon mbIcon;

                // The flag is cleared first, so a new exchange can be started even if the rest of
                // this handler fails.
                this.ExchangeRunning = false; //odznaci MAIN FORM exchange control event, ze skocil a cinnost je ukoncena

                // Maps the finish state to a text and an icon. Success uses Information. A cancel
                // and any state without its own case use Error. Failure uses Warning, with the
                // error's message added when there is one.
                switch (Args.Result)
                {
                    case EnumFinishState.Success:
                        sResult = InstanceInfo.Infrastructure.LanguageManager.GetString((int)InfMsgRows.InfoUpdateComplete);
                        mbIcon = MessageBoxIcon.Information;
                        break;
                    case EnumFinishState.ExchangeCancel:
                        sResult = InstanceInfo.Infrastructure.LanguageManager.GetString((int)InfMsgRows.InfoCanceled);
                        mbIcon = MessageBoxIcon.Error;
                        break;
                    case EnumFinishState.Failure:
                        // Args.Error may be null on failure; in that case only the generic error
                        // text is shown.
                        if (Args.Error != null)//osetreni null volani Args.Error.Message
                            sResult = InstanceInfo.Infrastructure.LanguageManager.GetString((int)ErrMsgRows.ErrExchange) + "\n" + Args.Error.Message;
                        else
                            sResult = InstanceInfo.Infrastructure.LanguageManager.GetString((int)ErrMsgRows.ErrExchange);
                        mbIcon = MessageBoxIcon.Warning;
                        break;
                    // Any other finish state is reported as partially completed.
                    default:
                        sResult = InstanceInfo.Infrastructure.LanguageManager.GetString((int)InfMsgRows.InfoPartiallyCompleted);
                        mbIcon = MessageBoxIcon.Error;
                        break;
                }

                // The exchange window is closed and disposed before the result box appears, so the
                // modal message does not sit over a finished transfer window.
                DisposeExchangeForm();
                // The dialog is modal, so the reload below runs only after the user closes it.
                MessageBox.Show(sResult, InstanceInfo.Infrastructure.LanguageManager.GetString((int)InfMsgRows.InfoCaption), MessageBoxButtons.OK, mbIcon);
                // The cache is cleared before LoadSettings, so the reload reads fresh data about
                // the last mailing.
                InstanceInfo.Infrastructure.CacheManager.ClearCache();


                // The reload reads the tags, the subscribers and the last mailing again. For
                // example, if the mailing stays below SendingFinishedAndWaitingForCompleting, the
                // complete button is enabled again.
                LoadSettings();
            }
            catch (Exception ex)
            {
                // Only logged. The flag has already been cleared if the failure came after the
                // first step.
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }
        #endregion

        /// <summary>
        /// All four tab pages have a branch of their own, so every selection replaces the info
        /// panel's text.
        /// </summary>
        private void tMailing_Selected(object sender, TabControlEventArgs e)
        {
            // Each tab shows its own text in the shared info panel. The settings tab lets
            // groupControl fill in the text for its current property.
            if (tMailing.SelectedTab == tMailingControl)
            {
                infoPanel1.Text = InstanceInfo.Infrastructure.LanguageManager.GetString("MailingModuleControl.InfoText1");
            }
            else if (tMailing.SelectedTab == tMailingConfig)
            {
                // groupControl writes FixedInfoText and the selected property's help into
                // infoPanel1, which UpdateGUI assigned as its InfoPanel.
                groupControl.UpdateInfoPanelForCurrentProperty();
            }
            else if (tMailing.SelectedTab == tpTexts)
            {
                infoPanel1.Text = InstanceInfo.Infrastructure.LanguageManager.GetString("MailingModuleControl.InfoText3");
            }
            else if (tMailing.SelectedTab == tpNewsEmailUnregistered)
            {
                infoPanel1.Text = InstanceInfo.Infrastructure.LanguageManager.GetString("MailingModuleControl.InfoText4");
            }
        }

        /// <summary>
        /// The panel's visibility is the saved property, so every change is stored at once.
        /// </summary>
        private void infoPanel1_VisibleChanged(object sender, EventArgs e)
        {
            // Each show or hide is written under the same key that LoadSettings reads on the next
            // start.
            SaveSettings();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private GUI.Components.DoubleBufferedPanel pnlClientArea;
        private System.Windows.Forms.Panel panel1;
        private AVThickPanel tpMain;
        private Panel panel2;
        private Label lblTabDesc;
        private PictureBox pbImage;
        private Panel panel3;
        private Panel panel4;
        private TabPage tpTexts;
        /// <summary>
        /// Created hidden in InitializeComponent, so its click handler runs only if the button is
        /// made visible.
        /// </summary>
        private Button btnSendTest;
        private TabPage tpNewsEmailUnregistered;
        /// <summary>
        /// Shared by all tabs. Its Visible value is the single property stored by SaveSettings and
        /// restored by LoadSettings.
        /// </summary>
        private InfoPanel infoPanel1;
        private Panel panel5;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed here. base.Dispose disposes the child controls,
            // including those that UpdateGUI added to the tabs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tMailing = new System.Windows.Forms.TabControl();
            this.tMailingControl = new System.Windows.Forms.TabPage();
            this.pnlClientArea = new Quaretix.InShop.Designer.GUI.Components.DoubleBufferedPanel();
            this.pLastMailingState = new System.Windows.Forms.Panel();
            this.tlpLastMailingState = new System.Windows.Forms.TableLayoutPanel();
            this.lState = new System.Windows.Forms.Label();
            this.lDate = new System.Windows.Forms.Label();
            this.lSendedCount = new System.Windows.Forms.Label();
            this.lNotSendedCount = new System.Windows.Forms.Label();
            this.lDate_Value = new System.Windows.Forms.Label();
            this.lState_Value = new System.Windows.Forms.Label();
            this.lSendedCount_Value = new System.Windows.Forms.Label();
            this.lNotSendedCount_Value = new System.Windows.Forms.Label();
            this.rtbMessage_Value = new System.Windows.Forms.RichTextBox();
            this.lMessage = new System.Windows.Forms.Label();
            this.bCompleteMailing = new System.Windows.Forms.Button();
            this.gpLastMailingState = new Quaretix.InShop.Designer.GUI.Components.AVGradientPanel();
            this.pNewMailSending = new System.Windows.Forms.Panel();
            this.btnSendTest = new System.Windows.Forms.Button();
            this.bSend = new System.Windows.Forms.Button();
            this.cbWithPreview = new System.Windows.Forms.CheckBox();
            this.gpNewMailSending = new Quaretix.InShop.Designer.GUI.Components.AVGradientPanel();
            this.tMailingConfig = new System.Windows.Forms.TabPage();
            this.tpTexts = new System.Windows.Forms.TabPage();
            this.tpNewsEmailUnregistered = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.infoPanel1 = new Quaretix.InShop.Designer.GUI.Components.InfoPanel();
            this.tpMain = new Quaretix.InShop.Designer.GUI.Components.AVThickPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTabDesc = new System.Windows.Forms.Label();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tMailing.SuspendLayout();
            this.tMailingControl.SuspendLayout();
            this.pnlClientArea.SuspendLayout();
            this.pLastMailingState.SuspendLayout();
            this.tlpLastMailingState.SuspendLayout();
            this.pNewMailSending.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // tMailing
            // 
            this.tMailing.Controls.Add(this.tMailingControl);
            this.tMailing.Controls.Add(this.tMailingConfig);
            this.tMailing.Controls.Add(this.tpTexts);
            this.tMailing.Controls.Add(this.tpNewsEmailUnregistered);
            this.tMailing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tMailing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tMailing.Location = new System.Drawing.Point(0, 0);
            this.tMailing.Name = "tMailing";
            this.tMailing.SelectedIndex = 0;
            this.tMailing.Size = new System.Drawing.Size(849, 486);
            this.tMailing.TabIndex = 0;
            this.tMailing.Selected += new System.Windows.Forms.TabControlEventHandler(this.tMailing_Selected);
            // 
            // tMailingControl
            // 
            this.tMailingControl.Controls.Add(this.pnlClientArea);
            this.tMailingControl.Location = new System.Drawing.Point(4, 22);
            this.tMailingControl.Name = "tMailingControl";
            this.tMailingControl.Padding = new System.Windows.Forms.Padding(3);
            this.tMailingControl.Size = new System.Drawing.Size(841, 460);
            this.tMailingControl.TabIndex = 0;
            this.tMailingControl.Text = "Odesilani";
            this.tMailingControl.UseVisualStyleBackColor = true;
            // 
            // pnlClientArea
            // 
            this.pnlClientArea.Controls.Add(this.pLastMailingState);
            this.pnlClientArea.Controls.Add(this.pNewMailSending);
            this.pnlClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClientArea.Location = new System.Drawing.Point(3, 3);
            this.pnlClientArea.Name = "pnlClientArea";
            this.pnlClientArea.Size = new System.Drawing.Size(835, 454);
            this.pnlClientArea.TabIndex = 2;
            // 
            // pLastMailingState
            // 
            this.pLastMailingState.Controls.Add(this.tlpLastMailingState);
            this.pLastMailingState.Controls.Add(this.gpLastMailingState);
            this.pLastMailingState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLastMailingState.Location = new System.Drawing.Point(0, 69);
            this.pLastMailingState.Name = "pLastMailingState";
            this.pLastMailingState.Size = new System.Drawing.Size(835, 385);
            this.pLastMailingState.TabIndex = 0;
            // 
            // tlpLastMailingState
            // 
            this.tlpLastMailingState.ColumnCount = 4;
            this.tlpLastMailingState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLastMailingState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLastMailingState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLastMailingState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpLastMailingState.Controls.Add(this.lState, 1, 0);
            this.tlpLastMailingState.Controls.Add(this.lDate, 0, 0);
            this.tlpLastMailingState.Controls.Add(this.lSendedCount, 2, 0);
            this.tlpLastMailingState.Controls.Add(this.lNotSendedCount, 3, 0);
            this.tlpLastMailingState.Controls.Add(this.lDate_Value, 0, 1);
            this.tlpLastMailingState.Controls.Add(this.lState_Value, 1, 1);
            this.tlpLastMailingState.Controls.Add(this.lSendedCount_Value, 2, 1);
            this.tlpLastMailingState.Controls.Add(this.lNotSendedCount_Value, 3, 1);
            this.tlpLastMailingState.Controls.Add(this.rtbMessage_Value, 0, 3);
            this.tlpLastMailingState.Controls.Add(this.lMessage, 0, 2);
            this.tlpLastMailingState.Controls.Add(this.bCompleteMailing, 3, 4);
            this.tlpLastMailingState.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpLastMailingState.Location = new System.Drawing.Point(0, 16);
            this.tlpLastMailingState.Name = "tlpLastMailingState";
            this.tlpLastMailingState.RowCount = 5;
            this.tlpLastMailingState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tlpLastMailingState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpLastMailingState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tlpLastMailingState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 280F));
            this.tlpLastMailingState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tlpLastMailingState.Size = new System.Drawing.Size(835, 372);
            this.tlpLastMailingState.TabIndex = 1;
            // 
            // lState
            // 
            this.lState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lState.AutoSize = true;
            this.lState.Location = new System.Drawing.Point(211, 2);
            this.lState.Name = "lState";
            this.lState.Size = new System.Drawing.Size(29, 13);
            this.lState.TabIndex = 1;
            this.lState.Text = "Stav";
            // 
            // lDate
            // 
            this.lDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lDate.AutoSize = true;
            this.lDate.Location = new System.Drawing.Point(3, 2);
            this.lDate.Name = "lDate";
            this.lDate.Size = new System.Drawing.Size(38, 13);
            this.lDate.TabIndex = 0;
            this.lDate.Text = "Datum";
            // 
            // lSendedCount
            // 
            this.lSendedCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lSendedCount.AutoSize = true;
            this.lSendedCount.Location = new System.Drawing.Point(419, 2);
            this.lSendedCount.Name = "lSendedCount";
            this.lSendedCount.Size = new System.Drawing.Size(121, 13);
            this.lSendedCount.TabIndex = 2;
            this.lSendedCount.Text = "Pocet odeslanych zprav";
            // 
            // lNotSendedCount
            // 
            this.lNotSendedCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lNotSendedCount.AutoSize = true;
            this.lNotSendedCount.Location = new System.Drawing.Point(627, 2);
            this.lNotSendedCount.Name = "lNotSendedCount";
            this.lNotSendedCount.Size = new System.Drawing.Size(133, 13);
            this.lNotSendedCount.TabIndex = 3;
            this.lNotSendedCount.Text = "Pocet neodeslanych zprav";
            // 
            // lDate_Value
            // 
            this.lDate_Value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lDate_Value.AutoSize = true;
            this.lDate_Value.Location = new System.Drawing.Point(3, 23);
            this.lDate_Value.Name = "lDate_Value";
            this.lDate_Value.Size = new System.Drawing.Size(0, 13);
            this.lDate_Value.TabIndex = 4;
            // 
            // lState_Value
            // 
            this.lState_Value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lState_Value.AutoSize = true;
            this.lState_Value.Location = new System.Drawing.Point(211, 23);
            this.lState_Value.Name = "lState_Value";
            this.lState_Value.Size = new System.Drawing.Size(0, 13);
            this.lState_Value.TabIndex = 5;
            // 
            // lSendedCount_Value
            // 
            this.lSendedCount_Value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lSendedCount_Value.AutoSize = true;
            this.lSendedCount_Value.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lSendedCount_Value.Location = new System.Drawing.Point(419, 23);
            this.lSendedCount_Value.Name = "lSendedCount_Value";
            this.lSendedCount_Value.Size = new System.Drawing.Size(0, 13);
            this.lSendedCount_Value.TabIndex = 6;
            this.lSendedCount_Value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lNotSendedCount_Value
            // 
            this.lNotSendedCount_Value.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lNotSendedCount_Value.AutoSize = true;
            this.lNotSendedCount_Value.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lNotSendedCount_Value.Location = new System.Drawing.Point(627, 23);
            this.lNotSendedCount_Value.Name = "lNotSendedCount_Value";
            this.lNotSendedCount_Value.Size = new System.Drawing.Size(0, 13);
            this.lNotSendedCount_Value.TabIndex = 7;
            this.lNotSendedCount_Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rtbMessage_Value
            // 
            this.tlpLastMailingState.SetColumnSpan(this.rtbMessage_Value, 4);
            this.rtbMessage_Value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbMessage_Value.Location = new System.Drawing.Point(3, 63);
            this.rtbMessage_Value.Name = "rtbMessage_Value";
            this.rtbMessage_Value.ReadOnly = true;
            this.rtbMessage_Value.Size = new System.Drawing.Size(829, 274);
            this.rtbMessage_Value.TabIndex = 8;
            this.rtbMessage_Value.Text = "";
            // 
            // lMessage
            // 
            this.lMessage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lMessage.AutoSize = true;
            this.lMessage.Location = new System.Drawing.Point(3, 45);
            this.lMessage.Name = "lMessage";
            this.lMessage.Size = new System.Drawing.Size(105, 13);
            this.lMessage.TabIndex = 9;
            this.lMessage.Text = "Text prechozi zpravy";
            // 
            // bCompleteMailing
            // 
            this.bCompleteMailing.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bCompleteMailing.Enabled = false;
            this.bCompleteMailing.Location = new System.Drawing.Point(662, 344);
            this.bCompleteMailing.Name = "bCompleteMailing";
            this.bCompleteMailing.Size = new System.Drawing.Size(135, 23);
            this.bCompleteMailing.TabIndex = 10;
            this.bCompleteMailing.Text = "Dokoncit odesilani";
            this.bCompleteMailing.UseVisualStyleBackColor = true;
            this.bCompleteMailing.Click += new System.EventHandler(this.bCompleteMailing_Click);
            // 
            // gpLastMailingState
            // 
            this.gpLastMailingState.BackgroundImageEnabled = false;
            this.gpLastMailingState.ColorGradientEnd = System.Drawing.Color.Transparent;
            this.gpLastMailingState.ColorGradientStart = System.Drawing.SystemColors.ControlLight;
            this.gpLastMailingState.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpLastMailingState.DoubleBufferedEnabled = true;
            this.gpLastMailingState.DrawBottomLine = false;
            this.gpLastMailingState.DrawGradient = true;
            this.gpLastMailingState.DrawLeftLine = false;
            this.gpLastMailingState.DrawRightLine = false;
            this.gpLastMailingState.DrawTopLine = false;
            this.gpLastMailingState.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gpLastMailingState.FrameBottomColor = System.Drawing.Color.Gray;
            this.gpLastMailingState.FrameLeftColor = System.Drawing.Color.Gray;
            this.gpLastMailingState.FrameRightColor = System.Drawing.Color.Gray;
            this.gpLastMailingState.FrameTopColor = System.Drawing.Color.Gray;
            this.gpLastMailingState.GradientAngle = 0F;
            this.gpLastMailingState.HorizontalStringAlignment = System.Drawing.StringAlignment.Near;
            this.gpLastMailingState.Image = null;
            this.gpLastMailingState.ImageXPos = 1;
            this.gpLastMailingState.ImageYPos = 0;
            this.gpLastMailingState.Location = new System.Drawing.Point(0, 0);
            this.gpLastMailingState.Name = "gpLastMailingState";
            this.gpLastMailingState.Size = new System.Drawing.Size(835, 16);
            this.gpLastMailingState.TabIndex = 0;
            this.gpLastMailingState.Text = "Stav predchoziho odesilani";
            this.gpLastMailingState.VerticalStringAlignment = System.Drawing.StringAlignment.Center;
            // 
            // pNewMailSending
            // 
            this.pNewMailSending.Controls.Add(this.btnSendTest);
            this.pNewMailSending.Controls.Add(this.bSend);
            this.pNewMailSending.Controls.Add(this.cbWithPreview);
            this.pNewMailSending.Controls.Add(this.gpNewMailSending);
            this.pNewMailSending.Dock = System.Windows.Forms.DockStyle.Top;
            this.pNewMailSending.Location = new System.Drawing.Point(0, 0);
            this.pNewMailSending.Name = "pNewMailSending";
            this.pNewMailSending.Size = new System.Drawing.Size(835, 69);
            this.pNewMailSending.TabIndex = 1;
            // 
            // btnSendTest
            // 
            this.btnSendTest.Location = new System.Drawing.Point(449, 29);
            this.btnSendTest.Name = "btnSendTest";
            this.btnSendTest.Size = new System.Drawing.Size(135, 23);
            this.btnSendTest.TabIndex = 3;
            this.btnSendTest.Text = "Test zprávy";
            this.btnSendTest.UseVisualStyleBackColor = true;
            this.btnSendTest.Visible = false;
            this.btnSendTest.Click += new System.EventHandler(this.btnSendTest_Click);
            // 
            // bSend
            // 
            this.bSend.Location = new System.Drawing.Point(590, 29);
            this.bSend.Name = "bSend";
            this.bSend.Size = new System.Drawing.Size(135, 23);
            this.bSend.TabIndex = 2;
            this.bSend.Text = "Odeslat zpravu";
            this.bSend.UseVisualStyleBackColor = true;
            this.bSend.Click += new System.EventHandler(this.bSend_Click);
            // 
            // cbWithPreview
            // 
            this.cbWithPreview.AutoSize = true;
            this.cbWithPreview.Checked = true;
            this.cbWithPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbWithPreview.Location = new System.Drawing.Point(6, 34);
            this.cbWithPreview.Name = "cbWithPreview";
            this.cbWithPreview.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbWithPreview.Size = new System.Drawing.Size(172, 17);
            this.cbWithPreview.TabIndex = 1;
            this.cbWithPreview.Text = "Pred odeslanim zobrazit nahled";
            this.cbWithPreview.UseVisualStyleBackColor = true;
            // 
            // gpNewMailSending
            // 
            this.gpNewMailSending.BackgroundImageEnabled = false;
            this.gpNewMailSending.ColorGradientEnd = System.Drawing.Color.Transparent;
            this.gpNewMailSending.ColorGradientStart = System.Drawing.SystemColors.ControlLight;
            this.gpNewMailSending.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpNewMailSending.DoubleBufferedEnabled = true;
            this.gpNewMailSending.DrawBottomLine = false;
            this.gpNewMailSending.DrawGradient = true;
            this.gpNewMailSending.DrawLeftLine = false;
            this.gpNewMailSending.DrawRightLine = false;
            this.gpNewMailSending.DrawTopLine = false;
            this.gpNewMailSending.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gpNewMailSending.FrameBottomColor = System.Drawing.Color.Gray;
            this.gpNewMailSending.FrameLeftColor = System.Drawing.Color.Gray;
            this.gpNewMailSending.FrameRightColor = System.Drawing.Color.Gray;
            this.gpNewMailSending.FrameTopColor = System.Drawing.Color.Gray;
            this.gpNewMailSending.GradientAngle = 0F;
            this.gpNewMailSending.HorizontalStringAlignment = System.Drawing.StringAlignment.Near;
            this.gpNewMailSending.Image = null;
            this.gpNewMailSending.ImageXPos = 1;
            this.gpNewMailSending.ImageYPos = 0;
            this.gpNewMailSending.Location = new System.Drawing.Point(0, 0);
            this.gpNewMailSending.Name = "gpNewMailSending";
            this.gpNewMailSending.Size = new System.Drawing.Size(835, 16);
            this.gpNewMailSending.TabIndex = 0;
            this.gpNewMailSending.Text = "Odeslani nove zpravy o novinkach";
            this.gpNewMailSending.VerticalStringAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tMailingConfig
            // 
            this.tMailingConfig.Location = new System.Drawing.Point(4, 22);
            this.tMailingConfig.Name = "tMailingConfig";
            this.tMailingConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tMailingConfig.Size = new System.Drawing.Size(841, 465);
            this.tMailingConfig.TabIndex = 1;
            this.tMailingConfig.Text = "Nastaveni";
            this.tMailingConfig.UseVisualStyleBackColor = true;
            // 
            // tpTexts
            // 
            this.tpTexts.Location = new System.Drawing.Point(4, 22);
            this.tpTexts.Name = "tpTexts";
            this.tpTexts.Padding = new System.Windows.Forms.Padding(3);
            this.tpTexts.Size = new System.Drawing.Size(841, 465);
            this.tpTexts.TabIndex = 2;
            this.tpTexts.Text = "Texty";
            this.tpTexts.UseVisualStyleBackColor = true;
            // 
            // tpNewsEmailUnregistered
            // 
            this.tpNewsEmailUnregistered.Location = new System.Drawing.Point(4, 22);
            this.tpNewsEmailUnregistered.Name = "tpNewsEmailUnregistered";
            this.tpNewsEmailUnregistered.Padding = new System.Windows.Forms.Padding(3);
            this.tpNewsEmailUnregistered.Size = new System.Drawing.Size(841, 465);
            this.tpNewsEmailUnregistered.TabIndex = 3;
            this.tpNewsEmailUnregistered.Text = "Novinky neregistrovaným zákazníkům";
            this.tpNewsEmailUnregistered.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.infoPanel1);
            this.panel1.Controls.Add(this.tpMain);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(851, 674);
            this.panel1.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.tMailing);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(1, 187);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(849, 486);
            this.panel4.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(1, 111);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(849, 15);
            this.panel3.TabIndex = 2;
            // 
            // infoPanel1
            // 
            this.infoPanel1.AutoHide = false;
            this.infoPanel1.BackgroundImageEnabled = false;
            this.infoPanel1.DefaultParagraphBottomMargin = 10F;
            this.infoPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoPanel1.HelpTopic = null;
            this.infoPanel1.LanguageManager = null;
            this.infoPanel1.Location = new System.Drawing.Point(1, 26);
            this.infoPanel1.Name = "infoPanel1";
            this.infoPanel1.Owner = null;
            this.infoPanel1.ResourceManager = null;
            this.infoPanel1.ShowButtonContainer = this.tpMain;
            this.infoPanel1.Size = new System.Drawing.Size(849, 85);
            this.infoPanel1.TabIndex = 1;
            this.infoPanel1.VisibleChanged += new System.EventHandler(this.infoPanel1_VisibleChanged);
            // 
            // tpMain
            // 
            this.tpMain.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tpMain.BackgroundImageEnabled = false;
            this.tpMain.ColorGradientEnd = System.Drawing.SystemColors.ControlLight;
            this.tpMain.ColorGradientStart = System.Drawing.SystemColors.ControlLightLight;
            this.tpMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tpMain.DoubleBufferedEnabled = true;
            this.tpMain.DrawBottomLine = true;
            this.tpMain.DrawGradient = false;
            this.tpMain.DrawLeftLine = false;
            this.tpMain.DrawRightLine = false;
            this.tpMain.DrawTopLine = false;
            this.tpMain.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.tpMain.ForeColor = System.Drawing.Color.White;
            this.tpMain.FrameBottomColor = System.Drawing.Color.Gray;
            this.tpMain.FrameLeftColor = System.Drawing.Color.Gray;
            this.tpMain.FrameRightColor = System.Drawing.Color.Gray;
            this.tpMain.FrameTopColor = System.Drawing.Color.Gray;
            this.tpMain.GradientAngle = 90F;
            this.tpMain.HorizontalStringAlignment = System.Drawing.StringAlignment.Near;
            this.tpMain.Image = null;
            this.tpMain.ImageXPos = 4;
            this.tpMain.ImageYPos = 3;
            this.tpMain.Location = new System.Drawing.Point(1, 1);
            this.tpMain.Name = "tpMain";
            this.tpMain.Size = new System.Drawing.Size(849, 25);
            this.tpMain.TabIndex = 0;
            this.tpMain.Text = "avThickPanel1";
            this.tpMain.VerticalStringAlignment = System.Drawing.StringAlignment.Center;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTabDesc);
            this.panel2.Controls.Add(this.pbImage);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(1, 126);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(849, 43);
            this.panel2.TabIndex = 2;
            // 
            // lblTabDesc
            // 
            this.lblTabDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblTabDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTabDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTabDesc.Location = new System.Drawing.Point(48, 0);
            this.lblTabDesc.Name = "lblTabDesc";
            this.lblTabDesc.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblTabDesc.Size = new System.Drawing.Size(801, 43);
            this.lblTabDesc.TabIndex = 2;
            this.lblTabDesc.Text = "lblTabDesc";
            this.lblTabDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbImage
            // 
            this.pbImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbImage.Image = global::Quaretix.InShop.Designer.Modules.Mailing.Properties.Resources.zpravy_edit_nadpis;
            this.pbImage.Location = new System.Drawing.Point(0, 0);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(48, 43);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 1;
            this.pbImage.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(1, 169);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(849, 18);
            this.panel5.TabIndex = 5;
            // 
            // ModuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ModuleControl";
            this.Size = new System.Drawing.Size(851, 674);
            this.tMailing.ResumeLayout(false);
            this.tMailingControl.ResumeLayout(false);
            this.pnlClientArea.ResumeLayout(false);
            this.pLastMailingState.ResumeLayout(false);
            this.tlpLastMailingState.ResumeLayout(false);
            this.tlpLastMailingState.PerformLayout();
            this.pNewMailSending.ResumeLayout(false);
            this.pNewMailSending.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
