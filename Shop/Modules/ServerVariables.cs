/*
 * Defines the ServerVariables server tag as a tag provider with no members of its own.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Quaretix.InShop.Modules
{
    [ToolboxData("<{0}:ServerVariables runat=server />")]
    public class ServerVariables : InShopBaseTagProvider
    {
    }
}
