/*
 * Defines the GetResponseProperty server tag as a tag provider with no members of its own, so it
 * relies entirely on its base.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules
{
    [ToolboxData("<{0}:GetResponseProperty runat=server />")]
    public class GetResponseProperty : InShopBaseTagProvider
    {
    }
}
