using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Quaretix.InShop.DBEngine;

namespace Quaretix.InShop.DataExchange
{
    /// <summary>
    /// Copies the rows of the exchange's agendas between the designer's database and the
    /// server's, table by table, keeping each row's key and its time of change (Modified).
    /// Only the changes: the rows whose Modified is later than the given time.
    /// </summary>
    internal class AgendaTransfer
    {
        public const int Catalogue = 1;
        public const int Customers = 2;
        public const int WebConfiguration = 4;
        public const int Settings = 8;
        public const int Orders = 16;
        /// <summary>
        /// The SQL file system's rows (images and stylesheets); moved with "files".
        /// </summary>
        public const int Files = 32;

        /// <summary>
        /// The agendas in the order they are moved (settings before what refers to them) and
        /// their tables with their keys.
        /// </summary>
        public static readonly KeyValuePair<int, string[][]>[] Agendas =
        {
            new KeyValuePair<int, string[][]>(Settings, new[] {
                new[] { "Currencies", "IDCurrency" }, new[] { "Languages", "IDLanguage" }, new[] { "Countries", "IDCountry" },
                new[] { "CountryLangAttrs", "IDCountryLangAttr" }, new[] { "ShopTexts", "IDShopText" }, new[] { "TagGroups", "IDTagGroup" },
                new[] { "Tags", "IDTag" }, new[] { "TagValues", "IDTagValue" }, new[] { "TextGroups", "IDTextGroup" },
                new[] { "UserTexts", "IDUserText" }, new[] { "UserLanguageTexts", "IDUserLanguageText" } }),
            new KeyValuePair<int, string[][]>(Catalogue, new[] {
                new[] { "VATRates", "IDVATRate" }, new[] { "Levels", "IDLevel" }, new[] { "LevelLangAttrs", "IDLevelLangAttr" },
                new[] { "Manufacturers", "IDManufacturer" }, new[] { "Products", "IDProduct" }, new[] { "Properties", "IDProperty" },
                new[] { "PropertyTextValues", "IDPropertyTextValue" }, new[] { "ProductParameters", "IDProductParameter" },
                new[] { "ProductPropertyTextValueRefinements", "IDProductPropertyTextValueRefinement" },
                new[] { "ProductPropertyRefinements", "IDProductPropertyRefinement" }, new[] { "ProductSelectableProps", "IDProductSelectableProp" } }),
            new KeyValuePair<int, string[][]>(Customers, new[] {
                new[] { "Roles", "IDRole" }, new[] { "ContactAddresses", "IDContactAddress" }, new[] { "Firms", "IDFirm" },
                new[] { "Subjects", "IDSubject" }, new[] { "Accounts", "IDAccount" }, new[] { "NewsletterSubscribers", "IDNewsletterSubscriber" } }),
            new KeyValuePair<int, string[][]>(Orders, new[] {
                new[] { "Orders", "IDOrder" }, new[] { "OrderItems", "IDOrderItem" } }),
            new KeyValuePair<int, string[][]>(WebConfiguration, new[] {
                new[] { "Profiles", "IDProfile" }, new[] { "ProfileLanguages", "IDProfileLanguage" }, new[] { "TemplateSets", "IDTemplateSet" },
                new[] { "Schemata", "IDSchema" }, new[] { "SchemaLayouts", "IDSchemaLayout" }, new[] { "TemplateSetSchemata", "IDTemplateSetSchema" },
                new[] { "Skins", "IDSkin" }, new[] { "SkinUsageConditions", "IDSkinUsageCondition" }, new[] { "ImageIdentifiers", "IDImageIdentifier" },
                new[] { "LayoutImages", "IDImage" }, new[] { "ImageAssignments", "IDImageAssignment" } }),
            new KeyValuePair<int, string[][]>(Files, new[] {
                new[] { "DSG_SQLFiles", "ID" } })
        };

        /// <summary>
        /// The agenda of an agenda strip's SyncType; 0 for a type that has none.
        /// </summary>
        public static int FromSyncType(string syncType)
        {
            switch ((syncType ?? string.Empty).ToUpper())
            {
                case "LAYOUT": return WebConfiguration | Files;
                case "CATALOGUE": return Catalogue;
                case "CUSTOMERS": return Customers;
                case "ORDERS": return Orders;
                case "SETTINGS": return Settings;
                default: return 0;
            }
        }

        /// <summary>
        /// The table's rows; with a time, only those changed after it.
        /// </summary>
        public static DataTable Read(DbEngine db, string table, DateTime? since)
        {
            DataTable rows = new DataTable(table);
            string sql = "SELECT * FROM [" + table + "]";
            using (DbDataReader reader = since.HasValue
                ? db.ExecuteReader(CommandType.Text, sql + " WHERE [Modified] > @p0", since.Value)
                : db.ExecuteReader(CommandType.Text, sql))
            {
                rows.Load(reader);
            }
            return rows;
        }

        /// <summary>
        /// Writes the rows into the table: a row of the same key is replaced, or kept when
        /// keepExisting; rewrite deletes the table's rows first. Gives the number of rows written.
        /// </summary>
        public static int Write(DbEngine db, string table, IEnumerable<DataRow> rows, DataColumnCollection columns, bool rewrite, bool keepExisting)
        {
            if (rewrite) db.ExecuteNonQuery(CommandType.Text, "DELETE FROM [" + table + "]");
            string[] names = columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            string sql = (keepExisting ? "INSERT IGNORE INTO [" : "REPLACE INTO [") + table + "] (" +
                string.Join(", ", names.Select(n => "[" + n + "]").ToArray()) + ") VALUES (" +
                string.Join(", ", names.Select((n, i) => "@p" + i).ToArray()) + ")";
            int count = 0;
            foreach (DataRow row in rows)
                count += db.ExecuteNonQuery(CommandType.Text, sql, row.ItemArray.Select(v => v == DBNull.Value ? null : v).ToArray()) > 0 ? 1 : 0;
            return count;
        }

        /// <summary>
        /// Of rows changed on both sides, the one changed later wins: gives the rows of "mine"
        /// whose key "theirs" holds no later change of.
        /// </summary>
        public static IEnumerable<DataRow> Newer(DataTable mine, DataTable theirs, string key)
        {
            Dictionary<string, DateTime> changed = theirs.Rows.Cast<DataRow>()
                .ToDictionary(r => Convert.ToString(r[key]), r => Convert.ToDateTime(r["Modified"]));
            foreach (DataRow row in mine.Rows)
            {
                DateTime other;
                if (!changed.TryGetValue(Convert.ToString(row[key]), out other) || Convert.ToDateTime(row["Modified"]) >= other)
                    yield return row;
            }
        }
    }
}
