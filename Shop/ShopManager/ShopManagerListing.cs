using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Modules;

namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// The catalogue's tags of the request: the category tree (LevelTree), the product list and
	/// product detail with their paging, the values of a product parameter for the search and the
	/// files of a folder.
	/// </summary>
	public partial class ShopManager
	{
		/// <summary>
		/// The site's settings section of the category trees (web.config).
		/// </summary>
		public const string LevelsTreeSection = "LevelsTree";

		/// <summary>
		/// The orderings a product list takes (query "ordering"): constraints of the business
		/// configuration.
		/// </summary>
		static readonly string[] ProductOrderings = { "Name", "Price", "CatalogueNumber", "DateCreated" };

		List<Product> _Listing;
		object _PagedCollection;
		bool _PagedByItem;
		int _TagPageSize;

		void AddListingTags()
		{
			_Tags["LevelTree"] = LevelTree;
			_Tags["GetProductList"] = p => PagedProducts(p, false);
			_Tags["GetProduct"] = p => PagedProducts(p, true);
			_Tags["GetProductItem"] = ProductItem;
			_Tags["GetParamSearchValues"] = p => ParamValues(p, null);
			_Tags["GetParamSearchValuesForCoupledProducts"] = CoupledParamValues;
			_Tags["GetParamSearchItem"] = ParamSearchItem;
			_Tags["GetFileList"] = FileList;
			_Tags["GetFile"] = FileItem;
		}

		/// <summary>
		/// A yes/no parameter (a bool, InShopBoolean or text); when it is missing or Undefined, the
		/// setting of the section LevelsTree; false without either.
		/// </summary>
		bool Flag(InShopModuleParametersTable parameters, string key)
		{
			object value = parameters[key];
			if (value is InShopBoolean) value = (InShopBoolean)value == InShopBoolean.Undefined ? null : (object)((InShopBoolean)value == InShopBoolean.True);
			if (value == null) value = GetConfigValue(LevelsTreeSection, key);
			try
			{
				return value is bool ? (bool)value : (bool)ConvertToSystemType(Convert.ToString(value, CultureInfo.InvariantCulture), typeof(bool));
			}
			catch (FormatException)
			{
				return false;
			}
		}

		/// <summary>
		/// The first of the parameters that is a number above 0, else the setting configKey of the
		/// section LevelsTree; 0 without either.
		/// </summary>
		int Number(InShopModuleParametersTable parameters, string configKey, params string[] keys)
		{
			int number;
			foreach (string key in keys)
				if (int.TryParse(parameters.GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) && number > 0) return number;
			return int.TryParse(Convert.ToString(GetConfigValue(LevelsTreeSection, configKey), CultureInfo.InvariantCulture), out number) && number > 0 ? number : 0;
		}

		/// <summary>
		/// The levels under the root level (RootLevel or IDRootLevel, else the setting IDRootLevel;
		/// the top levels without one) down to DepthLevel (or LevelDepth, else the setting
		/// DepthLevel; 0: all) levels, as a Tree whose Dataobject is the root level (without one an
		/// unsaved level with key 0). Each level carries its product counts (the constraints
		/// ProductCountInLevels and ProductsAllICountInLevel); a level without products is left out
		/// unless ShowEmptyLevels; OrderingType Alphabetical orders the levels by name, otherwise
		/// they keep the shop's order.
		/// </summary>
		object LevelTree(InShopModuleParametersTable parameters)
		{
			int idRoot = Number(parameters, "IDRootLevel", "RootLevel", "IDRootLevel");
			int depth = Number(parameters, "DepthLevel", "DepthLevel", "LevelDepth");
			List<Level> all = CatalogueListing.ReadLevels(BusinessCore);
			IEnumerable<Level> levels = all;
			if (!Flag(parameters, "ShowEmptyLevels")) levels = levels.Where(l => Convert.ToInt32(l.GetConstraintValue("ProductsAllICountInLevel") ?? 0) > 0);
			string ordering = parameters.GetString("OrderingType", null) ?? Convert.ToString(GetConfigValue(LevelsTreeSection, "OrderingType"));
			if ("Alphabetical".Equals(ordering, StringComparison.OrdinalIgnoreCase)) levels = levels.OrderBy(l => l.Name ?? string.Empty, StringComparer.Create(ActualCulture, true));
			Level root = idRoot > 0 ? all.FirstOrDefault(l => l.PrimaryKey == idRoot) : null;
			Tree tree = new Tree(root ?? new Level(BusinessCore));
			if (idRoot <= 0 || root != null) AddLevels(tree, levels.ToList(), root == null ? (int?)null : root.PrimaryKey, depth, 1);
			return tree;
		}

		static void AddLevels(TreeItem item, List<Level> levels, int? idParent, int depth, int level)
		{
			if (depth > 0 && level > depth) return;
			foreach (Level child in levels.Where(l => l.IDParentLevel == idParent))
				AddLevels(item.AddSubItem(child), levels, child.PrimaryKey, depth, level + 1);
		}

		/// <summary>
		/// The level and the levels under it.
		/// </summary>
		List<int> LevelWithSublevels(int id)
		{
			List<Level> levels = new BasicCollection(BusinessCore, "Level").Cast<Level>().ToList();
			List<int> keys = new List<int> { id };
			for (int i = 0; i < keys.Count; i++)
				keys.AddRange(levels.Where(l => l.IDParentLevel == keys[i] && !keys.Contains(l.PrimaryKey)).Select(l => l.PrimaryKey).ToList());
			return keys;
		}

		/// <summary>
		/// The products of the request's list: those of the request's level and the levels under
		/// it, unless the request searches without naming a level (then of any level); those that
		/// the search finds (SearchFilters: its text in the name or catalogue number, the
		/// manufacturer, the value of each param&lt;id&gt;); in the query's ordering (ordering
		/// Name, Price, CatalogueNumber or DateCreated, orderingtype desc), else the shop's.
		/// </summary>
		List<Product> Listing
		{
			get
			{
				if (_Listing != null) return _Listing;
				ShopFilters filters = SearchFilters;
				ProductListQuery query = new ProductListQuery();
				bool search = filters.HasConstraints || filters.HasParamsConstraints;
				if ((!search || QueryString["level"] != null || QueryString["LevelID"] != null) && ActualLevelID > 0)
					query.Levels = LevelWithSublevels(ActualLevelID);
				string text;
				int id;
				if (filters.Constraints.TryGetValue(ShopFilters.SearchKey, out text)) query.SearchText = text;
				if (filters.Constraints.TryGetValue(ShopFilters.ManufacturerKey, out text) && int.TryParse(text, out id)) query.IDManufacturer = id;
				foreach (KeyValuePair<string, string> parameter in filters.ParamsConstraints)
					if (int.TryParse(parameter.Key.Substring(ShopFilters.ParamPrefix.Length), out id)) query.Parameters[id] = parameter.Value;
				string ordering = ProductOrderings.FirstOrDefault(o => o.Equals(QueryString["ordering"], StringComparison.OrdinalIgnoreCase));
				if (ordering != null) query.Ordering = BusinessCore.Config.GetConstraint(ordering);
				query.OrderingDesc = "desc".Equals(QueryString["orderingtype"], StringComparison.OrdinalIgnoreCase);
				return _Listing = CatalogueListing.ReadProducts(BusinessCore, query);
			}
		}

		/// <summary>
		/// The products of the request's list (GetProductList, GetProduct): the request's paged
		/// collection, whose pages have PageSize (the tag's, else the setting) products; those of
		/// a product detail (byItem) have one product each, the one at ActualCollectionItemIndex.
		/// A product detail's collection is empty on the other pages.
		/// </summary>
		SelectedProductCollection PagedProducts(InShopModuleParametersTable parameters, bool byItem)
		{
			SelectedProductCollection products = new SelectedProductCollection();
			if (byItem && !ActualAction.Equals("doviewproductdetail", StringComparison.OrdinalIgnoreCase)) return products;
			int size;
			if (int.TryParse(parameters.GetString("PageSize", null), out size) && size > 0) _TagPageSize = size;
			products.AddRange(Listing.Select(p => new SelectedProduct(p)));
			_PagedCollection = products;
			_PagedByItem = byItem;
			return products;
		}

		/// <summary>
		/// The items of a tag's collection that the request shows: of the paged collection its
		/// page (of a product detail its product), of any other all; first is the index of the
		/// first of them in the collection.
		/// </summary>
		public IList GetCollectionPage(object collection, out int first)
		{
			first = 0;
			IEnumerable all = collection is string ? null : collection as IEnumerable;
			List<object> items = all == null ? new List<object>() : all.Cast<object>().ToList();
			if (collection == null || collection != _PagedCollection) return items;
			first = _PagedByItem ? ActualCollectionItemIndex : (ActualCollectionPageIndex - 1) * ActualCollectionPageSize;
			return items.Skip(first).Take(_PagedByItem ? 1 : ActualCollectionPageSize).ToList();
		}

		/// <summary>
		/// The product that the request's product detail (doviewproductdetail) shows: the one at
		/// ActualCollectionItemIndex of the request's list; null on other pages.
		/// </summary>
		Product ActualProduct
		{
			get
			{
				if (!ActualAction.Equals("doviewproductdetail", StringComparison.OrdinalIgnoreCase)) return null;
				int index = ActualCollectionItemIndex;
				return index < Listing.Count ? Listing[index] : null;
			}
		}

		/// <summary>
		/// The query of the request's list with its ordering, which a link to a product detail of
		/// the list keeps.
		/// </summary>
		Hashtable ListingQuery()
		{
			Hashtable query = BasicSearchQueryForListing;
			foreach (DictionaryEntry value in OrderingQueryString) query[value.Key] = value.Value;
			foreach (DictionaryEntry value in OrderingTypeQueryString) query[value.Key] = value.Value;
			return query;
		}

		/// <summary>
		/// The price (in the root currency) in the visitor's currency (ActualCurrencyID), by its
		/// RootCurrencyExchangeRate (root currency units for one), with its name; in the root
		/// currency where the visitor's has no rate.
		/// </summary>
		string FormatPrice(decimal price)
		{
			List<Currency> currencies = BusinessCore.GetCurrencies().ToList();
			Currency currency = currencies.FirstOrDefault(c => c.IDCurrency == ActualCurrencyID && c.RootCurrencyExchangeRate > 0)
				?? currencies.FirstOrDefault(c => c.IsRoot);
			if (currency != null && !currency.IsRoot) price /= (decimal)currency.RootCurrencyExchangeRate;
			return price.ToString("N2", ActualCulture) + (currency == null ? string.Empty : " " + currency.Name);
		}

		/// <summary>
		/// A product of a list (Item, a SelectedProduct at ItemIndex of the list): in a product
		/// detail (CollectionAction doviewproductdetail) its name, catalogue number, price and
		/// description; in a list its name linking to its detail (the list's query and ordering
		/// with itemIdx), its catalogue number and price.
		/// </summary>
		object ProductItem(InShopModuleParametersTable parameters)
		{
			SelectedProduct selected = parameters["Item"] as SelectedProduct;
			Product product = selected == null ? null : selected.Product as Product;
			if (product == null) return string.Empty;
			string name = HttpUtility.HtmlEncode(product.Name);
			string facts = "<span class=\"cataloguenumber\">" + HttpUtility.HtmlEncode(product.CatalogueNumber) + "</span> <span class=\"price\">"
				+ HttpUtility.HtmlEncode(FormatPrice(product.Price)) + "</span>";
			if ("doviewproductdetail".Equals(parameters.GetString("CollectionAction", null), StringComparison.OrdinalIgnoreCase))
				return "<h2 class=\"productname\">" + name + "</h2><p>" + facts + "</p><div class=\"description\">" + product.Description + "</div>";
			Hashtable query = ListingQuery();
			query["itemIdx"] = parameters["ItemIndex"];
			return "<a class=\"productname\" href=\"" + HttpUtility.HtmlAttributeEncode(new UrlBuilder("doviewproductdetail", query).Url) + "\">" + name + "</a> " + facts;
		}

		/// <summary>
		/// The text values of the product parameter ParamID that products have (of those given,
		/// null: of any product; with ParamSearchEnabled only those of the request's list, whose
		/// search the values narrow): a PropertyStringValueCollection of the property, in the shop's
		/// order of the values, or by their text with Ordering Name.
		/// </summary>
		List<PropertyTextValue> ParamValues(InShopModuleParametersTable parameters, ICollection<int> products)
		{
			int id;
			Property property = int.TryParse(parameters.GetString("ParamID", null), out id) && id > 0 ? (Property)BusinessObjects.Find(BusinessCore, "Property", id) : null;
			if (property == null) return new List<PropertyTextValue>();
			if (Flag(parameters, "ParamSearchEnabled"))
			{
				HashSet<int> listed = new HashSet<int>(Listing.Select(p => p.PrimaryKey));
				products = products == null ? listed.ToList() : products.Where(listed.Contains).ToList();
			}
			HashSet<int> used = CatalogueListing.ReadUsedTextValues(BusinessCore, id, products);
			List<PropertyTextValue> values = new PropertyStringValueCollection(BusinessCore, "PropertyTextValue", property).Cast<PropertyTextValue>()
				.Where(v => used.Contains(v.PrimaryKey)).ToList();
			if ("Name".Equals(parameters.GetString("Ordering", null), StringComparison.OrdinalIgnoreCase))
				values = values.OrderBy(v => v.Value, StringComparer.Create(ActualCulture, true)).ToList();
			return values;
		}

		/// <summary>
		/// ParamValues of the products coupled with the product IDProduct (without it, the one the
		/// request's product detail shows) by the coupling Type (any without it).
		/// </summary>
		object CoupledParamValues(InShopModuleParametersTable parameters)
		{
			int id;
			if (!int.TryParse(parameters.GetString("IDProduct", null), out id))
			{
				Product shown = ActualProduct;
				id = shown == null ? 0 : shown.PrimaryKey;
			}
			return ParamValues(parameters, CatalogueListing.ReadCoupledProducts(BusinessCore, id, parameters.GetString("Type", null)));
		}

		/// <summary>
		/// A value of a parameter (Item, a PropertyTextValue) linking to the search by it: the
		/// collection's action (DoSearch) with param&lt;id&gt;=value, and the request's search
		/// with ParamSearchEnabled. The value that the request searches by has class "selected".
		/// </summary>
		object ParamSearchItem(InShopModuleParametersTable parameters)
		{
			PropertyTextValue value = parameters["Item"] as PropertyTextValue;
			if (value == null) return string.Empty;
			string key = ShopFilters.ParamPrefix + value.IDProperty.ToString(CultureInfo.InvariantCulture);
			Hashtable query = Flag(parameters, "ParamSearchEnabled") ? BasicSearchQueryForListing : new Hashtable();
			query[key] = value.Value;
			string searched;
			bool selected = SearchFilters.ParamsConstraints.TryGetValue(key, out searched) && searched == value.Value;
			return "<a href=\"" + HttpUtility.HtmlAttributeEncode(new UrlBuilder(parameters.GetString("CollectionAction", "DoSearch"), query).Url) + "\""
				+ (selected ? " class=\"selected\"" : string.Empty) + ">" + HttpUtility.HtmlEncode(value.Value) + "</a>";
		}

		/// <summary>
		/// A folder of the site: "~/files" and "/files" as they are, "files" as "~/files".
		/// </summary>
		static string SiteVirtualFolder(string path)
		{
			path = path.TrimEnd('/');
			return path.StartsWith("~") || path.StartsWith("/") ? path : "~/" + path;
		}

		/// <summary>
		/// The files of the site's folder Path (e.g. "~/files") whose names match Filter (e.g.
		/// "*.pdf"; all without it), by name; none for a folder that is missing or outside the
		/// site.
		/// </summary>
		object FileList(InShopModuleParametersTable parameters)
		{
			List<FileInfo> files = new List<FileInfo>();
			string path = parameters.GetString("Path", null);
			if (path == null || path.Contains("..")) return files;
			try
			{
				string folder = HttpContext.Current != null ? HttpContext.Current.Server.MapPath(SiteVirtualFolder(path)) : HostingEnvironment.MapPath(SiteVirtualFolder(path));
				if (folder == null || !Path.GetFullPath(folder).StartsWith(Path.GetFullPath(HttpRuntime.AppDomainAppPath)) || !Directory.Exists(folder)) return files;
				files.AddRange(new DirectoryInfo(folder).GetFiles(parameters.GetString("Filter", "*")).OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase));
			}
			catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is HttpException || e is IOException)
			{
			}
			return files;
		}

		/// <summary>
		/// A file of the list (Item, a FileInfo of the folder Path): its name linking to it, and
		/// its size.
		/// </summary>
		object FileItem(InShopModuleParametersTable parameters)
		{
			FileInfo file = parameters["Item"] as FileInfo;
			string path = parameters.GetString("Path", null);
			if (file == null || path == null) return string.Empty;
			string url = UrlPath.MakeVirtualPathAppAbsolute(SiteVirtualFolder(path) + "/" + Uri.EscapeDataString(file.Name));
			string size = file.Length < 1024 ? file.Length.ToString(CultureInfo.InvariantCulture) + " B" : (file.Length / 1024.0).ToString("0.#", ActualCulture) + " kB";
			return "<a href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\">" + HttpUtility.HtmlEncode(file.Name) + "</a> <span class=\"filesize\">" + size + "</span>";
		}
	}
}
