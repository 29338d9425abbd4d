using System.Collections;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// Makes readable addresses ("friendly URLs") for the shop's objects instead of shop.aspx
	/// links.
	/// </summary>
	public interface IFriendlyURLManager
	{
		/// <summary>
		/// False when the object gets no friendly URL; the caller then links to shop.aspx.
		/// idLanguage null: the visitor's language.
		/// </summary>
		bool CreateFriendlyURLForObject(ISObjectBase shopObject, bool forceUseAlias, Hashtable arguments, int? idLanguage,
			ShopInfrastructure infrastructure, bool appAbsolute, out string url);
	}

	/// <summary>
	/// The site's friendly-URL manager; null while the site has none, and then every link goes to
	/// shop.aspx.
	/// </summary>
	public static class FriendlyURLManagerAccessor
	{
		public static IFriendlyURLManager Current { get; set; }
	}
}
