/*
 * Defines a collection tag that markup configures through ParamID, ParamSearchEnabled and
 * Ordering. Its overrides name GetParamSearchItem as the tag for each element of its collection
 * and DoSearch as the action of the next level. Every setting is held as a string, including the
 * ID and the flag.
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
    [ToolboxData("<{0}:GetParamSearchValues runat=server></{0}:GetParamSearchValues>")]
    public class GetParamSearchValues : InShopBaseCollectionTagProvider
    {

        /// <summary>
        /// This is the default ordering, and only the Ordering setter can replace it.
        /// </summary>
        private string _Ordering = "PropertyTextValue";

        public string Ordering
        {
            get
            {
                return _Ordering;
            }
            set
            {
                // Accepts only "PropertyTextValue" or "Name", in any casing, and stores the value
                // with the casing it was given. Any other value is ignored and the previous
                // ordering stays. A null value throws from ToLower.
                switch (value.ToLower())
                {
                    case "propertytextvalue":
                        {
                            _Ordering = value;
                            break;
                        }
                    case "name":
                        {
                            _Ordering = value;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// The ID is kept as text with a default of "0" and is not parsed or checked here.
        /// </summary>
        private string _ParamID = "0";

        [Category("Appearance"),
        ParsingType(ParseType.FixedPlainText),
        Bindable(true)]
        public string ParamID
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
        /// The flag is kept as text, with a default of "false", so a markup value is stored exactly
        /// as written.
        /// </summary>
        private string _ParamSearchEnabled = "false";

        [Bindable(true),
        ParsingType(ParseType.FixedPlainText),
        Category("Appearance")]
        public string ParamSearchEnabled
        {
            get
            {
                return _ParamSearchEnabled;
            }
            set
            {
                _ParamSearchEnabled = value;
            }
        }




        public override string CollectionItem { get { return "GetParamSearchItem"; } }   // name of the element of the customtag's output collection, that is going to be representetd by customtag above


        #region Documentation
        /// <summary>
        /// Represents the action (and page also) of the next level (grandchild)
        /// </summary>
        #endregion
        public override string CollectionAction { get { return "DoSearch"; } }






    }
}
