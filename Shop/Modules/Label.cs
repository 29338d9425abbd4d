/*
 * Hands its output to the shop manager. At render time every public property of the control,
 * inherited ones included, that reads as non-null is copied by name into a parameter table.
 * ProcessTag is then called with the type name and that table, and its result is written as a
 * string. Text comes from the inner content or the Text attribute.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

using Quaretix.InShop.Misc.General;
using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules {
  [ToolboxData("<{0}:Label runat=server></{0}:Label>"),
  ParseChildren(true, "Text"), DefaultProperty("Text")]
  public class Label : System.Web.UI.Control
  {
    private Quaretix.InShop.ShopManager.ShopManager _SM;

    private string _text;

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

    [Category("Appearance")]
    [DefaultValue("")]
    [Bindable(true)]
    [Localizable(true)]
    [ParsingType(ParseType.String)]
    [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
    public string Text {
      get { return _text; }
      set { _text = value; }
    }

    protected override void Render(HtmlTextWriter writer) {
      InShopModuleParametersTable paramz=null;
      object o;
      // SM is one of these properties, so reading it resolves the shop manager before ProcessTag
      // is called, and, when non-null, the manager goes into the table too.
      foreach (PropertyInfo pi in this.GetType().GetProperties()) {
        o = pi.GetValue(this, null);
        if (o!=null) {
          if (paramz == null) paramz = new InShopModuleParametersTable();
          paramz.Add(pi.Name,o);
        }
      }
      writer.Write(Convert.ToString(SM.ProcessTag(this.GetType().Name,paramz)));
    }//Render

  }
}//namespace
