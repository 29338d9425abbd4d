/*
 * Renders a single-line text input whose posted name and ID are the same: UniqueID is overridden
 * to return the bare ID, and Name falls back to that ID when unset. Postback wiring and appearance
 * are added at render time. A non-empty Action becomes an onchange handler that posts the page
 * back with this control as the event target and an "Action=..." argument, and a non-empty
 * CssClass becomes the class attribute. Value passes straight through to the base input.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Quaretix.InShop.Modules {
    public class BasicTextBox : HtmlInputText {
        private string _name = "";
        private string _defaultText;
        private string _CssClass = string.Empty;
        private string _Action = string.Empty;
        private string _ActionParams = string.Empty;

        #region Public Properties

        /// <summary>
        /// UniqueID is the plain ID with no naming-container prefix, so two boxes with the same ID
        /// in different containers share one form key.
        /// </summary>
        public override string UniqueID {
            get {
                return this.ID;
            }
        }

        [ParsingType(ParseType.Text)]
        [Category("Data")]
        [Bindable(true)]
        public override string Value {
            get {
                return base.Value;
            }
            set {
                base.Value = value;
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

        [ParsingType(ParseType.List)]
        [Category("Appearence")]
        [Bindable(true)]
        public string CssClass {
            get { return _CssClass; }
            set { _CssClass = value; }
        }

        [Category("Appearance")]
        [Bindable(true)]
        [ParsingType(ParseType.List)]
        public string Action {
            get { return _Action; }
            set { _Action = value; }
        }

        [Category("Appearance")]
        [Bindable(true)]
        [ParsingType(ParseType.List)]
        public string ActionParams {
            get { return _ActionParams; }
            set { _ActionParams = value; }
        }

        #endregion

        protected override void Render(HtmlTextWriter writer) {
            if (_Action != string.Empty) {
                // The combined string is written back into _ActionParams with the action first,
                // e.g. Action "Save" with ActionParams "id=5" gives "Action=Save;id=5", and with
                // empty ActionParams just "Action=Save".
                _ActionParams = string.IsNullOrEmpty(_ActionParams) ? "Action=" + _Action : "Action=" + _Action + ";" + _ActionParams;
                // GetPostBackEventReference returns a client call that posts the form back, naming
                // this control as the event target and passing the argument built above.
                this.Attributes.Add("onchange", this.Page.ClientScript.GetPostBackEventReference(this, _ActionParams));
            }
            // CssClass is empty by default, so no class attribute is written unless one is set.
            if (!string.IsNullOrEmpty(_CssClass))
                this.Attributes.Add("class", _CssClass);
            base.Render(writer);
        }

    }


}
