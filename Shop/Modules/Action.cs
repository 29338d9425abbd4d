/*
 * Defines the Action server tag on the shop's tag provider base. Its only own member is a
 * read-only Name that always returns "action".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;

using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules
{
    [ToolboxData("<{0}:Action runat=server />")]
    public class Action : InShopBaseTagProvider
    {
        /// <summary>
        /// There is no setter, so markup cannot change this value.
        /// </summary>
        private string _name = "action";

        [Bindable(true),
        Category("Data"),
        NotParseable(true)]
        public string Name { get { return _name; } }
    }
}
