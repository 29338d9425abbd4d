/*
 * A multi-line text field whose text persists per visitor through the shop manager. BasicTextArea
 * makes UniqueID equal the ID, lets Name fall back to it and resolves the shop manager lazily. In
 * Init, TextArea sets the ID to Name and fills Value from the stored "<ID>_Value" entry or from
 * DefaultText. In Load on a postback it compares the posted text with the stored one and saves it
 * when they differ.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules {
    public class BasicTextArea: HtmlTextArea  {
        private Quaretix.InShop.ShopManager.ShopManager _SM;

        private string _name = "";
        private string _defaultText;

        /// <summary>
        /// When the current handler is a Page, its ShopManager is taken through IInShopBasePage and
        /// kept for later calls; otherwise this control creates its own.
        /// </summary>
        public Quaretix.InShop.ShopManager.ShopManager SM {
            get {
                if (_SM == null) {
                    IHttpHandler h = HttpContext.Current.Handler;
                    if (h is System.Web.UI.Page) _SM = (h as Quaretix.InShop.ShopManager.IInShopBasePage).ShopManager;
                    else _SM = new Quaretix.InShop.ShopManager.ShopManager();
                }
                return _SM;
            }
        }

        #region Public Properties

        public override string UniqueID {
            get {
                return this.ID;
            }
        }

        [ParsingType(ParseType.String)]
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        public string DefaultText {
            get {
                return _defaultText;
            }
            set {
                _defaultText = value;
            }
        }

        [ParsingType(ParseType.String)]
        [Bindable(true)]
        [DefaultValue("")]
        [Category("Data")]
        public override string Name {
            // Without a Name the field posts under its ID (= UniqueID), not under an empty name.
            get {
                return string.IsNullOrEmpty(_name) ? this.ID : _name;
            }
            set {
                _name = value;
            }
        }

        #endregion

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            this.EnsureChildControls();
        }

        protected override void Render(HtmlTextWriter writer) {
            this.EnsureChildControls();
            base.Render(writer);
        }
    }

    [ToolboxData("<{0}:TextArea runat=server></{0}:TextArea>")]
    public class TextArea : BasicTextArea {

        /// <summary>
        /// LoadProperties runs after base.OnInit, so the ID and the initial Value are in place
        /// before Load reads posted data under that ID.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            LoadProperties();
        }


        protected virtual void LoadProperties() {
            try {
                InShopModuleParametersTable paramz = SM.GetTagParams(this);
                // Unlike TextBox, the client ID mode is left unchanged here.
                if (!string.IsNullOrEmpty(Name))
                    this.ID = Name;
                object lValue = null;
                // Stored text is used only with view state enabled and a string stored under
                // "<ID>_Value"; otherwise DefaultText is used, or an empty string when that is
                // null or empty. Exceptions are swallowed, leaving Value as it was.
                if (EnableViewState
                  && SM.TryLoadViewState(this.ID + "_Value", typeof(string), out lValue))

                    Value = (string)lValue;
                else
                    Value = !string.IsNullOrEmpty(DefaultText) ? DefaultText : string.Empty;
            }
            catch { }
        }

        /// <summary>
        /// This check does not look at EnableViewState, so a posted change is saved even when view
        /// state is disabled.
        /// </summary>
        private bool LoadPostedData() {
            object lPostValue;
            if ((lPostValue = SM.LoadParamFromPageCache(this.ID)) != null) {
                string newVal = lPostValue.ToString();
                // Returns true only when the posted text differs from the visitor's stored one,
                // which is the only time SaveProperties runs (the area's own LoadPostData has
                // already put the posted text into Value before Load).
                object lStored;
                if (!SM.TryLoadViewState(this.ID + "_Value", typeof(string), out lStored) || (string)lStored != newVal) {
                    Value = newVal;
                    return true;
                }
            }
            return false;
        }

        private void SaveProperties() {
            // Uses the same key that LoadProperties reads on the next request.
            SM.SaveViewState(this.ID + "_Value", this.Value);
        }

        protected override void OnLoad(EventArgs e) {
            if (this.Page.IsPostBack)
                if (LoadPostedData())
                    SaveProperties();
            base.OnLoad(e);
        }
    }

}
