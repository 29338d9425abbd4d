using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.Modules.Settings;

namespace Quaretix.InShop.Designer.Modules.ExternalToolsSupport
{
    /// <summary>
    /// The client area of the module: a head with the shown settings page's image and description
    /// and a save button, and the page below.
    /// </summary>
    public class ModuleControl : UserControl
    {
        private readonly PictureBox pbImage = new PictureBox();
        private readonly Label lblDescription = new Label();
        private readonly Button btnSave = new Button();
        private readonly Panel pnlPage = new Panel();
        private readonly Dictionary<int, Control> pages = new Dictionary<int, Control>();
        private ISettingsInterface currentPage;

        public ModuleControl()
        {
            Panel pnlHead = new Panel();
            pnlHead.Dock = DockStyle.Top;
            pnlHead.Height = 40;
            pbImage.SizeMode = PictureBoxSizeMode.CenterImage;
            pbImage.Dock = DockStyle.Left;
            pbImage.Width = 40;
            lblDescription.Dock = DockStyle.Fill;
            lblDescription.TextAlign = ContentAlignment.MiddleLeft;
            lblDescription.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
            btnSave.Dock = DockStyle.Right;
            btnSave.Width = 120;
            btnSave.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1505);
            btnSave.Click += (s, e) => SaveCurrentPage();
            pnlHead.Controls.Add(lblDescription);
            pnlHead.Controls.Add(pbImage);
            pnlHead.Controls.Add(btnSave);
            pnlPage.Dock = DockStyle.Fill;
            Controls.Add(pnlPage);
            Controls.Add(pnlHead);
        }

        /// <summary>
        /// The settings pages of the designer by their TabID: the controls that implement
        /// ISettingsInterface and carry a TabIDAttribute.
        /// </summary>
        internal static IEnumerable<KeyValuePair<int, Type>> SettingsPages
        {
            get
            {
                return typeof(ModuleControl).Assembly.GetTypes()
                    .Where(t => typeof(ISettingsInterface).IsAssignableFrom(t) && typeof(Control).IsAssignableFrom(t) && !t.IsAbstract)
                    .Select(t => new { Type = t, TabID = (TabIDAttribute)Attribute.GetCustomAttribute(t, typeof(TabIDAttribute)) })
                    .Where(p => p.TabID != null)
                    .OrderBy(p => p.TabID.TabID)
                    .Select(p => new KeyValuePair<int, Type>(p.TabID.TabID, p.Type));
            }
        }

        /// <summary>
        /// Shows the settings page of the tree item, with its settings read anew. The page shown
        /// so far is left only after its changes were saved or dropped as the user chose.
        /// </summary>
        public void SetClientControl(int itemId)
        {
            Control page;
            if (pages.TryGetValue(itemId, out page) && (object)page == currentPage) return;
            Type type = SettingsPages.Where(p => p.Key == itemId).Select(p => p.Value).FirstOrDefault();
            if (type == null || !LeaveCurrentPage()) return;
            try
            {
                if (page == null)
                {
                    page = (Control)Activator.CreateInstance(type);
                    ((ISettingsInterface)page).LayoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(InstanceInfo.Infrastructure.DbEngine,
                        InstanceInfo.Infrastructure.LogObject, InstanceInfo.Infrastructure.CacheManager, InstanceInfo.Infrastructure.BusinessCore);
                    page.Dock = DockStyle.Fill;
                    pages[itemId] = page;
                }
                pnlPage.Controls.Clear();
                pnlPage.Controls.Add(page);
                currentPage = (ISettingsInterface)page;
                currentPage.LoadSettings();
                lblDescription.Text = currentPage.Description;
                pbImage.Image = currentPage.Image;
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// When the shown page has changes, asks whether to save them: yes saves, no drops them,
        /// cancel (or a failed save) stays. True when the page may be left.
        /// </summary>
        internal bool LeaveCurrentPage()
        {
            if (currentPage == null || !currentPage.DataChanged) return true;
            DialogResult answer = StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(69),
                InstanceInfo.Infrastructure.LanguageManager.GetString(68), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes) return SaveCurrentPage();
            if (answer == DialogResult.No)
            {
                currentPage.LoadSettings();
                return true;
            }
            return false;
        }

        private bool SaveCurrentPage()
        {
            if (currentPage == null) return true;
            try
            {
                return currentPage.SaveSettings();
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(0), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
