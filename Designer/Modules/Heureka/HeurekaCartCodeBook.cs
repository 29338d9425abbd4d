/*
 * Data shapes for Heureka cart code lists and depots: each code book groups code/title pairs by
 * category, and HeurekaDepot builds a display name.
 */
namespace Quaretix.InShop.Designer.Modules.Heureka
{
    public class HeurekaCartCodeBook
    {
        public BasicCodeEnevelope payment_state;
        public BasicCodeEnevelope payment_type;
        public BasicCodeEnevelope order_state;
        public BasicCodeEnevelope delivery_time;
        public BasicCodeEnevelope delivery_type;
    }

    public class BasicCodeEnevelope
    {
        public Code[] codes;

        /// <summary>
        /// Linear scan using case-sensitive ordinal string equality; returns the first match, or
        /// null if none matches. codes must be set.
        /// </summary>
        public Code FindCode(string code)
        {
            for (int i = 0; i < codes.Length; i++)
            {
                if (code == codes[i].code) 
                    return codes[i];                               
            }
            return null;
        }
    }

    public class Code
    {
        public string code { get; set; }
        public string title { get; set; }
    }

    public class HeurekaDepot
    {
        public int id { get; set; }
        public int type { get; set; }
        public string name { get; set; }
        public string city { get; set; }

        /// <summary>
        /// JavaScriptSerializer skips this computed property. Example: id 12, name "Main", city
        /// "North" gives "12 - Main,North"; an id of 0 or below gives the name alone.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore]
        public string FormatedName
        {
            get
            {
                if (id>0) return string.Format("{0} - {1},{2}", id, name, city);
                else
                    return name;
            }
        }
    }
}
