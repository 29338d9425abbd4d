/*
 * A checkbox whose checked state persists per visitor through the shop manager, not only through
 * the form. BasicCheckBox gives each instance a fresh GUID as its ID, makes UniqueID equal that ID
 * and lets Name fall back to it. In Init, CheckBox moves the ID to Name and restores Checked from
 * the stored "<ID>_Checked" value or from DefaultChecked. In Load on a postback it reads the
 * posted value through the shop manager and stores the result, then attaches an onclick postback
 * when Action is set. Render follows the box with a hidden hfch_ marker so a posted form can show
 * that a box was unchecked.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules {
    public class BasicCheckBox : HtmlInputCheckBox {

        public BasicCheckBox()
            : base() {
            // ID starts as a new GUID, so before markup sets an ID or Name, the Name fallback and
            // the posted key are already non-empty and differ per instance.
            this.ID = Guid.NewGuid().ToString();
        }

        private string _name;
        /// <summary>
        /// Held as text and turned into a bool by the shop manager's ConvertToSystemType in
        /// LoadProperties; the default "false" leaves the box unchecked.
        /// </summary>
        private string _defaultChecked = "false";
        private string _Action = string.Empty;
        private string _ActionParams = string.Empty;

        #region Public Properties

        public override string UniqueID {
            get {
                return this.ID;
            }
        }

        [DefaultValue("")]
        [Bindable(true)]
        [Category("Appearance")]
        [ParsingType(ParseType.List)]
        public string DefaultChecked {
            get {
                return _defaultChecked;
            }
            set {
                _defaultChecked = value;
            }
        }

        [Bindable(true)]
        [ParsingType(ParseType.String)]
        [Category("Appearance")]
        [DefaultValue("")]
        public override string Name {
            // Without a Name the box posts under its ID (= UniqueID), not under an empty name.
            get {
                return string.IsNullOrEmpty(_name) ? this.ID : _name;
            }
            set {
                _name = value;
            }
        }

        [Bindable(true)]
        [Category("Data")]
        [ParsingType(ParseType.String)]
        public override string Value {
            get {
                return base.Value;
            }
            set {
                base.Value = value;
            }
        }


        [Category("Appearance")]
        [ParsingType(ParseType.List)]
        [Bindable(true)]
        public string Action {
            get { return _Action; }
            set { _Action = value; }
        }

        [ParsingType(ParseType.List)]
        [Category("Appearance")]
        [Bindable(true)]
        public string ActionParams {
            get { return _ActionParams; }
            set { _ActionParams = value; }
        }

        #endregion

    }

    [ToolboxData("<{0}:CheckBox runat=server></{0}:CheckBox>")]
    public class CheckBox: BasicCheckBox {    
        private Quaretix.InShop.ShopManager.ShopManager _SM;

        /// <summary>
        /// Resolved lazily and kept: when the current handler is a Page, that page's ShopManager
        /// (read through IInShopBasePage) is used, so controls on one page share it; otherwise a
        /// new ShopManager is created for this control alone.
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

        /// <summary>
        /// Runs after base.OnInit, so the final ID and initial Checked state are in place before
        /// Load compares or saves anything under that ID.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            LoadProperties();
        }

        protected override void OnLoad(EventArgs e) {
            // State is saved only when LoadPostedData reports something worth storing; with view
            // state disabled nothing is saved.
            if (this.Page.IsPostBack) {
                if (LoadPostedData())
                    SaveProperties();
            }
            if (this.Action != string.Empty) {
                ActionParams = string.IsNullOrEmpty(ActionParams) ? "Action=" + this.Action : "Action=" + this.Action + ";" + ActionParams;
                // Same argument shape as the text box, e.g. Action "Filter" gives "Action=Filter",
                // but here it fires on click; the combined string replaces ActionParams.
                this.Attributes.Add("onclick", this.Page.ClientScript.GetPostBackEventReference(this, ActionParams));
            }
            base.OnLoad(e);
            
        }

        void LoadProperties() {
            try {
                InShopModuleParametersTable paramz = SM.GetTagParams(this);
                // Name falls back to ID, so this branch runs even with no Name set; the ID is then
                // reassigned to itself and only the static client ID mode changes.
                if (!string.IsNullOrEmpty(Name)) {
                    this.ClientIDMode = System.Web.UI.ClientIDMode.Static;
                    this.ID = Name;
                }
                object lValue = null;
                // Stored state wins only with view state enabled and a bool stored under
                // "<ID>_Checked"; any exception in this block is swallowed, leaving Checked as it
                // was.
                if (EnableViewState
                  && SM.TryLoadViewState(this.ID + "_Checked", typeof(bool), out lValue))
                    Checked = (bool)(lValue);
                else
                    Checked = (bool)SM.ConvertToSystemType(DefaultChecked, typeof(bool));
            }
            catch { }
        }

        protected override void Render(HtmlTextWriter writer) {
            base.Render(writer);
            // The marker is written after the box on every render with the value "send", named
            // from Name, which matches the ID set in LoadProperties.
            writer.Write(string.Format("<input type=\"hidden\" name=\"hfch_{0}\" value=\"send\" />", Name));
        }

        private bool LoadPostedData() {
            // With view state disabled the method reports no change, and Checked keeps what
            // LoadProperties set.
            if (EnableViewState) {
                object lPostValue;
                if ((lPostValue = SM.LoadParamFromPageCache(this.ID)) != null) {
                    if (lPostValue.ToString() != string.Empty) {
                        // A checked box is saved as checked.
                        Checked = true;
                        return true;
                    }
                }
                Checked = false;
                // An unchecked box posts nothing, but its hfch_ marker is posted with the form:
                // then the unchecking is saved too.
                return SM.LoadParamFromPageCache("hfch_" + Name) != null;
            }
            return false;
        }

        private void SaveProperties() {
            // Uses the same key that LoadProperties reads, so the saved state comes back on the
            // visitor's next request.
            SM.SaveViewState(this.ID + "_Checked", Checked);
        }

    }
}
