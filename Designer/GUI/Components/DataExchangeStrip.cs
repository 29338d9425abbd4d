using System;
using System.Windows.Forms;
using Quaretix.InShop.DataExchange;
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
                if (BeforeAction != null) BeforeAction(s, EventArgs.Empty);
                Transfer(name);
            };
            DropDownItems.Add(button);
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
