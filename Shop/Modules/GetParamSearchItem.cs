/*
 * Defines the GetParamSearchItem server tag as a collection item provider that adds nothing to its
 * base.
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
    [ToolboxData("<{0}:GetParamSearchItem runat=server />")]
    public class GetParamSearchItem : InshopBaseCollectionItemProvider
    {
    }
}
