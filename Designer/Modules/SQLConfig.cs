/*
 * Loads every row of DSG_SQLConfig into an in-memory map when constructed and answers all reads
 * from that map, so rows changed in the database later are not seen. WriteValue updates the map
 * and also records the section, name and value in a pending map. ApplyChanges sends each pending
 * entry to the database and then empties the pending map. Both maps use the same combined key that
 * Key builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Quaretix.InShop.DBEngine;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// The designer's settings kept in the database table DSG_SQLConfig (section, name, value).
    /// Values are read once; written values are seen at once and stored by ApplyChanges.
    /// </summary>
    public class SQLConfig
    {
        private readonly DbEngine dbEngine;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        /// <summary>
        /// Pending writes share the cache's key, so writing the same section and name twice leaves
        /// only the last value for ApplyChanges to store.
        /// </summary>
        private readonly Dictionary<string, string[]> changed = new Dictionary<string, string[]>();

        public SQLConfig(DbEngine dbEngine)
        {
            this.dbEngine = dbEngine;
            using (DbDataReader reader = dbEngine.ExecuteReader(CommandType.Text, "SELECT Section, ValueName, Value FROM DSG_SQLConfig"))
            {
                while (reader.Read())
                    values[Key(reader.GetString(0), reader.GetString(1))] = reader.IsDBNull(2) ? null : reader.GetString(2);
            }
        }

        public bool ValueExists(string section, string name)
        {
            return values.ContainsKey(Key(section, name));
        }

        /// <summary>
        /// Null when the value does not exist.
        /// </summary>
        public string ReadString(string section, string name)
        {
            string value;
            return values.TryGetValue(Key(section, name), out value) ? value : null;
        }

        public bool ReadBoolean(string section, string name)
        {
            // Convert.ToBoolean(null) gives false, so a missing value reads as false; text other
            // than "True" or "False" throws FormatException.
            return Convert.ToBoolean(ReadString(section, name));
        }

        public int ReadInteger(string section, string name)
        {
            // Convert.ToInt32(null) gives 0, so a missing value reads as 0; text that is not a
            // number throws FormatException.
            return Convert.ToInt32(ReadString(section, name));
        }

        public void WriteValue(string section, string name, string value)
        {
            values[Key(section, name)] = value;
            changed[Key(section, name)] = new string[] { section, name, value };
        }

        public void WriteValue(string section, string name, bool value)
        {
            WriteValue(section, name, value.ToString());
        }

        public void WriteValue(string section, string name, int value)
        {
            WriteValue(section, name, value.ToString());
        }

        public void ApplyChanges()
        {
            foreach (string[] value in changed.Values)
                dbEngine.ExecuteNonQuery(CommandType.Text,
                    "REPLACE INTO DSG_SQLConfig (Section, ValueName, Value) VALUES (@p0, @p1, @p2)", value[0], value[1], value[2]);
            // If ExecuteNonQuery throws, the loop stops before Clear, so every entry stays
            // pending, including any already written.
            changed.Clear();
        }

        private static string Key(string section, string name)
        {
            // For example, section "Shop" and name "Url" give the key "Shop\nUrl".
            return section + "\n" + name;
        }
    }
}
