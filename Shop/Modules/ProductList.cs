namespace Quaretix.InShop.Modules
{
	/// <summary>
	/// The products of the request's list (a level's, or what a search finds), a page of them:
	/// the collection that the request pages (a Pager in its FooterTemplate pages it by
	/// DoChangeLevel, DoSearch while searching). PageSize: products on a page (empty: the site's
	/// setting Paging/PageSize). Items render through GetProductItem, linking to their detail.
	/// </summary>
	public class GetProductList : InShopBaseCollectionTagProvider
	{
		[ParsingType(ParseType.Int)]
		public string PageSize { get; set; }

		public override string CollectionItem
		{
			get { return "GetProductItem"; }
		}

		public override string CollectionAction
		{
			get { return "DoChangeLevel"; }
		}
	}

	/// <summary>
	/// The product detail (doviewproductdetail): the product at itemIdx of the request's list,
	/// whose products are its pages (a Pager in its template moves between them; its Up goes to
	/// the list's page, ParentCollectionAction DoChangeLevel). PageSize: as the list's, for Up.
	/// </summary>
	public class GetProduct : InShopBaseCollectionTagProvider
	{
		public GetProduct()
		{
			ParentCollectionAction = "DoChangeLevel";
		}

		[ParsingType(ParseType.Int)]
		public string PageSize { get; set; }

		public override string CollectionItem
		{
			get { return "GetProductItem"; }
		}

		public override string CollectionAction
		{
			get { return "doviewproductdetail"; }
		}
	}

	/// <summary>
	/// A product of GetProductList (its name linking to its detail, catalogue number and price) or
	/// of GetProduct (with its description).
	/// </summary>
	public class GetProductItem : InshopBaseCollectionItemProvider
	{
	}
}
