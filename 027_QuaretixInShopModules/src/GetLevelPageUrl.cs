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
    /// The toolbox tag name differs from the class name; templates use the GetLevelPageUrl tag.
    /// </summary>
    [ToolboxData("<{0}:GetLevelPageUrl runat=server></{0}:GetLevelPageUrl>")]
    public class GetProductListPageUrl : InShopBaseTagProvider
    {
    }
}
