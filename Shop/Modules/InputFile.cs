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
    /// File input whose UniqueID is its plain ID, so the posted field has no naming container
    /// prefix.
    /// </summary>
    [ToolboxData("<{0}:InputFile runat=server />")]
    public class InputFile : System.Web.UI.HtmlControls.HtmlInputFile
    {
        public override string UniqueID
        {
            get
            {
                return this.ID;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (this.IDFromName)
            {
                // A static client ID makes the rendered id equal to the ID set from Name below.
                this.ClientIDMode = ClientIDMode.Static;

                // An empty Name keeps the ID given in markup.
                if (!string.IsNullOrEmpty(Name))
                    this.ID = Name;
            }
        }

        private bool _IDFromName = false;
        /// <summary>
        /// IDFromName
        /// </summary>
        [DefaultValue(false),
		Category("Appearance"),
		Bindable(true)]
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
        [DefaultValue(""),
		ParsingType(ParseType.FixedPlainText),
        Category("Appearance"),
        Bindable(true)]
        public override string Name
        {
            get
            {
                // Name lives in a field; it is the rendered name attribute, the ID when no Name is
                // given (an empty name would post nothing).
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
        [Bindable(true),
		Category("Data"),
		ParsingType(ParseType.FixedPlainText)]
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
        /// The page's manager when the handler is a Page; otherwise a new manager just for this
        /// control.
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
