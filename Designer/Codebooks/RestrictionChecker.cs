using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Quaretix.InShop.DBEngine;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// The restrictions that the shop's data breaks.
    /// </summary>
    public class RestrictionsInfo
    {
        private readonly List<RestrictionChecker.RestrictionValidityInfo> invalidRestrictions = new List<RestrictionChecker.RestrictionValidityInfo>();

        public List<RestrictionChecker.RestrictionValidityInfo> InvalidRestrictions
        {
            get { return invalidRestrictions; }
        }
    }

    /// <summary>
    /// Compares what the shop holds with what its licence grants (DSG_Licence, DSG_Restrictions):
    /// each counted restriction whose count is above the granted limit is invalid; a
    /// restriction that the licence does not grant has the limit 0. A demo licence limits
    /// nothing.
    /// </summary>
    public class RestrictionChecker
    {
        /// <summary>
        /// A restriction, what the shop has of it, and what the licence grants.
        /// </summary>
        public class RestrictionValidityInfo
        {
            public string Key { get; set; }

            public int Count { get; set; }

            public int Limit { get; set; }
        }

        /// <summary>
        /// The restrictions counted: the key and what counts it.
        /// </summary>
        private static readonly string[][] counted =
        {
            new[] { "products_count", "SELECT COUNT(*) FROM Products" },
            new[] { "languages_count", "SELECT COUNT(*) FROM Languages" },
            new[] { "skinconditions_count", "SELECT COUNT(*) FROM SkinUsageConditions" },
            // The users working with the shop's database now: the machines and users of the
            // database server's sessions on it, at least the one asking.
            new[] { "currentmanager_count", "SELECT GREATEST(1, COUNT(DISTINCT USER, SUBSTRING_INDEX(HOST, ':', 1))) FROM information_schema.PROCESSLIST WHERE DB = DATABASE()" }
        };

        public static RestrictionsInfo CheckRestrictions(DbEngine dbEngine)
        {
            RestrictionsInfo info = new RestrictionsInfo();
            object demo = dbEngine.ExecuteScalar(CommandType.Text, "SELECT IsDemo FROM DSG_Licence LIMIT 1");
            if (demo != null && demo != System.DBNull.Value && System.Convert.ToBoolean(demo)) return info;

            Dictionary<string, int> granted = new Dictionary<string, int>();
            using (DbDataReader reader = dbEngine.ExecuteReader(CommandType.Text,
                "SELECT r.RestrictionKey, r.Value FROM DSG_Restrictions r JOIN DSG_Licence l ON l.Licence = r.Licence"))
            {
                while (reader.Read()) granted[reader.GetString(0)] = reader.GetInt32(1);
            }
            foreach (string[] restriction in counted)
            {
                int limit;
                if (!granted.TryGetValue(restriction[0], out limit)) limit = 0;
                int count = System.Convert.ToInt32(dbEngine.ExecuteScalar(CommandType.Text, restriction[1]));
                if (count > limit)
                    info.InvalidRestrictions.Add(new RestrictionValidityInfo { Key = restriction[0], Count = count, Limit = limit });
            }
            return info;
        }
    }
}
