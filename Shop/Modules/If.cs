/*
 * Extends the Evaluate tag with two bindable text properties, SuccessResult and AlternativeResult.
 * Both are parsed as fixed plain text and listed in the Data category.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;

namespace Quaretix.InShop.Modules
{
    #region Documentation
    /// <summary>
    /// Allows simple IF evaluation branches
    /// </summary>
    #endregion

    [ToolboxData("<{0}:If runat=server></{0}:If>")]
    public class If : Evaluate
    {
        /// <summary>
        /// Both results stay null when markup does not set them, because no default is given.
        /// </summary>
        private string _SuccessResult;

        [Bindable(true),
		Category("Data"),
		ParsingType(ParseType.FixedPlainText)]
        public string SuccessResult
        {
            get
            {
                return this._SuccessResult;
            }
            set
            {
                this._SuccessResult = value;
            }
        }

        private string _AlternativeResult;

        [ParsingType(ParseType.FixedPlainText),
		Category("Data"),
        Bindable(true)]
        public string AlternativeResult
        {
            get
            {
                return this._AlternativeResult;
            }
            set
            {
                this._AlternativeResult = value;
            }
        }
    }
}
