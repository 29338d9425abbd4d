using System;
using System.Web.UI;

namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// The page class of the shop's pages (scripts/shop.aspx): one ShopManager serves the
	/// request's controls, and runs the request's action once the controls have taken the posted
	/// values (LoadComplete).
	/// </summary>
	public class ShopBasePage : Page, IInShopBasePage
	{
		ShopManager _ShopManager;
		bool? _IsTextTemplate;

		/// <summary>
		/// Created over the site's database on first use, unless one is given.
		/// </summary>
		public ShopManager ShopManager
		{
			get
			{
				if (_ShopManager == null) _ShopManager = new ShopManager();
				return _ShopManager;
			}
			set { _ShopManager = value; }
		}

		/// <summary>
		/// Whether the page writes plain text (e.g. the text of an e-mail) rather than HTML: so it
		/// is when set, else when the response's content type is text/plain (the page directive's
		/// ContentType).
		/// </summary>
		public bool IsTextTemplate
		{
			get
			{
				if (_IsTextTemplate != null) return _IsTextTemplate.Value;
				System.Web.HttpContext context = Context;
				return context != null && (context.Response.ContentType ?? string.Empty).StartsWith("text/plain", StringComparison.OrdinalIgnoreCase);
			}
			set { _IsTextTemplate = value; }
		}

		protected override void OnLoadComplete(EventArgs e)
		{
			ShopManager.ProcessActions();
			base.OnLoadComplete(e);
		}
	}
}
