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
    /// <summary>
    /// Hidden input whose UniqueID is its plain ID, so the posted field name does not get the
    /// naming container prefix.
    /// </summary>
    [ToolboxData("<{0}:Hidden runat=server />")]
    public class Hidden : System.Web.UI.HtmlControls.HtmlInputHidden
    {
        public override string UniqueID
        {
            get
            {
                // Because UniqueID is just the ID, two such controls with the same ID in different
                // containers post under the same name.
                return this.ID;
            }
        }

        /// <summary>
        /// The base runs first, then with IDFromName the ID is replaced by Name; an empty Name
        /// keeps the existing ID.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (this.IDFromName)
            {
                if (!string.IsNullOrEmpty(Name))
                    this.ID = Name;
            }
        }

        private bool _IDFromName = false;
        [DefaultValue(false)]
		[Bindable(true)]
        public bool IDFromName
        {
            get
            {
                return _IDFromName;
            }
            set
            {
                _IDFromName = value;
            }
        }

        // fields synchronizes with ContentPlaceHolder control name
        // string for implicit property rendering of assoc. Field Obj.
        private string _Name = "";

        #region Documentation
        /// <summary>
        /// Field name
        /// </summary>
        #endregion
        [DefaultValue("")]
		[ParsingType(ParseType.FixedPlainText),
        Category("Appearance"),
		Bindable(true)]
        public override string Name
        {
            get
            {
                // Name is kept in a field; it is the rendered name attribute, the ID when no Name
                // is given (an empty name would post nothing).
                return string.IsNullOrEmpty(this._Name) ? this.ID : this._Name;
            }
            set
            {
                this._Name = value;
            }
        }




        #region Documentation
        /// <summary>
        /// Content of field
        /// </summary>
        #endregion
        [ParsingType(ParseType.FixedPlainText),
		Category("Data"),
        Bindable(true)]
        public override string Value
        {
            get
            {
                return base.Value;

            }
            set
            {
                base.Value = value;
            }
        }




        private Quaretix.InShop.ShopManager.ShopManager _SM;
        /// <summary>
        /// Same lookup as the pager: the page's manager when the handler is a Page, otherwise a new
        /// one.
        /// </summary>
        public Quaretix.InShop.ShopManager.ShopManager SM
        {
            get
            {
                if (this._SM == null)
                {
                    var handler = HttpContext.Current.Handler;
                    if (handler is Page)
                    {
                        this._SM = (handler as IInShopBasePage).ShopManager;
                    }
                    else
                    {
                        this._SM = new Quaretix.InShop.ShopManager.ShopManager();
                    }
                    
                }


                return this._SM;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // call to GetTagParams by CustomTags\JCL_Value registers ContentPlaceHolder control,
            // which was created at design time and later, when call comes in ExecuteOperation method
            // of TagGenerator2, is tag's modified Value property evaluated and applied on rendered tag as new value attribute
            InShopModuleParametersTable PT = this.SM.GetTagParams(this);

            base.OnLoad(e);
        }
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
    }
}
