namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// What the shop's runtime tells about the visitor's request: the language and the search.
	/// </summary>
	public interface IBaseShopManager
	{
		int ActualLanguageID { get; }

		ShopFilters SearchFilters { get; }
	}
}
