/*
 * Provides a naming container that renders only its children, with no wrapping element; Pager
 * instantiates its template into it.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Quaretix.InShop.Modules
{
    public class LayoutContainer : WebControl, INamingContainer
    {

        /// <summary>
        /// Left empty, together with RenderEndTag, so the WebControl outer tag is never written.
        /// </summary>
        public override void RenderBeginTag(System.Web.UI.HtmlTextWriter writer)
        {
        }

        public override void RenderEndTag(System.Web.UI.HtmlTextWriter writer)
        {
        }
    }
}
