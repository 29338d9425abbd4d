namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// A page of the shop: its controls take the request's ShopManager from it.
	/// </summary>
	public interface IInShopBasePage
	{
		ShopManager ShopManager { get; }
	}
}
