using System;
using System.Windows.Forms;
using Quaretix.InShop.DataExchange;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.Exchange;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// The drop-down of an agenda's tool strip whose buttons exchange its data with the shop on
    /// the server: synchronise, upload all or the changes, download all or the changes, as
    /// SyncStructure offers. Each button raises BeforeAction (with the button as sender) before it
    /// acts, so the agenda can save first, then moves the data of SyncType in the exchange's
    /// window: "all" makes the other side's rows of the agenda a copy of this side's, "changes"
    /// moves the rows changed since the agenda's last exchange, sync moves the changes both ways.
    /// </summary>
    public class DataExchangeStrip : ToolStripDropDownButton
    {
        /// <summary>
        /// Which exchanges an agenda offers, and the kind of its data (e.g. "LAYOUT").
        /// </summary>
        public class SyncStructure
        {
            public bool DownloadAll { get; set; }

            public bool UploadAll { get; set; }

            public bool UploadChanges { get; set; }

            public bool DownloadChanges { get; set; }

            public bool SyncEnabled { get; set; }

            public string SyncType { get; set; }
        }

        private SyncStructure structure;

        public event EventHandler BeforeAction;

        public DesignerInfrastructure Infrastructure { get; set; }

        /// <summary>
        /// The exchange that the strip's buttons run.
        /// </summary>
        public SyncStructure Structure
        {
            get { return structure; }
        }

        /// <summary>
        /// Creates the buttons that the structure offers; none when it offers nothing.
        /// </summary>
        public void LoadStrips(SyncStructure structure)
        {
            this.structure = structure;
            Text = Infrastructure.LanguageManager.GetString("DataExchangeStrip.Caption");
            DropDownItems.Clear();
            if (structure.SyncEnabled) AddButton("tsSync");
            if (structure.UploadAll) AddButton("tsUploadAll");
            if (structure.UploadChanges) AddButton("tsUploadChanges");
            if (structure.DownloadAll) AddButton("tsDownloadAll");
            if (structure.DownloadChanges) AddButton("tsDownloadChanges");
            Visible = DropDownItems.Count > 0;
        }

        private void AddButton(string name)
        {
            ToolStripButton button = new ToolStripButton(Infrastructure.LanguageManager.GetString("DataExchangeStrip." + name));
            button.Name = name;
            button.Click += (s, e) =>
            {
                if (!LicenceAllows(name)) return;
                if (BeforeAction != null) BeforeAction(s, EventArgs.Empty);
                Transfer(name);
            };
            DropDownItems.Add(button);
        }

        /// <summary>
        /// The licence checks of the exchange dialog (ExchangeProps): a sync or upload only with a
        /// demo licence or with no restriction broken, else the restrictions are listed; and no
        /// exchange while more users work with the shop than the licence grants.
        /// </summary>
        private bool LicenceAllows(string name)
        {
            RestrictionsInfo info = RestrictionChecker.CheckRestrictions(Infrastructure.DbEngine);
            MSRestrictions.Instance.TryLoadData();
            if (!name.StartsWith("tsDownload") && !MSRestrictions.Instance.IsDemo && info.InvalidRestrictions.Count > 0)
            {
                using (MSRestrictionListBox restrictions = new MSRestrictionListBox(Infrastructure))
                {
                    restrictions.StartPosition = FormStartPosition.CenterParent;
                    restrictions.ShowDialog(Owner == null ? null : Owner.FindForm());
                }
                return false;
            }
            if (info.InvalidRestrictions.Exists(r => r.Key == "currentmanager_count"))
            {
                StandardHTMLDialog.Show(Infrastructure.LanguageManager.GetString(0), Infrastructure.LanguageManager.GetString(3512),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void Transfer(string name)
        {
            PreExchange settings = new PreExchange();
            settings.SyncAgend = AgendaTransfer.FromSyncType(structure.SyncType);
            settings.ExchangeMode = name.EndsWith("All") ? 0 : 1;
            settings.RewriteAllOnServer = name == "tsUploadAll";
            settings.RewriteAllOnClient = name == "tsDownloadAll";
            EnumExchangeMethod method = name == "tsSync" ? EnumExchangeMethod.SYNC
                : name.StartsWith("tsUpload") ? EnumExchangeMethod.UPLOAD : EnumExchangeMethod.DOWNLOAD;
            ExchangeForm.Run(Owner == null ? null : Owner.FindForm(), method, settings);
        }
    }
}
