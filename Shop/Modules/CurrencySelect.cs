/*
 * Currency-picker server tag that adds only its own class name and toolbox markup to
 * InShopBaseTagProvider.
 */
using System.Web.UI;
using Quaretix.InShop.ShopManager;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.Modules
{
    [ToolboxData("<{0}:CurrencySelect runat=server />")]
    public class CurrencySelect : InShopBaseTagProvider
    {
    }
}
