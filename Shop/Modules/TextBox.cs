/*
 * A single-line field that adds per-visitor storage through the shop manager on top of
 * BasicTextBox. Init renames the ID to Name, switches to a static client ID and fills Value from
 * the stored "<ID>_Value" entry or from DefaultText. Load on a postback stores the posted text
 * when it differs from the stored text. Render only hands off to the base class, which adds the
 * Action and CssClass attributes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules {
    [ToolboxData("<{0}:TextBox runat=server></{0}:TextBox>")]
    public class TextBox : BasicTextBox {
        private Quaretix.InShop.ShopManager.ShopManager _SM;

        /// <summary>
        /// When the current handler is a Page, its ShopManager is taken through IInShopBasePage and
        /// kept; otherwise a new one is created for this box.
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

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            LoadProperties();
        }

        protected override void OnLoad(EventArgs e) {
            // Only saves when the posted value differs from the stored one, so an unchanged field
            // writes nothing back to the stored state.
            if (Page.IsPostBack && LoadPostedData())
                SaveProperties();
            base.OnLoad(e);
        }

        protected override void Render(HtmlTextWriter writer) {
            base.Render(writer);
        }

        /// <summary>
        /// Name falls back to ID, so the static client ID mode is set even without a Name, making
        /// the client id the plain ID. Stored text is used only with view state enabled; otherwise
        /// DefaultText or an empty string is used. Exceptions are swallowed.
        /// </summary>
        protected virtual void LoadProperties() {
            try {
                InShopModuleParametersTable paramz = SM.GetTagParams(this);
                if (!string.IsNullOrEmpty(Name)) {
                    this.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                    this.ID = Name;
                }
                object lValue = null;
                if (EnableViewState
                  && SM.TryLoadViewState(this.ID + "_Value", typeof(string), out lValue))

                    Value = (string)lValue;
                else
                    Value = !string.IsNullOrEmpty(DefaultText) ? DefaultText : string.Empty;
            }
            catch { }
        }

        private bool LoadPostedData() {
            object lPostValue;
            // With view state disabled the method reports no change, so nothing is saved and Value
            // keeps the posted text the base control loaded.
            if (EnableViewState) {
                if ((lPostValue = SM.LoadParamFromPageCache(this.ID)) != null) {
                    string newVal = lPostValue.ToString();
                    // The box's own LoadPostData has put the posted text into Value before Load,
                    // so the posted text is compared with the visitor's stored one.
                    object lStored;
                    if (!SM.TryLoadViewState(this.ID + "_Value", typeof(string), out lStored) || (string)lStored != newVal) {
                        Value = newVal;
                        return true;
                    }
                }
            }
            return false;
        }

        private void SaveProperties() {
            // Uses the same key that LoadProperties reads, so the saved text returns on the
            // visitor's next request.
            SM.SaveViewState(this.ID + "_Value", this.Value);
        }

    }
}
