/*
 * Renders the shop's catalogue controls against the seeded server database and checks the HTML
 * they produce. The checks cover category trees with item counts, a product list and detail paged
 * by a Pager, prices in a changed currency, parameter values as search links and a folder's file
 * list. A dictionary holds one visitor's state: actions run through NewManager change it, and
 * later pages built on the same dictionary show the result. Products builds its controls inside a
 * factory, so every Run gets fresh ones.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using Quaretix.InShop.Modules;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The catalogue's controls with the ShopManager on the seeded shop on the server
	/// (db/seed.sql): the category trees, a product list and detail paged by the
	/// Pager, the values of a parameter and the files of a folder.
	/// </summary>
	public partial class ShopPageTests
	{
		/// <summary>
		/// Runs DoChangeLevel for the level through a manager on a new dictionary and returns that
		/// dictionary, which then carries the visitor's current level into a page.
		/// </summary>
		static Dictionary<string, object> VisitorInLevel(int level)
		{
			Dictionary<string, object> visitor = new Dictionary<string, object>();
			NewManager(visitor).RunAction("DoChangeLevel", new Hashtable { { "level", level } });
			return visitor;
		}

		[Fact]
		public void CategoryTreesShowTheLevelsTheirCountsAndTheVisitorsLevelSelected()
		{
			// LevelBasicTree counts include sub-levels, so Oblečení shows 9: the 7 of Trika plus
			// the 2 of Mikiny. Trika, the visitor's level, is marked selected.
			string html = Render(NewPage(VisitorInLevel(2)), new LevelBasicTree { LevelDepth = 3, ShowItemCount = true, ShowItemsCountSubLevelsInclude = "true" },
				new LevelTree { ItemsCount = true }, new LevelMenu { DepthLevel = 1, ItemsCountSubLevelsInclude = InShopBoolean.True });
			Assert.Contains("<li class=\"expanded\"><img src=\"/layout/Img/minus.gif\" alt=\"\" /> <a href=\"/scripts/shop.aspx?action=DoChangeLevel&amp;level=1\">Oblečen&#237;(9)</a>"
				+ "<ul><li class=\"selected\"><img src=\"/layout/Img/ctv.gif\" alt=\"\" /> <a href=\"/scripts/shop.aspx?action=DoChangeLevel&amp;level=2\">Trika(7/7)</a></li>", html);
			Assert.Contains("<ul><li class=\"expanded\"><a href=\"/scripts/shop.aspx?action=DoChangeLevel&amp;level=1\">Oblečen&#237;</a><ul><li class=\"selected\">"
				+ "<a href=\"/scripts/shop.aspx?action=DoChangeLevel&amp;level=2\">Trika (7)</a></li><li><a href=\"/scripts/shop.aspx?action=DoChangeLevel&amp;level=3\">Mikiny (2)</a></li></ul></li>", html);
			// LevelMenu links carry a LevelID parameter instead of level; the DoChangeLevel below
			// accepts LevelID too, here as the string 3, and selects Mikiny.
			Assert.Contains("<div class=\"menu\"><ul><li><a href=\"/scripts/shop.aspx?action=DoChangeLevel&amp;LevelID=1\">Oblečen&#237; (9)</a></li>"
				+ "<li><a href=\"/scripts/shop.aspx?action=DoChangeLevel&amp;LevelID=4\">Doplňky (2)</a></li></ul></div>", html);
			Dictionary<string, object> visitor = new Dictionary<string, object>();
			NewManager(visitor).RunAction("DoChangeLevel", new Hashtable { { "LevelID", "3" } });
			Assert.Contains("<li class=\"selected\"><a href=\"/scripts/shop.aspx?action=DoChangeLevel&amp;level=3\">Mikiny (2)</a>", Render(NewPage(visitor), new LevelTree { ItemsCount = true }));
		}

		static IEnumerable<Control> Products(bool detail)
		{
			// Both providers page by 4; GetProduct renders one item's detail and GetProductList a
			// page of items.
			InShopBaseCollectionTagProvider products = detail ? (InShopBaseCollectionTagProvider)new GetProduct { PageSize = "4" } : new GetProductList { PageSize = "4" };
			products.ItemTemplate = new CompiledTemplateBuilder(c => c.Controls.Add(new GetProductItem()));
			products.FooterTemplate = new CompiledTemplateBuilder(c => c.Controls.Add(new Pager
			{
				Layout = new CompiledTemplateBuilder(l =>
				{
					// Each pager link is an image: SuccImg when the link leads somewhere and the
					// _off image when it does not, as page 1's First and the last page's Next
					// show.
					foreach (string link in new[] { "First", "Previous", "Next", "Last", "Up" })
						l.Controls.Add(new IncludeLinkedImage { ID = link, SuccImg = "~/layout/Img/" + link + ".png", AltImg = "~/layout/Img/" + link + "_off.png" });
				})
			}));
			// A one-item iterator, so each call builds a new provider tree for Run.
			yield return products;
		}

		static string[] Numbers(string html)
		{
			// Catalogue numbers in page order, taken from the text that follows each
			// cataloguenumber class.
			return Regex.Matches(html, "cataloguenumber\">([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
		}

		[Fact]
		public void PagerPagesTheLevelsProductsAndMovesBetweenProductDetails()
		{
			// Seven products in level 2 at four per page: page 1 holds four in descending price
			// order, and Last links to pageindex 2.
			string first = Run(new Dictionary<string, object>(), () => Products(false), "action=DoChangeLevel&level=2&ordering=Price&orderingtype=desc");
			Assert.Equal(new[] { "TR-007", "TR-003", "TR-005", "TR-001" }, Numbers(first));
			Assert.Contains("<img src=\"/layout/Img/First_off.png\" alt=\"First\" />", first);
			Assert.Contains("/scripts/shop.aspx?action=dochangelevel&amp;level=2&amp;ordering=Price&amp;orderingtype=desc&amp;pageindex=2\"><img src=\"/layout/Img/Last.png\"", first);
			Assert.Contains("href=\"/scripts/shop.aspx?action=doviewproductdetail&amp;itemIdx=1&amp;level=2&amp;ordering=Price&amp;orderingtype=desc\">Tričko s potiskem</a>", first);

			// Page 2 holds the remaining three; Next is off and Previous leads to pageindex 1.
			string second = Run(new Dictionary<string, object>(), () => Products(false), "action=dochangelevel&level=2&ordering=Price&orderingtype=desc&pageindex=2");
			Assert.Equal(new[] { "TR-002", "TR-004", "TR-006" }, Numbers(second));
			Assert.Contains("<img src=\"/layout/Img/Next_off.png\" alt=\"Next\" />", second);
			Assert.Contains("pageindex=1\"><img src=\"/layout/Img/Previous.png\"", second);

			// Page 2 of the search for tri holds three items, and First leads back to pageindex 1.
			string search = Run(new Dictionary<string, object>(), () => Products(false), "action=DoSearch&search=tri&pageindex=2");
			Assert.Equal(new[] { "TR-005", "TR-006", "TR-007" }, Numbers(search));
			Assert.Contains("/scripts/shop.aspx?action=dosearch&amp;search=tri&amp;pageindex=1\"><img src=\"/layout/Img/First.png\"", search);

			// itemIdx is 0-based over the level sorted by price: 4 is TR-005, Previous is 3, and
			// Last is 6, the seventh item. Up returns to page 2, because item 4 falls on the
			// second page of four.
			string detail = Run(new Dictionary<string, object>(), () => Products(true), "action=doviewproductdetail&level=2&ordering=Price&itemIdx=4");
			Assert.Equal(new[] { "TR-005" }, Numbers(detail));
			Assert.Contains("<div class=\"description\"><p>Na chladnější dny.</p></div>", detail);
			Assert.Contains("action=doviewproductdetail&amp;itemIdx=3&amp;level=2&amp;ordering=Price\"><img src=\"/layout/Img/Previous.png\"", detail);
			Assert.Contains("action=doviewproductdetail&amp;itemIdx=6&amp;level=2&amp;ordering=Price\"><img src=\"/layout/Img/Last.png\"", detail);
			Assert.Contains("action=dochangelevel&amp;level=2&amp;pageindex=2\"><img src=\"/layout/Img/Up.png\"", detail);
		}

		[Fact]
		public void ADetailLinkPastTheEndOfItsListShowsTheLastItemAndAnEmptyListNone()
		{
			// An index past the end shows the last item, TR-007, with Next off; a level with no
			// products shows no item at all.
			string past = Run(new Dictionary<string, object>(), () => Products(true), "action=doviewproductdetail&level=2&ordering=Price&itemIdx=99");
			Assert.Equal(new[] { "TR-007" }, Numbers(past));
			Assert.Contains("<img src=\"/layout/Img/Next_off.png\" alt=\"Next\" />", past);
			string empty = Run(new Dictionary<string, object>(), () => Products(true), "action=doviewproductdetail&level=999&itemIdx=0");
			Assert.Empty(Numbers(empty));
			Assert.Contains("<img src=\"/layout/Img/Next_off.png\" alt=\"Next\" />", empty);
		}

		[Fact]
		public void PricesShowInTheVisitorsCurrency()
		{
			Quaretix.InShop.DBEngine.DbEngine server = new Quaretix.InShop.DBEngine.DbEngine(ServerConnectionString);
			// Adds a second currency with exchange rate 25 to the root currency; the finally block
			// deletes it again.
			server.ExecuteNonQuery(System.Data.CommandType.Text, "INSERT INTO Currencies (IDCurrency, Name, RootCurrencyExchangeRate, IsRoot) VALUES (2, 'EUR', 25, 0)");
			try
			{
				Dictionary<string, object> visitor = new Dictionary<string, object>();
				Assert.Contains("<span class=\"price\">449,00 Kč</span>", Run(visitor, () => Products(false), "action=DoChangeLevel&level=2&ordering=Price&orderingtype=desc"));
				NewManager(visitor).RunAction("DoChangeCurrency", new Hashtable { { "currency", "2" } });
				// 449,00 Kč divided by 25 gives 17,96 EUR; the detail's 13,96 EUR is 349 Kč at the
				// same rate.
				Assert.Contains("<span class=\"price\">17,96 EUR</span>", Run(visitor, () => Products(false), "action=DoChangeLevel&level=2&ordering=Price&orderingtype=desc"));
				Assert.Contains("<span class=\"price\">13,96 EUR</span>", Run(visitor, () => Products(true), "action=doviewproductdetail&level=2&ordering=Price&itemIdx=4"));
			}
			finally
			{
				server.ExecuteNonQuery(System.Data.CommandType.Text, "DELETE FROM Currencies WHERE IDCurrency = 2");
			}
		}

		[Fact]
		public void ParameterValuesLinkToTheSearchAndFileListShowsTheFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "shop-files-test");
			Directory.CreateDirectory(folder);
			// Each file holds its own name, so a.txt is 5 bytes; it is written after b.txt but
			// listed first.
			foreach (string name in new[] { "b.txt", "a.txt", "c.png" }) File.WriteAllText(Path.Combine(folder, name), name);
			string html = Run(new Dictionary<string, object>(), () => new Control[]
			{
				new GetParamSearchValues { ParamID = "3" }, new GetParamSearchValues { ParamID = "3", Ordering = "Name" },
				new GetParamSearchValuesForCoupledProducts { IDProduct = "1", ParamID = "1", Type = "alternative" },
				new GetFileList { Path = "~/shop-files-test", Filter = "*.txt" },
			}, "action=DoSearch&param3=M");
			// param3=M in the query marks the M link selected.
			Assert.Contains("<ul class=\"getparamsearchvalues\"><li><a href=\"/scripts/shop.aspx?action=DoSearch&amp;param3=S\">S</a></li>"
				+ "<li><a href=\"/scripts/shop.aspx?action=DoSearch&amp;param3=M\" class=\"selected\">M</a></li><li>", html);
			// The default order gives S, M, L, XL, and Ordering Name gives L, M, S, XL; the
			// coupled-product values of parameter 1 follow. The regex keeps only links that carry
			// param1 or param3.
			Assert.Equal(new[] { "S", "M", "L", "XL", "L", "M", "S", "XL", "bílá", "černá", "modrá" },
				Regex.Matches(html, "href=\"[^\"]*param[13]=[^\"]*\"[^>]*>([^<]*)<").Cast<Match>().Select(m => System.Web.HttpUtility.HtmlDecode(m.Groups[1].Value)).ToArray());
			Assert.Contains("<ul class=\"getfilelist\"><li><a href=\"/shop-files-test/a.txt\">a.txt</a> <span class=\"filesize\">5 B</span></li><li><a href=\"/shop-files-test/b.txt\">b.txt</a>", html);
			// The *.txt filter leaves c.png out of the list.
			Assert.DoesNotContain("c.png", html);
		}
	}
}
