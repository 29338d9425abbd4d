/*
 * Manages the NewsletterSubscribers table through a list view with an address box and add and
 * delete buttons. The owner calls UpdateGui for the captions, which start empty, and UpdateGuiData
 * to fill the list; each item keeps its row id in Tag. Adding and deleting both reread the whole
 * list afterwards, and their database errors are only logged.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;

namespace Quaretix.InShop.Designer.Modules.Mailing
{
    /// <summary>
    /// The newsletter's subscribers without an account (table NewsletterSubscribers): their
    /// addresses, adding one and removing the selected ones. They move to the server with the
    /// customers.
    /// </summary>
    public class emailNews : UserControl
    {
        private readonly ListView lvSubscribers = new ListView();
        private readonly TextBox tbEmail = new TextBox();
        private readonly Button btnAdd = new Button();
        private readonly Button btnDelete = new Button();
        private readonly Label lblEmail = new Label();

        public emailNews()
        {
            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 34;
            // One row of 34 pixels: label 4–114, box 118–358, Add 364–454, Delete 460–570.
            lblEmail.SetBounds(4, 8, 110, 20);
            tbEmail.SetBounds(118, 5, 240, 20);
            btnAdd.SetBounds(364, 4, 90, 23);
            btnDelete.SetBounds(460, 4, 110, 23);
            btnAdd.Click += (s, e) => AddSubscriber();
            btnDelete.Click += (s, e) => DeleteSelected();
            top.Controls.AddRange(new Control[] { lblEmail, tbEmail, btnAdd, btnDelete });
            lvSubscribers.Dock = DockStyle.Fill;
            lvSubscribers.View = View.Details;
            lvSubscribers.FullRowSelect = true;
            lvSubscribers.Columns.Add(string.Empty, 300);
            lvSubscribers.Columns.Add(string.Empty, 150);
            // The list is added first so the top panel docks first and the list fills the rest.
            Controls.Add(lvSubscribers);
            Controls.Add(top);
        }

        private static DesignerInfrastructure Infrastructure
        {
            get { return InstanceInfo.Infrastructure; }
        }

        /// <summary>
        /// The texts of the labels and buttons.
        /// </summary>
        public void UpdateGui()
        {
            lblEmail.Text = Infrastructure.LanguageManager.GetString(4447);
            btnAdd.Text = Infrastructure.LanguageManager.GetString(4448);
            btnDelete.Text = Infrastructure.LanguageManager.GetString(4449);
            lvSubscribers.Columns[0].Text = Infrastructure.LanguageManager.GetString(4447);
            lvSubscribers.Columns[1].Text = Infrastructure.LanguageManager.GetString(4450);
        }

        /// <summary>
        /// Reads the subscribers anew.
        /// </summary>
        public void UpdateGuiData()
        {
            lvSubscribers.Items.Clear();
            using (DbDataReader reader = Infrastructure.DbEngine.ExecuteReader(CommandType.Text,
                "SELECT IDNewsletterSubscriber, Email, DateCreated FROM NewsletterSubscribers ORDER BY Email"))
            {
                while (reader.Read())
                {
                    // Indexes follow the SELECT: 1 is Email, 2 is DateCreated, shown as a short
                    // date in the current culture.
                    ListViewItem item = new ListViewItem(new[] { reader.GetString(1), reader.GetDateTime(2).ToString("d") });
                    // The row id, boxed as int, is what DeleteSelected passes to the DELETE.
                    item.Tag = reader.GetInt32(0);
                    lvSubscribers.Items.Add(item);
                }
            }
        }

        private void AddSubscriber()
        {
            string email = tbEmail.Text.Trim();
            if (!Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            {
                StandardHTMLDialog.Show(Infrastructure.LanguageManager.GetString(0), Infrastructure.LanguageManager.GetString(4451), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // INSERT IGNORE makes MySQL skip, without an error, a row it would reject, e.g. a
                // duplicate key.
                Infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "INSERT IGNORE INTO NewsletterSubscribers (Email) VALUES (@p0)", email);
                // Cleared only after the insert succeeds, so a failed address stays in the box.
                tbEmail.Clear();
                UpdateGuiData();
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, Infrastructure);
            }
        }

        private void DeleteSelected()
        {
            try
            {
                // The list is reread only after the loop, since clearing it inside would change
                // SelectedItems while it is enumerated; a failing DELETE stops the loop with the
                // earlier ones done.
                foreach (ListViewItem item in lvSubscribers.SelectedItems)
                    Infrastructure.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM NewsletterSubscribers WHERE IDNewsletterSubscriber = @p0", item.Tag);
                UpdateGuiData();
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, Infrastructure);
            }
        }
    }
}
