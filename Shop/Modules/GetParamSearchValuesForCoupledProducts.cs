/*
 * Extends GetParamSearchValues with IDProduct and Type, and redeclares Ordering, ParamID and
 * Restrictions with new. Because these members hide rather than override the base ones, each has
 * its own field here. Code that holds the object as a GetParamSearchValues reads the base class's
 * values, not the ones set through this type. The item tag and action stay GetParamSearchItem and
 * DoSearch, the same as in the base.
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
    [ToolboxData("<{0}:GetParamSearchValuesForCoupledProducts runat=server></{0}:GetParamSearchValuesForCoupledProducts>")]
    public class GetParamSearchValuesForCoupledProducts : GetParamSearchValues
    {
        public new string Ordering
        {
            get
            {
                return _Ordering;
            }
            set
            {
                // Follows the same rule as the base setter: the two accepted names in any casing
                // are stored, other values are ignored, and null throws.
                switch (value.ToLower())
                {
                    case "propertytextvalue":
                    case "name":
                        _Ordering = value;
                        break;
                }
            }
        }

        /// <summary>
        /// This field is separate from the base class's private _Ordering, so the base Ordering
        /// property never reads it.
        /// </summary>
        private string _Ordering = "PropertyTextValue";

        /// <summary>
        /// Like _Ordering, this ID has its own field with a default of "0", apart from the base
        /// class's field.
        /// </summary>
        private string _ParamID = "0";

        [ParsingType(ParseType.FixedPlainText),
        Category("Appearance"),
        Bindable(true)]
        public new string ParamID
        {
            get
            {
                return _ParamID;
            }
            set
            {
                _ParamID = value;
            }
        }

        /// <summary>
        /// Declared with new, this auto-property hides any inherited member of the same name and
        /// starts as null.
        /// </summary>
        public new string Restrictions { get; set; }

        public override string CollectionItem { get { return "GetParamSearchItem"; } }   // name of the element of the customtag's output collection, that is going to be representetd by customtag above


        #region Documentation
        /// <summary>
        /// Represents the action (and page also) of the next level (grandchild)
        /// </summary>
        #endregion
        public override string CollectionAction { get { return "DoSearch"; } }



        /// <summary>
        /// IDProduct and Type both start as empty strings and are stored exactly as set.
        /// </summary>
        private string _IDProduct = string.Empty;

        [Bindable(true),
        Category("Appearance"),
        ParsingType(ParseType.FixedPlainText)]
        public string IDProduct
        {
            get
            {
                return _IDProduct;
            }
            set
            {
                _IDProduct = value;
            }
        }

        private string _Type = string.Empty;

        [ParsingType(ParseType.FixedPlainText),
        Bindable(true),
        Category("Appearance")]
        public string Type
        {
            get
            {
                return _Type;
            }

            set
            {
                _Type = value;
            }
        }
    }
}
