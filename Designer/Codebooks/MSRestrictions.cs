using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Quaretix.InShop.DBEngine;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// A limit that the licence grants: at most Value of what Key counts.
    /// </summary>
    public class MSRestrictionProxy
    {
        private readonly string key;
        private readonly int value;
        private readonly string licence;

        public MSRestrictionProxy(string key, int value, string licence)
        {
            this.key = key;
            this.value = value;
            this.licence = licence;
        }

        public string Key
        {
            get { return key; }
        }

        public int Value
        {
            get { return value; }
        }

        /// <summary>
        /// The licence that grants the limit.
        /// </summary>
        public string Licence
        {
            get { return licence; }
        }
    }

    /// <summary>
    /// The licence of this installation and the limits it grants, as the database holds them:
    /// table DSG_Licence (one row: the licence's name and whether it is a demo) and table
    /// DSG_Restrictions (the limits). Without rows there is no licence, no demo and no limit,
    /// so whatever needs a limit is not granted. The program's start sets the database.
    /// </summary>
    public class MSRestrictions
    {
        private static readonly MSRestrictions instance = new MSRestrictions();

        private DbEngine dbEngine;
        private bool loaded;
        private bool isDemo;
        private string licence = string.Empty;
        private List<MSRestrictionProxy> restrictionProxyList;

        public static MSRestrictions Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The database that TryLoadData reads.
        /// </summary>
        public DbEngine DbEngine
        {
            get { return dbEngine; }
            set { dbEngine = value; }
        }

        /// <summary>
        /// The last TryLoadData read the database.
        /// </summary>
        public bool Loaded
        {
            get { return loaded; }
        }

        /// <summary>
        /// The licence row says the installation is a demo; false without a row.
        /// </summary>
        public bool IsDemo
        {
            get { return isDemo; }
        }

        /// <summary>
        /// The licence's name; empty without a licence.
        /// </summary>
        public string Licence
        {
            get { return licence; }
        }

        /// <summary>
        /// The limits granted; null until loaded.
        /// </summary>
        public List<MSRestrictionProxy> RestrictionProxyList
        {
            get { return restrictionProxyList; }
        }

        /// <summary>
        /// Reads the licence and its limits again. Without a database nothing is read and
        /// nothing is granted; a failed read leaves the restrictions not loaded and throws.
        /// </summary>
        public void TryLoadData()
        {
            loaded = false;
            isDemo = false;
            licence = string.Empty;
            restrictionProxyList = null;
            if (dbEngine == null) return;

            using (DbDataReader reader = dbEngine.ExecuteReader(CommandType.Text, "SELECT Licence, IsDemo FROM DSG_Licence"))
            {
                if (reader.Read())
                {
                    licence = reader.GetString(0);
                    isDemo = reader.GetBoolean(1);
                }
            }
            List<MSRestrictionProxy> list = new List<MSRestrictionProxy>();
            using (DbDataReader reader = dbEngine.ExecuteReader(CommandType.Text, "SELECT RestrictionKey, Value, Licence FROM DSG_Restrictions ORDER BY RestrictionKey"))
            {
                while (reader.Read())
                    list.Add(new MSRestrictionProxy(reader.GetString(0), reader.GetInt32(1), reader.GetString(2)));
            }
            restrictionProxyList = list;
            loaded = true;
        }
    }
}
