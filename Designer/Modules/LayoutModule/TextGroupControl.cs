/*
 * Shows one text group's user texts in a two-column grid and writes edited ones back. LoadTexts
 * fetches the group through a new LayoutModule and keeps each row's UserText in its Tag. SaveTexts
 * compares the cells with those tags and saves the group's collection; on failure it reports, logs
 * and reloads.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    /// <summary>
    /// Edits the user texts of one text group in the active profile and language: one row for
    /// each text (its name "TextGroup.&lt;text id&gt;" where the text table has one) and the
    /// text. "Uložit" saves the group.
    /// </summary>
    public class TextGroupControl : UserControl
    {
        private readonly string textGroupId;
        private readonly DataGridView grid = new DataGridView();
        private readonly Button btnSave = new Button();
        private TextGroup textGroup;

        public TextGroupControl(string textGroupId)
        {
            this.textGroupId = textGroupId;
            grid.Dock = DockStyle.Fill;
            // Every row therefore carries a UserText in its Tag, which SaveTexts casts and reads.
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Name", Infrastructure.LanguageManager.GetString(4444));
            grid.Columns.Add("Text", Infrastructure.LanguageManager.GetString(4445));
            grid.Columns[0].ReadOnly = true;
            grid.Columns[0].FillWeight = 30;
            btnSave.Dock = DockStyle.Bottom;
            btnSave.Text = Infrastructure.LanguageManager.GetString(4443);
            btnSave.Click += (s, e) => SaveTexts();
            // Added after the grid, the button docks first and the grid fills the rest.
            Controls.Add(grid);
            Controls.Add(btnSave);
            LoadTexts();
        }

        /// <summary>
        /// Must be set in InstanceInfo before construction, since the constructor already loads
        /// texts.
        /// </summary>
        private static DesignerInfrastructure Infrastructure
        {
            get { return InstanceInfo.Infrastructure; }
        }

        private void LoadTexts()
        {
            grid.Rows.Clear();
            textGroup = new Quaretix.InShop.LayoutModule.LayoutModule(Infrastructure.DbEngine, Infrastructure.LogObject,
                Infrastructure.CacheManager, Infrastructure.BusinessCore).GetTextGroup(textGroupId);
            if (textGroup == null) return;
            int idLanguage = Infrastructure.BusinessCore.ActiveLanguage.IDLanguage;
            foreach (UserText text in textGroup.AllUserTexts.Cast<UserText>())
            {
                string name = Infrastructure.LanguageManager.GetString("TextGroup." + text.UserTextIdentifier);
                // Unnamed texts show their identifier; a text without a value in the active
                // language shows empty.
                int row = grid.Rows.Add(string.IsNullOrEmpty(name) ? text.UserTextIdentifier : name, text.GetTextValue(idLanguage) ?? string.Empty);
                grid.Rows[row].Tag = text;
            }
        }

        private void SaveTexts()
        {
            try
            {
                // Commits the cell being edited; otherwise its new value would not be in Cells[1]
                // yet.
                grid.EndEdit();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    UserText text = (UserText)row.Tag;
                    // Convert.ToString turns an empty cell (null) into an empty string, so it
                    // compares equal to a null TextValue and nothing is assigned.
                    string value = Convert.ToString(row.Cells[1].Value);
                    if (value != (text.TextValue ?? string.Empty)) text.TextValue = value;
                }
                textGroup.AllUserTexts.SaveCollection(true);
            }
            catch (Exception ex)
            {
                Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(Infrastructure.LanguageManager.GetString(0), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ProtocolSender.Instance.LogException(ex, Infrastructure);
                // Rebuilds the grid from the store, so the edits of the failed save are dropped.
                LoadTexts();
            }
        }
    }
}
