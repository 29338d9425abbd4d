using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.LayoutModule.TagProperties
{
    /// <summary>
    /// Edits the default values of the tags of one tag group (TagGroupID): one row for each
    /// value, the tag, the value's name (its text "TagProperties.&lt;tag&gt;.&lt;name&gt;" where
    /// the text table has one) and the value, in the type it is stored with. "Uložit" saves the
    /// group. The info panel shows FixedInfoText and the help of the selected value
    /// ("TagProperties.&lt;tag&gt;.&lt;name&gt;.Info").
    /// </summary>
    public class TagGroupControl : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly Button btnSave = new Button();
        private TagGroups tagGroup;

        public TagGroupControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Name", string.Empty);
            grid.Columns.Add("Value", string.Empty);
            grid.Columns[0].ReadOnly = true;
            grid.CurrentCellChanged += (s, e) => { if (Visible) UpdateInfoPanelForCurrentProperty(); };
            btnSave.Dock = DockStyle.Bottom;
            btnSave.Click += (s, e) => SaveTags();
            Controls.Add(grid);
            Controls.Add(btnSave);
        }

        public DesignerInfrastructure Infrastructure { get; set; }

        public string TagGroupID { get; set; }

        public InfoPanel InfoPanel { get; set; }

        public string FixedInfoText { get; set; }

        private string GetText(string key, string fallback)
        {
            string text = Infrastructure.LanguageManager.GetString(key);
            return string.IsNullOrEmpty(text) ? fallback : text;
        }

        /// <summary>
        /// Reads the group's tags and their values anew.
        /// </summary>
        public void LoadTags()
        {
            grid.Columns[0].HeaderText = Infrastructure.LanguageManager.GetString(4441);
            grid.Columns[1].HeaderText = Infrastructure.LanguageManager.GetString(4442);
            btnSave.Text = Infrastructure.LanguageManager.GetString(4443);
            grid.Rows.Clear();
            tagGroup = new Quaretix.InShop.LayoutModule.LayoutModule(Infrastructure.DbEngine, Infrastructure.LogObject,
                Infrastructure.CacheManager, Infrastructure.BusinessCore).GetTagGroups(TagGroupID);
            if (tagGroup == null) return;
            foreach (Tag tag in tagGroup.Tags)
            {
                string tagID = (string)tag.GetValue("TextID");
                List<string> names = new List<string>();
                using (DbDataReader reader = Infrastructure.DbEngine.ExecuteReader(CommandType.Text,
                    "SELECT Name FROM TagValues WHERE IDTag = @p0 AND IDLanguage IS NULL ORDER BY IDTagValue", tag.PrimaryKey))
                {
                    while (reader.Read()) names.Add(reader.GetString(0));
                }
                foreach (string name in names)
                {
                    object value = tag.GetTagValue(name);
                    int row = grid.Rows.Add(GetText("TagProperties." + tagID + "." + name, tagID + "." + name),
                        value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture));
                    grid.Rows[row].Tag = new object[] { tag, name, tagID };
                }
            }
        }

        /// <summary>
        /// Writes the edited values into their tags, each in its stored type, and saves the group.
        /// A value that its type cannot take is reported and nothing is saved.
        /// </summary>
        private void SaveTags()
        {
            try
            {
                grid.EndEdit();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    object[] property = (object[])row.Tag;
                    Tag tag = (Tag)property[0];
                    object old = tag.GetTagValue((string)property[1]);
                    string text = Convert.ToString(row.Cells[1].Value);
                    tag.SetTagValue((string)property[1], old == null ? text : Convert.ChangeType(text, old.GetType(), CultureInfo.CurrentCulture));
                }
                tagGroup.Save();
            }
            catch (Exception ex)
            {
                Quaretix.InShop.Designer.GUI.Dialogs.StandardHTMLDialog.Show(Infrastructure.LanguageManager.GetString(0), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ProtocolSender.Instance.LogException(ex, Infrastructure);
                LoadTags();
            }
        }

        /// <summary>
        /// The info panel shows FixedInfoText and the help of the selected value.
        /// </summary>
        public void UpdateInfoPanelForCurrentProperty()
        {
            if (InfoPanel == null) return;
            string text = FixedInfoText ?? string.Empty;
            if (grid.CurrentRow != null && grid.CurrentRow.Tag != null)
            {
                object[] property = (object[])grid.CurrentRow.Tag;
                string help = Infrastructure.LanguageManager.GetString("TagProperties." + property[2] + "." + property[1] + ".Info");
                if (!string.IsNullOrEmpty(help)) text += "<p>" + help + "</p>";
            }
            InfoPanel.Text = text;
        }
    }
}
