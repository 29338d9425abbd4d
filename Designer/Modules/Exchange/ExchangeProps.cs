/*
 * Builds a dialog that collects data-exchange settings (sync, download or export; which agendas;
 * data range; file, stock and overwrite options) and returns them as a PreExchange object. The
 * parameterless constructor fills the controls from stored configuration, and a caller may then
 * overwrite them from an existing PreExchange with InitForm(prop). While the dialog is open,
 * cblExchAgends_ItemCheck keeps dependencies between agenda items and the file and newsletter
 * boxes in step. When it closes with OK, ExchangeProps_FormClosing validates the choices and asks
 * for confirmation, and SaveSettings packs the controls back into a PreExchange using the same bit
 * values InitForm reads.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;

using Quaretix.InShop.Designer.Codebooks;

using ConfigManager = Quaretix.InShop.ConfigManager.ConfigManager;
using Quaretix.InShop.Designer.Modules;



namespace Quaretix.InShop.Designer.Modules.Exchange
{
    public partial class ExchangeProps : Form
    {
        #region Local Enumerators
        /// <summary>
        /// Type of use in dataexchange
        /// </summary>
        public enum EnumDataExchangeType
        {
            /// <summary>
            /// use in sync
            /// </summary>
            SYNC,
            /// <summary>
            /// use in download
            /// </summary>
            DOWNLOAD,
            /// <summary>
            /// use in export
            /// </summary>
            EXPORT
        };

        #endregion

        #region Constanst
        /// <summary>
        /// Key in the per-warehouse connection section whose value InitForm appends to the header
        /// text.
        /// </summary>
        private const string WWW_ADDRESS = "WWWAddress";

        #endregion

        #region Props
        /// <summary>
        /// Get se selected type of exchange
        /// </summary>
        public Exchange.ExchangeProps.EnumDataExchangeType SelectedExchangeType
        {
            get
            {
                // Indexes follow the item order of cbExchType: sync, download, export.
                switch (cbExchType.SelectedIndex)
                {
                    case 0:
                        return EnumDataExchangeType.SYNC;
                    case 1:
                        return EnumDataExchangeType.DOWNLOAD;
                    case 2:
                        return EnumDataExchangeType.EXPORT;
                    // No selection (index -1) or any other index falls back to SYNC.
                    default:
                        return EnumDataExchangeType.SYNC;
                }
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeProps"/> class.
        /// </summary>
        public ExchangeProps()
        {
            InitializeComponent();

            // Runs before the label text below is set, so the localized string wins over the
            // designer text.
            InitForm();

            lblExchType.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(2903);

            //kontrola zda se nepřekročil maximalní počet uživatelů
            if (!CheckRestrictionCurrentManagerCount())
            {
                // button2 is the OK ("Spustit") button, so disabling it leaves only Cancel while
                // the user-count restriction is broken.
                button2.Enabled = false;
                Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(
                    InstanceInfo.Infrastructure.LanguageManager.GetString(0),
                    InstanceInfo.Infrastructure.LanguageManager.GetString(3512),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Returns false only when RestrictionChecker reports an invalid restriction whose key,
        /// lower-cased, is "currentmanager_count"; any other invalid restriction still gives true.
        /// </summary>
        private bool CheckRestrictionCurrentManagerCount()
        {
            bool result = true;
            try
            {
                RestrictionsInfo info = RestrictionChecker.CheckRestrictions(InstanceInfo.Infrastructure.DbEngine);
                if ((info.InvalidRestrictions != null) && (info.InvalidRestrictions.Count > 0))
                {
                    foreach (RestrictionChecker.RestrictionValidityInfo item in info.InvalidRestrictions)
                    {
                        //hledáme obmezení na aktuální počet uživatelů
                        if (item.Key.ToLower() == "currentmanager_count")
                        {
                            result = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception is logged and result stays true, so the start button is not
                // disabled on failure.
                ProtocolSender.Instance.LogException(e, InstanceInfo.Infrastructure);
            }

            return result;
        }


        /// <summary>
        /// inicializuje formular podle predane property
        /// </summary>
        /// <param name="prop">Property</param>
        public void InitForm(PreExchange prop)
        { 
            // ExchangeMethod values other than these three leave the current cbExchType selection
            // unchanged.
            switch (prop.ExchangeMethod)
            {
                case Quaretix.InShop.DataExchange.EnumExchangeMethod.SYNC:
                    cbExchType.SelectedIndex = 0;
                    break;
                case Quaretix.InShop.DataExchange.EnumExchangeMethod.DOWNLOAD:
                    cbExchType.SelectedIndex = 1;
                    break;
                case Quaretix.InShop.DataExchange.EnumExchangeMethod.UPLOAD:
                    cbExchType.SelectedIndex = 2;
                    break;
            }

            // The clearing order matters because cblExchAgends_ItemCheck refuses some unchecks:
            // item 1 stays checked while item 2 is, and item 3 stays checked while any other item
            // is. Clearing 0, 2, 1 and 4 first lets item 3 be cleared last.
            cblExchAgends.SetItemChecked(0, false);
            cblExchAgends.SetItemChecked(2, false);
            cblExchAgends.SetItemChecked(1, false);
            cblExchAgends.SetItemChecked(4, false);
            cblExchAgends.SetItemChecked(3, false);

            // (x | bit) == x is true when the bit is already set. Bits map to items as 1→0, 2→1,
            // 16→2, 8→3, 4→4. For example, 11 (1+2+8) checks items 0, 1 and 3, and checking item 0
            // also checks item 3 through the ItemCheck handler.
            if ((prop.ExchangeTypeNum | 1) == prop.ExchangeTypeNum) cblExchAgends.SetItemChecked(0, true);
            if ((prop.ExchangeTypeNum | 2) == prop.ExchangeTypeNum) cblExchAgends.SetItemChecked(1, true);
            if ((prop.ExchangeTypeNum | 16) == prop.ExchangeTypeNum) cblExchAgends.SetItemChecked(2, true);
            if ((prop.ExchangeTypeNum | 8) == prop.ExchangeTypeNum) cblExchAgends.SetItemChecked(3, true);
            if ((prop.ExchangeTypeNum | 4) == prop.ExchangeTypeNum) cblExchAgends.SetItemChecked(4, true);


            // With ExchangeMode 0, "all data" is checked. Any other mode leaves the designer
            // default ("changes only") in place, unless the mode is 2 and SelectDateFrom is true.
            // In that case the date option is checked, matching SaveSettings, which writes 1 for
            // "changes" and 2 for the date option.
            rbExchAllData.Checked = (prop.ExchangeMode == 0);
            // Set after the agenda bits, so files are always on after InitForm(prop), even where
            // item 4 did not force it.
            chbExchFiles.Checked = true;

            // The "from date" radio button and its picker are shown only when the caller allows
            // date selection.
            rbExchSelected.Visible = prop.SelectDateFrom;
            dtFrom.Visible = prop.SelectDateFrom;
            if (prop.ExchangeMode == 2 && prop.SelectDateFrom) rbExchSelected.Checked = true;

        }

        /// <summary>
        /// Inits the form.
        /// </summary>
        private void InitForm()
        {
            // Exchange options are stored in the SQL config under "Modules.Settings"; the
            // connection data lives in ConfigManager under a section per warehouse index.
            string sectionName = string.Format("Modules.{0}", "Settings");
            string configSectionName = "Shop.Connection." + InstanceInfo.Infrastructure.WarehouseIndex.ToString();

           

            if (InstanceInfo.Infrastructure.ConfigManager.SectionExists(configSectionName))
            {
                tpHeader.Text += " - " + InstanceInfo.Infrastructure.ConfigManager.ReadValue(configSectionName, WWW_ADDRESS);
            }

            int SyncAgends;

            // With no stored value the default 7 (1+2+4) checks items 0, 1 and 4. The ItemCheck
            // handler then also checks item 3, enables chbSendMail, and checks and disables
            // chbExchFiles.
            SyncAgends = InstanceInfo.Infrastructure.SQLConfig.ValueExists(sectionName, "SynchAgends") ?
InstanceInfo.Infrastructure.SQLConfig.ReadInteger(sectionName, "SynchAgends") : 7;

            // Same bit-to-item mapping as InitForm(prop) and SaveSettings.
            if ((SyncAgends | 1) == SyncAgends) cblExchAgends.SetItemChecked(0, true);
            if ((SyncAgends | 2) == SyncAgends) cblExchAgends.SetItemChecked(1, true);
            if ((SyncAgends | 16) == SyncAgends) cblExchAgends.SetItemChecked(2, true);
            if ((SyncAgends | 8) == SyncAgends) cblExchAgends.SetItemChecked(3, true);
            if ((SyncAgends | 4) == SyncAgends) cblExchAgends.SetItemChecked(4, true);

            if (InstanceInfo.Infrastructure.SQLConfig.ValueExists(sectionName, "SynchCountOnStoreEnabled"))
                chbExchCatCountStore.Checked = InstanceInfo.Infrastructure.SQLConfig.ReadBoolean(sectionName, "SynchCountOnStoreEnabled");
            else
                chbExchCatCountStore.Checked = false;
            // chbExchFiles is disabled when item 4 was checked above, so the stored
            // SynchFilesEnabled value is not read in that case and the box stays checked.
            if (chbExchFiles.Enabled)
            {
                if (InstanceInfo.Infrastructure.SQLConfig.ValueExists(sectionName, "SynchFilesEnabled"))
                    chbExchFiles.Checked = InstanceInfo.Infrastructure.SQLConfig.ReadBoolean(sectionName, "SynchFilesEnabled");
                else
                    chbExchFiles.Checked = true;
            }

            // The stored value is used directly as an index into the three-item combo. A value
            // outside 0–2 makes the SelectedIndex setter throw.
            if (InstanceInfo.Infrastructure.SQLConfig.ValueExists(sectionName, "SynchCheckCustomers"))
                cbExchCheckCusts.SelectedIndex = InstanceInfo.Infrastructure.SQLConfig.ReadInteger(sectionName, "SynchCheckCustomers");
            else
                cbExchCheckCusts.SelectedIndex = 0;

            cbExchType_SelectedIndexChanged(cbExchType, EventArgs.Empty);

            // Changing the selection to 0 raises SelectedIndexChanged, which hides the data-range
            // group and both rewrite boxes for sync.
            cbExchType.SelectedIndex = 0;

            // Restores this form's position for the current account; ExchangeProps_FormClosed
            // saves it back.
            InstanceInfo.Infrastructure.FormPlacementManager.LoadFormPlacement(this, InstanceInfo.Infrastructure.BusinessCore.UserSession.IDAccount);

            // Update theme for all controls
            Quaretix.InShop.Designer.GUI.Components.ThemeColorManager.ThemeForm(this);
        }

        /// <summary>
        /// zapise zadane nastaveni do Preexchange objektu
        /// </summary>
        /// <returns>Preexchange objekt</returns>
        internal PreExchange SaveSettings()
        {
            PreExchange prop = new PreExchange();

            // Stays false unless chbSendMail is enabled below. ShowPreview is only assigned in
            // that same case.
            prop.SendNewsLetter = false;

            switch (cbExchType.SelectedIndex)
            {
                case 0:
                    prop.ExchangeMethod = Quaretix.InShop.DataExchange.EnumExchangeMethod.SYNC;
                    break;                
                case 1:
                    prop.ExchangeMethod = Quaretix.InShop.DataExchange.EnumExchangeMethod.DOWNLOAD;
                    break;
                case 2:
                    prop.ExchangeMethod = Quaretix.InShop.DataExchange.EnumExchangeMethod.UPLOAD;
                    break;
            }

            // The index of the overwrite-policy combo is passed through unchanged.
            prop.CheckImportCustAndOrders = cbExchCheckCusts.SelectedIndex;

            // Rebuilds the agenda bitmask with the same values InitForm reads. For example, items
            // 0, 3 and 4 checked give 1+8+4 = 13.
            prop.SyncAgend = 0;
            if (cblExchAgends.GetItemChecked(0)) prop.SyncAgend += 1;
            if (cblExchAgends.GetItemChecked(1)) prop.SyncAgend += 2;
            if (cblExchAgends.GetItemChecked(2)) prop.SyncAgend += 16;
            if (cblExchAgends.GetItemChecked(3)) prop.SyncAgend += 8;
            if (cblExchAgends.GetItemChecked(4)) prop.SyncAgend += 4;
            
            

            prop.UpdateStoreCount = chbExchCatCountStore.Checked;
            prop.WithFiles = chbExchFiles.Checked;

            // For download, the hidden client-rewrite box is checked by
            // cbExchType_SelectedIndexChanged, so this is true for every download.
            prop.RewriteAllOnClient = chbExchRewriteAllOnClient.Checked;
            // Hiding this box does not clear its Checked value, which is read here regardless of
            // visibility.
            prop.RewriteAllOnServer = chbExchRewriteAllOnServer.Checked;

            if (chbSendMail.Enabled)
            {
                prop.SendNewsLetter = chbSendMail.Checked;
                prop.ShowPreview = chbShowPreview.Checked;
            }

            // The radio buttons share gbExchDataRange, so at most one is checked. DateFrom is
            // taken only when the date option is the checked one.
            if (rbExchAllData.Checked) prop.ExchangeMode = 0;
            if (rbExchChangeData.Checked) prop.ExchangeMode = 1;
            if ((!rbExchAllData.Checked && !rbExchChangeData.Checked) && rbExchSelected.Checked)
            {
                prop.ExchangeMode = 2;
                prop.DateFrom = dtFrom.Value;
            }

            return prop;
        }
        /// <summary>
        /// Kontrola nastaveni e-mailovych adresa v manageru
        /// </summary>
        /// <returns></returns>
        private bool CheckEmailAddressess()
        {
            // A new LayoutModule is built on each call from the shared infrastructure objects.
            Quaretix.InShop.LayoutModule.LayoutModule layoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(InstanceInfo.Infrastructure.DbEngine, InstanceInfo.Infrastructure.LogObject, InstanceInfo.Infrastructure.CacheManager, InstanceInfo.Infrastructure.BusinessCore);

            // True only when both the recipient and the sender address of the "MailBasic" tag are
            // non-empty.
            return (!string.IsNullOrEmpty(layoutModule.GetTag("MailBasic").GetTagValue("RecipientAddress").ToString()) &&
                    !string.IsNullOrEmpty(layoutModule.GetTag("MailBasic").GetTagValue("SenderAddress").ToString()));
        }

        /// <summary>
        /// provede kontolu obomezeni
        /// </summary>
        /// <returns></returns>
        private bool CheckRestrictions()
        {
            bool result = true;
            try
            {
                // Demo mode skips the restriction check entirely and allows the exchange.
                MSRestrictions.Instance.TryLoadData();
                if (MSRestrictions.Instance.IsDemo)
                {
                    result = true;
                }
                else
                {
                    RestrictionsInfo info = RestrictionChecker.CheckRestrictions(InstanceInfo.Infrastructure.DbEngine);
                    if ((info.InvalidRestrictions != null) && (info.InvalidRestrictions.Count > 0))
                    {
                        // Any invalid restriction blocks the exchange and shows the list of
                        // restrictions modally over this form.
                        result = false;
                        MSRestrictionListBox msRestrictionListBox = new Codebooks.MSRestrictionListBox(InstanceInfo.Infrastructure);
                        msRestrictionListBox.StartPosition = FormStartPosition.CenterParent;
                        msRestrictionListBox.ShowDialog(this);
                    }
                    else
                        result = true;
                }
            }
            catch (Exception e)
            {
                // On an exception the result stays true, so the closing check lets the exchange
                // proceed.
                ProtocolSender.Instance.LogException(e, InstanceInfo.Infrastructure);
            }

            return result;
        }

        /// <summary>
        /// Change export state: show or hide some controls
        /// </summary>
        private void cbExchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index -1 (no selection) matches no case and changes nothing.
                switch (cbExchType.SelectedIndex)
                {
                    case 0:
                        gbExchDataRange.Visible = false;
                        chbExchRewriteAllOnServer.Visible = false;
                        chbExchRewriteAllOnClient.Visible = false;
                        chbExchRewriteAllOnClient.Checked = false;
                        break;
                    case 1:
                        gbExchDataRange.Visible = true;
                        chbExchRewriteAllOnServer.Visible = false;
                        chbExchRewriteAllOnClient.Visible = false;
                        // For download, client rewrite is forced on while staying hidden; sync and
                        // export reset it to false.
                        chbExchRewriteAllOnClient.Checked = true;
                        break;
                    case 2:
                        gbExchDataRange.Visible = true;
                        // For export, server rewrite is offered only with "all data";
                        // rbExchChangeData_CheckedChanged keeps this in step when the range
                        // changes later.
                        chbExchRewriteAllOnServer.Visible = rbExchAllData.Checked;
                        chbExchRewriteAllOnClient.Visible = false;
                        chbExchRewriteAllOnClient.Checked = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rbExchChangeData control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rbExchChangeData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Wired to both the "changes only" and the "all data" buttons, so switching
                // between them re-evaluates server-rewrite visibility for export.
                switch (cbExchType.SelectedIndex)
                {
                    case 0:
                        chbExchRewriteAllOnServer.Visible = false;
                        chbExchRewriteAllOnClient.Visible = false;
                        break;
                    case 1:
                        chbExchRewriteAllOnServer.Visible = false;
                        chbExchRewriteAllOnClient.Visible = false;
                        break;
                    case 2:
                        chbExchRewriteAllOnServer.Visible = rbExchAllData.Checked;
                        chbExchRewriteAllOnClient.Visible = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// Handles the FormClosed event of the ExchangeProps control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void ExchangeProps_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Ulozeni umisteni a rozmeru formulare
                InstanceInfo.Infrastructure.FormPlacementManager.SaveFormPlacement(this, InstanceInfo.Infrastructure.BusinessCore.UserSession.IDAccount);
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// Runs before the new state is applied. Assigning e.NewValue overrides the user's click,
        /// and SetItemChecked calls from here raise this event again for the target item.
        /// </summary>
        private void cblExchAgends_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                switch (e.Index)
                {
                    case 0:
                        // Checking item 0, 1, 2 or 4 also checks item 3. Item 3 in turn cannot be
                        // unchecked while any of those is checked (see case 3).
                        if (e.NewValue == CheckState.Checked) cblExchAgends.SetItemChecked(3, true);
                        // Runs on any change to item 0, checked or unchecked.
                        chbSendMail.Enabled = true;
                        break;
                    case 1:
                        if (e.NewValue == CheckState.Checked) cblExchAgends.SetItemChecked(3, true);
                        if (e.NewValue == CheckState.Unchecked && cblExchAgends.GetItemChecked(2))
                        {
                            // Item 1 cannot be cleared while item 2 is checked, because checking
                            // item 2 depends on item 1 (case 2).
                            e.NewValue = CheckState.Checked;
                        }
                        break;
                    case 2:
                        if (e.NewValue == CheckState.Checked)
                        {
                            cblExchAgends.SetItemChecked(3, true);
                            cblExchAgends.SetItemChecked(1, true);
                        }
                        break;
                    case 3:
                        if (e.NewValue == CheckState.Unchecked && cblExchAgends.GetItemChecked(0))
                        {
                            // Each test runs only if the previous ones left the uncheck in place;
                            // any one checked item keeps item 3 checked.
                            e.NewValue = CheckState.Checked;
                        }
                        if (e.NewValue == CheckState.Unchecked && cblExchAgends.GetItemChecked(1))
                        {
                            e.NewValue = CheckState.Checked;
                        }
                        if (e.NewValue == CheckState.Unchecked && cblExchAgends.GetItemChecked(2))
                        {
                            e.NewValue = CheckState.Checked;
                        }
                        if (e.NewValue == CheckState.Unchecked && cblExchAgends.GetItemChecked(4))
                        {
                            e.NewValue = CheckState.Checked;
                        }
                        break;
                    case 4:
                        if (e.NewValue == CheckState.Checked) cblExchAgends.SetItemChecked(3, true);
                        // Checking item 4 forces files on and locks the box. Unchecking re-enables
                        // it but leaves it checked.
                        chbExchFiles.Checked = true;
                        chbExchFiles.Enabled = (e.NewValue != CheckState.Checked);
                        break;
                }
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the chbSendMail control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void chbSendMail_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The preview option is usable only while sending the newsletter is checked.
                chbShowPreview.Enabled = chbSendMail.Checked;
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the ExchangeProps control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void ExchangeProps_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Validation runs only for the OK button; cancelling closes without checks. Each
                // failed check sets e.Cancel and returns, so later checks and confirmations are
                // skipped.
                if (DialogResult == DialogResult.OK)
                {
                    if (!CheckSelectedAgenda())
                    {
                        e.Cancel = true;
                        return;
                    }
                    // For sync or export, when CheckAgends reports false, the licence restrictions
                    // decide whether the form may close.
                    if (((cbExchType.SelectedIndex == 2 || cbExchType.SelectedIndex == 0) && (!CheckAgends())))
                    {
                        if (!CheckRestrictions())
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    // Sync and export require both mail addresses to be set; download does not.
                    if (cbExchType.SelectedIndex != 1)
                    {
                        if (!CheckEmailAddressess())
                        {
                            Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2333),
                                InstanceInfo.Infrastructure.LanguageManager.GetString(2773), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                // A full download asks for Yes/No confirmation, and answering No keeps the dialog
                // open.
                if (cbExchType.SelectedIndex == 1 && rbExchAllData.Checked && DialogResult == DialogResult.OK)
                {
                    e.Cancel = !(Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2333),
                        InstanceInfo.Infrastructure.LanguageManager.GetString(2334), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes);
                }
                // An export with server rewrite that includes customers or orders (items 1 or 2)
                // also needs a Yes to close.
                if (cbExchType.SelectedIndex == 2 && chbExchRewriteAllOnServer.Checked && DialogResult == DialogResult.OK &&
                    (cblExchAgends.GetItemChecked(1) || cblExchAgends.GetItemChecked(2)))
                {
                    e.Cancel = !(Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2333),
                        InstanceInfo.Infrastructure.LanguageManager.GetString(2335), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes);
                }
                if (cbExchType.SelectedIndex == 2 && rbExchAllData.Checked && chbExchRewriteAllOnServer.Checked
                    && DialogResult == DialogResult.OK && (cblExchAgends.GetItemChecked(1) || cblExchAgends.GetItemChecked(2)))
                {
                    e.Cancel = !(Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2333),
                        InstanceInfo.Infrastructure.LanguageManager.GetString(2335), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes);
                }
            }
            catch (Exception ex)
            {
                // An exception here is logged and does not cancel closing.
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }


        /// <summary>
        /// Its result feeds the restriction gate in ExchangeProps_FormClosing, where false makes
        /// sync and export run CheckRestrictions.
        /// </summary>
        private bool CheckAgends()
        {
            bool retval = false;


            try
            {
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }

            return retval;
        }

        private bool CheckSelectedAgenda()
        {
            try
            {
                // The last item (index 4) is not scanned. Checking it always checks item 3 through
                // cblExchAgends_ItemCheck, so item 3 is found instead.
                for (int i = 0; i < cblExchAgends.Items.Count - 1; i++)
                {
                    if (cblExchAgends.GetItemChecked(i)) return true;
                }

                // Reached only when no scanned item is checked; the message is shown and false
                // returned so closing is cancelled.
                Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(
                    InstanceInfo.Infrastructure.LanguageManager.GetString(0),
                    InstanceInfo.Infrastructure.LanguageManager.GetString(3857),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
            // Also reached after an exception, so a failed check blocks closing.
            return false;
        }


        /// <summary>
        /// Handles the SelectedIndexChanged event of the cblExchAgends control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cblExchAgends_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
}
