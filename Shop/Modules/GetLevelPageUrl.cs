using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Quaretix.InShop.ShopManager;


namespace Quaretix.InShop.Modules
{
    /// <summary>
    /// The address of a level's product list; the tag is the class name, GetProductListPageUrl
    /// (the file keeps its older name GetLevelPageUrl).
    /// </summary>
    [ToolboxData("<{0}:GetProductListPageUrl runat=server></{0}:GetProductListPageUrl>")]
    public class GetProductListPageUrl : InShopBaseTagProvider
    {
    }
}
