/*
 * Outputs the shop manager's current collection page size as the value of the GetPageSize tag.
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
    [ToolboxData("<{0}:GetPageSize runat=server/>")]
    public class GetPageSize : InShopBaseTagProvider
    {
        /// <summary>
        /// Ignores both the tag name and the parameters, so the output depends only on SM.
        /// </summary>
        protected override object DoProcessTag(string tagName, InShopModuleParametersTable parameters)
        {


            return this.SM.ActualCollectionPageSize;   // representation of tag

        }
    }
}
