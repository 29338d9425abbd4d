/*
 * Writes a text held by the base tag provider, adapted to the page type. Nothing is written when
 * the text is empty. On a text-template page, HTML is turned into plain text and then
 * HTML-decoded. On other pages, plain text is HTML-encoded, while text judged to be HTML is
 * written unchanged.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

using Quaretix.InShop.Misc.General;

namespace Quaretix.InShop.Modules {
  [ToolboxData("<{0}:GetText runat=server />")]
  public class GetText : InShopBaseTagProvider {
    private string textID = string.Empty;

    [ParsingType(ParseType.List)]
    [Bindable(true)]
    public string TextID {
      get { return textID;}
      set { textID = value;}
    }

    private bool htmlDisabled;

    public bool HtmlDisabled {
      get { return htmlDisabled; }
      set { htmlDisabled = value; }
    }

    protected override void Render(HtmlTextWriter output) {
      EnsureChildControls();
      if (this.Text == null || this.Text == string.Empty) {
        return;
      }
      if ((Page as Quaretix.InShop.ShopManager.ShopBasePage).IsTextTemplate) {
        if (SafeHtml.IsHtml(this.Text)) {
          this.Text = SafeHtml.HTMLToPlainText(Text);
          this.Text = HttpUtility.HtmlDecode(Text);
        }
      } else {
        if (!SafeHtml.IsHtml(this.Text))
          this.Text = HttpUtility.HtmlEncode(Text);
      }
      output.Write(this.Text);
    }//Render

  }
}//namespace
