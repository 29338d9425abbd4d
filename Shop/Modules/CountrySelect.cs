/*
 * Country-picker server tag built on InshopSelectProvider. It holds three text options that can be
 * set in markup: Ordering, which defaults to "alpha", and ShowOnly and Exclude, which stay null
 * until set. Nothing in this class reads these options.
 */
using System.Web.UI;
using System.CodeDom;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.ShopManager;
using squishyWARE.WebComponents.squishyTREE;
using squishyWARE.WebComponents;

namespace Quaretix.InShop.Modules
{
    [ToolboxData("<{0}:CountrySelect runat=server />")]
    public class CountrySelect : InshopSelectProvider
    {
        /// <summary>
        /// Ordering is "alpha" unless the markup sets another value.
        /// </summary>
        private string _Ordering = "alpha";
        private string _ShowOnly;
        private string _Exclude;

        public string Ordering
        {
            get
            {
                return _Ordering;
            }
            set
            {
                _Ordering = value;
            }
        }

        public string ShowOnly
        {
            get { return _ShowOnly; }
            set { _ShowOnly = value; }
        }

        public string Exclude
        {
            get { return _Exclude; }
            set { _Exclude = value; }
        }

    }
}
