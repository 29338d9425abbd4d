using System;
using System.Collections.Generic;

namespace Quaretix.InShop.Designer.Languages
{
    /// <summary>
    /// The designer's texts, read from text tables whose entries have the form "[key]=text".
    /// A key is a text id ("[1506]"), a name ("[LayoutModule.AgendTreeItem.Skins.ToolTip]") or a
    /// section and a name joined by a dot ("[Normal.…]"). A "\n" in a text stands for a line
    /// break. A key that no table holds gives an empty string.
    /// </summary>
    public class LanguageManager
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public LanguageManager(params string[][] tables)
        {
            foreach (string[] table in tables)
            {
                foreach (string entry in table)
                {
                    int end = entry.IndexOf("]=", StringComparison.Ordinal);
                    if (!entry.StartsWith("[") || end < 0) continue;
                    texts[entry.Substring(1, end - 1)] = entry.Substring(end + 2).Replace("\\n", "\n");
                }
            }
        }

        public string GetString(int id)
        {
            return GetString(id.ToString());
        }

        public string GetString(string key)
        {
            string text;
            return texts.TryGetValue(key, out text) ? text : string.Empty;
        }

        public string GetString(string section, string key)
        {
            return GetString(section + "." + key);
        }

        /// <summary>
        /// The text "[section.key]"; the owner asking for it does not change it.
        /// </summary>
        public string GetString(object owner, string section, string key)
        {
            return GetString(section, key);
        }
    }
}
