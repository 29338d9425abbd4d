using System.Collections.Generic;

namespace Quaretix.InShop.Modules.CacheManager
{
    /// <summary>
    /// Keeps objects read from the database by key until the cache is cleared.
    /// </summary>
    public class CacheManager
    {
        private readonly Dictionary<string, object> entries = new Dictionary<string, object>();

        public object this[string key]
        {
            get
            {
                object value;
                lock (entries) return entries.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                lock (entries) entries[key] = value;
            }
        }

        public void ClearCache()
        {
            lock (entries) entries.Clear();
        }
    }
}
