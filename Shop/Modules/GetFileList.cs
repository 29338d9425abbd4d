/*
 * Defines a collection tag that stores two settable strings, Path and Filter, and names GetFile as
 * the tag that stands for each element of its collection.
 */
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Quaretix.InShop.ShopManager;


namespace Quaretix.InShop.Modules
{
    public class GetFileList : InShopBaseCollectionTagProvider
    {
        private string _Path;

        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }

        private string _Filter;

        public string Filter
        {
            get { return _Filter; }
            set { _Filter = value; }
        }

        /// <summary>
        /// Ties this collection to the GetFile item tag.
        /// </summary>
        public override string CollectionItem
        {
            get { return "GetFile"; }
        }
    }

}
