using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Web;

namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// A link to the shop's page: ~/scripts/shop.aspx?action=&lt;action&gt;&amp;&lt;key&gt;=&lt;value&gt;…,
	/// made absolute to the site, the parameters in the order of their keys.
	/// </summary>
	public class UrlBuilder
	{
		public const string ShopPage = "~/scripts/shop.aspx";

		readonly string url;

		public UrlBuilder(string action, Hashtable parameters) : this(action, parameters, false) { }

		/// <summary>
		/// withHost: the address with the scheme and host of the current request.
		/// </summary>
		public UrlBuilder(string action, Hashtable parameters, bool withHost)
		{
			StringBuilder query = new StringBuilder();
			if (!string.IsNullOrEmpty(action)) query.Append("action=").Append(HttpUtility.UrlEncode(action));
			if (parameters != null)
			{
				foreach (object key in parameters.Keys.Cast<object>().OrderBy(k => Convert.ToString(k), StringComparer.OrdinalIgnoreCase))
				{
					if (key.ToString().Equals("action", StringComparison.OrdinalIgnoreCase)) continue;
					if (query.Length > 0) query.Append('&');
					query.Append(HttpUtility.UrlEncode(key.ToString())).Append('=')
						.Append(HttpUtility.UrlEncode(Convert.ToString(parameters[key], System.Globalization.CultureInfo.InvariantCulture)));
				}
			}
			string path = UrlPath.MakeVirtualPathAppAbsolute(ShopPage);
			if (withHost && HttpContext.Current != null)
				path = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + path;
			url = query.Length > 0 ? path + "?" + query : path;
		}

		public string Url
		{
			get { return url; }
		}
	}

	/// <summary>
	/// Site paths.
	/// </summary>
	public static class UrlPath
	{
		/// <summary>
		/// "~/…" becomes a path from the server's root under the site's virtual directory ("/" outside
		/// a site); a query or other text after the path is kept as it is. Any other path is
		/// returned as it is.
		/// </summary>
		public static string MakeVirtualPathAppAbsolute(string virtualPath)
		{
			if (string.IsNullOrEmpty(virtualPath) || virtualPath[0] != '~') return virtualPath;
			string root = HttpRuntime.AppDomainAppVirtualPath ?? "/";
			if (!root.EndsWith("/")) root += "/";
			return root + virtualPath.Substring(virtualPath.Length > 1 && virtualPath[1] == '/' ? 2 : 1);
		}
	}
}
