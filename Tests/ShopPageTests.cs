/*
 * Renders the shop's web controls against the shop_server database inside this process, in two
 * ways. Render adds controls to a page from NewPage and writes them into an HtmlTextWriter under a
 * short-lived HttpContext, with no page cycle. Run wraps a ShopRequest in a context, makes a new
 * TestPage its handler and calls ProcessRequest, so posted fields and actions take part. Each
 * helper sets HttpContext.Current and clears it in finally. Only the visitor dictionary given to
 * NewManager carries state from one request to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Modules;
using Quaretix.InShop.ShopManager;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The shop's web controls rendered with a ShopManager over the seeded shop on the server
	/// (shop_server): alone into an HtmlTextWriter, or on a shop page run through ASP.NET's page
	/// cycle (GET, then POST of the form) in this process.
	/// </summary>
	public partial class ShopPageTests
	{
		/// <summary>
		/// Every manager here reads this database, so the expected texts, languages, countries and
		/// currency come from its seed data.
		/// </summary>
		const string ServerConnectionString = "Server=127.0.0.1;Port=3306;Database=shop_server;User ID=shop;Password=shop;Character Set=utf8mb4";

		/// <summary>
		/// A static constructor runs before the class is first used, so these domain values are set
		/// before any test creates an HttpContext.
		/// </summary>
		static ShopPageTests()
		{
			// What an ASP.NET host gives its application's domain: the site's folder and path.
			AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath());
			AppDomain.CurrentDomain.SetData(".appVPath", "/");
			AppDomain.CurrentDomain.SetData(".hostingVirtualPath", "/");
			// The framework's folder is taken from the location of the assembly that holds object.
			AppDomain.CurrentDomain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
			AppDomain.CurrentDomain.SetData(".appId", "shop-tests");
		}

		/// <summary>
		/// A request to scripts/shop.aspx: a GET, or a POST of the form fields (with files, as
		/// multipart/form-data).
		/// </summary>
		class ShopRequest : SimpleWorkerRequest
		{
			/// <summary>
			/// body stays null for a GET. Each override below checks it to choose between GET and
			/// POST behaviour.
			/// </summary>
			readonly byte[] body;
			readonly string contentType;

			public ShopRequest(string query, TextWriter output, IDictionary<string, string> form, IDictionary<string, string> files)
				: base("scripts/shop.aspx", query ?? string.Empty, output)
			{
				// Without form fields the request is a GET, and any files passed are ignored.
				if (form == null) return;
				string boundary = "----shoptest";
				StringBuilder text = new StringBuilder();
				foreach (KeyValuePair<string, string> field in form)
					text.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
				foreach (KeyValuePair<string, string> file in files ?? new Dictionary<string, string>())
					text.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Key + "\"; filename=\"" + file.Value
						+ "\"\r\nContent-Type: text/plain\r\n\r\nobsah souboru " + file.Value + "\r\n");
				// The closing boundary ends with two extra hyphens, which marks the last part of
				// the multipart body.
				text.Append("--" + boundary + "--\r\n");
				body = Encoding.UTF8.GetBytes(text.ToString());
				contentType = "multipart/form-data; boundary=" + boundary;
			}

			public override string GetHttpVerbName()
			{
				return body == null ? "GET" : "POST";
			}

			public override string GetKnownRequestHeader(int index)
			{
				// Only Content-Type and Content-Length are supplied for a POST. Every other
				// header, and these two on a GET, come from SimpleWorkerRequest.
				if (body != null && index == HeaderContentType) return contentType;
				if (body != null && index == HeaderContentLength) return body.Length.ToString();
				return base.GetKnownRequestHeader(index);
			}

			public override byte[] GetPreloadedEntityBody()
			{
				return body;
			}

			/// <summary>
			/// The whole body is handed over as preloaded, so the runtime reads no more from the
			/// request. On a GET this holds with a length of zero.
			/// </summary>
			public override bool IsEntireEntityBodyIsPreloaded()
			{
				return true;
			}

			public override int GetTotalEntityBodyLength()
			{
				return body == null ? 0 : body.Length;
			}

			public override int GetPreloadedEntityBodyLength()
			{
				return body == null ? 0 : body.Length;
			}
		}

		/// <summary>
		/// A shop page whose form holds the given controls, made anew for each request.
		/// </summary>
		class TestPage : ShopBasePage
		{
			/// <summary>
			/// A factory rather than a list, so each request gets new control instances. A control
			/// can belong to only one parent, and Run makes a new page per request.
			/// </summary>
			readonly Func<IEnumerable<Control>> controls;

			public TestPage(ShopManager manager, Func<IEnumerable<Control>> controls)
			{
				ShopManager = manager;
				this.controls = controls;
				// The posted event target and argument were not registered by a render of this
				// page instance, so event validation is turned off.
				EnableEventValidation = false;
			}

			protected override void OnInit(EventArgs e)
			{
				// The form and its controls are added in OnInit, before posted data is loaded, so
				// the controls exist to receive their values.
				HtmlForm form = new HtmlForm { ID = "shopform" };
				Controls.Add(form);
				foreach (Control control in controls()) form.Controls.Add(control);
				base.OnInit(e);
			}
		}

		/// <summary>
		/// Each call creates a new manager and infrastructure. A value seen in a later request can
		/// therefore only have been kept in the visitor dictionary.
		/// </summary>
		static ShopManager NewManager(Dictionary<string, object> visitor)
		{
			return new ShopManager(new ShopInfrastructure(new DbEngine(ServerConnectionString)), visitor);
		}

		/// <summary>
		/// Runs the page through ASP.NET for the visitor; the page's HTML.
		/// </summary>
		static string Run(Dictionary<string, object> visitor, Func<IEnumerable<Control>> controls, string query = null,
			IDictionary<string, string> form = null, IDictionary<string, string> files = null)
		{
			StringWriter output = new StringWriter();
			// The response is written into output. The HTML is returned only after Flush, because
			// HttpResponse buffers what the page writes.
			HttpContext context = new HttpContext(new ShopRequest(query, output, form, files));
			HttpContext.Current = context;
			try
			{
				TestPage page = new TestPage(NewManager(visitor), controls);
				context.Handler = page;
				// The page becomes the current handler, as the host makes it (the Pager finds it there).
				typeof(HttpContext).GetMethod("PushHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(context, new object[] { page });
				((IHttpHandler)page).ProcessRequest(context);
				context.Response.Flush();
				return output.ToString();
			}
			finally
			{
				// Clearing the context in finally stops a failed run from leaving it set for the
				// next test.
				HttpContext.Current = null;
			}
		}

		/// <summary>
		/// Renders the controls alone (no page cycle) on a shop page of the visitor.
		/// </summary>
		static string Render(ShopBasePage page, params Control[] controls)
		{
			StringWriter output = new StringWriter();
			// The context's response writes to a separate writer. The returned HTML is only what
			// the controls write into html.
			HttpContext.Current = new HttpContext(new HttpRequest("shop.aspx", "http://127.0.0.1/scripts/shop.aspx", string.Empty), new HttpResponse(output));
			try
			{
				HttpContext.Current.Handler = page;
				StringWriter html = new StringWriter();
				using (HtmlTextWriter writer = new HtmlTextWriter(html))
					foreach (Control control in controls)
					{
						// Each control is added to the page before it renders, so it can reach the
						// page's ShopManager. The outputs are joined in the given order, with
						// nothing between them.
						page.Controls.Add(control);
						control.RenderControl(writer);
					}
				return html.ToString();
			}
			finally
			{
				HttpContext.Current = null;
			}
		}

		static ShopBasePage NewPage(Dictionary<string, object> visitor)
		{
			// A context exists only while the page is constructed. Later rendering happens under
			// Render's own context.
			HttpContext.Current = new HttpContext(new HttpRequest("shop.aspx", "http://127.0.0.1/scripts/shop.aspx", string.Empty), new HttpResponse(new StringWriter()));
			try
			{
				// The virtual path makes the generated links point at /scripts/shop.aspx, as the
				// link assertions expect.
				return new ShopBasePage { ShopManager = NewManager(visitor), AppRelativeVirtualPath = "~/scripts/shop.aspx" };
			}
			finally
			{
				HttpContext.Current = null;
			}
		}

		[Fact]
		public void TagsShowTheShopsTextsLanguagesCountriesAndCurrenciesInTheVisitorsLanguage()
		{
			Dictionary<string, object> visitor = new Dictionary<string, object>();
			// An empty visitor gets the shop's defaults: Czech texts, CZ selected and the single
			// currency with ID 1.
			string czech = Render(NewPage(visitor), new GetText { TextID = "Welcome" }, new GetText { TextID = "PricesNote" }, new GetText { TextID = "Terms" },
				new LanguageSelect(), new CountrySelect(), new CurrencySelect());
			Assert.Contains(HttpUtility.HtmlEncode("Vítejte v našem obchodě"), czech);
			Assert.Contains("Ceny jsou uvedeny <b>včetně DPH</b>.", czech);
			Assert.Contains("Obchodn&#237; podm&#237;nky &amp; reklamace", czech);
			Assert.Contains("<a href=\"/scripts/shop.aspx?action=DoChangeLanguage&amp;language=1\" class=\"selectedlanguage\" hreflang=\"cs\">cs</a> | "
				+ "<a href=\"/scripts/shop.aspx?action=DoChangeLanguage&amp;language=2\" hreflang=\"en\">en</a>", czech);
			Assert.Contains("<option value=\"CZ\" selected=\"selected\">Česk&#225; republika</option><option value=\"DE\">Německo</option>", czech);
			Assert.Contains("<select name=\"currency\" id=\"currency\"><option value=\"1\" selected=\"selected\">Kč</option></select>", czech);

			// The language changes through a new manager over the same visitor. The English page
			// therefore shows that the choice was stored in the dictionary.
			NewManager(visitor).RunAction("DoChangeLanguage", new System.Collections.Hashtable { { "language", "en" } });
			string english = Render(NewPage(visitor), new GetText { TextID = "Welcome" }, new GetText { TextID = "OnlyCzech" },
				new LanguageSelect { ItemMode = "name", SelectedLangClass = "active" }, new CountrySelect { Ordering = "shop", Exclude = "DE,AT" });
			Assert.Contains("Welcome to our shop", english);
			// A text that has no English version falls back to its Czech one.
			Assert.Contains("Text jen v če", english);
			Assert.Contains("hreflang=\"cs\">Čeština</a> | <a href=\"/scripts/shop.aspx?action=DoChangeLanguage&amp;language=2\" class=\"active\" hreflang=\"en\">English</a>", english);
			Assert.Contains("<option value=\"CZ\" selected=\"selected\">Czech Republic</option><option value=\"SK\">Slovakia</option></select>", english);
		}

		[Fact]
		public void TextTemplateGetsPlainText()
		{
			ShopBasePage page = NewPage(new Dictionary<string, object>());
			page.IsTextTemplate = true;
			// In a text template the texts come out plain, with tags and entities removed. An
			// unknown ID writes nothing at all.
			Assert.Equal("Ceny jsou uvedeny včetně DPH.Obchodní podmínky & reklamace",
				Render(page, new GetText { TextID = "PricesNote" }, new GetText { TextID = "Terms" }, new GetText { TextID = "NoSuchText" }));
		}

		[Fact]
		public void OutputTagsOfTheShopManager()
		{
			string html = Render(NewPage(new Dictionary<string, object>()),
				new Label { Text = "<em>Nákup</em>" },
				new If { Parameter = "Language", Value = "cs", SuccessResult = "[cs {value}]", AlternativeResult = "[jiný]" },
				new If { Parameter = "Level", Operator = "gt", Value = "5", SuccessResult = "[velký]", AlternativeResult = "[malý]" },
				new GetProductListPageUrl(), new GetPageSize(), new Quaretix.InShop.Modules.Action());
			// The trace: Label writes its markup unencoded. The language is cs, so the first If
			// fills {value} with cs. Level is not above 5, so the alternative shows. The URL uses
			// level 1, the page size is 10, and Action writes an empty hidden field.
			Assert.Equal("<em>Nákup</em>[cs cs][malý]/scripts/shop.aspx?action=DoChangeLevel&amp;level=1" + "10<input type=\"hidden\" name=\"action\" value=\"\" />", html);

			ServerVariables variable = new ServerVariables();
			variable.Attributes["Name"] = "REQUEST_METHOD";
			GetResponseProperty property = new GetResponseProperty();
			property.Attributes["Name"] = "ContentType";
			GetProductListPageUrl url = new GetProductListPageUrl();
			url.Attributes["Level"] = "3";
			url.Attributes["PageIndex"] = "2";
			// The Name attributes choose the server variable and the response property. Level and
			// PageIndex set on the URL tag appear in its query in lower case.
			Assert.Equal("GETtext/html/scripts/shop.aspx?action=DoChangeLevel&amp;level=3&amp;pageindex=2", Render(NewPage(new Dictionary<string, object>()), variable, property, url));
		}

		[Fact]
		public void LayoutContainerWritesOnlyItsTemplate()
		{
			LayoutContainer container = new LayoutContainer();
			new CompiledTemplateBuilder(c => c.Controls.Add(new LiteralControl("<p>obsah</p>"))).InstantiateIn(container);
			// The output is only the literal, so the container adds no element of its own.
			Assert.Equal("<p>obsah</p>", Render(NewPage(new Dictionary<string, object>()), container));
		}

		/// <summary>
		/// Yields new controls on every call, as TestPage's factory needs. The two If tags show the
		/// stored upload name and the current action.
		/// </summary>
		static IEnumerable<Control> Inputs()
		{
			yield return new Quaretix.InShop.Modules.TextBox { ID = "customername", DefaultText = "host" };
			yield return new Quaretix.InShop.Modules.TextBox { ID = "language", Action = "DoChangeLanguage" };
			yield return new Quaretix.InShop.Modules.CheckBox { ID = "newsletter", DefaultChecked = "true" };
			yield return new TextArea { ID = "note" };
			yield return new Hidden { ID = "source", Value = "web" };
			yield return new InputFile { ID = "attachment" };
			yield return new DateSelect { ID = "delivery" };
			yield return new GetText { TextID = "Welcome" };
			yield return new If { Parameter = "state:attachment_File", Operator = "notempty", SuccessResult = "[soubor {value}]" };
			yield return new If { Parameter = "Action", SuccessResult = "[akce {value}]", Operator = "notempty" };
		}

		[Fact]
		public void InputsKeepPostedValuesAcrossPostbackAndLaterVisit()
		{
			Dictionary<string, object> visitor = new Dictionary<string, object>();
			// The first GET shows the defaults. The name box holds host, the checkbox is checked
			// and followed by a hidden hfch_ field, and the language box posts back with its
			// action when changed.
			string first = Run(visitor, Inputs);
			Assert.Contains("<input name=\"customername\" id=\"customername\" type=\"text\" value=\"host\" />", first);
			Assert.Contains("<input name=\"newsletter\" id=\"newsletter\" type=\"checkbox\" checked=\"checked\" /><input type=\"hidden\" name=\"hfch_newsletter\" value=\"send\" />", first);
			Assert.Contains("onchange=\"__doPostBack(&#39;language&#39;,&#39;Action=DoChangeLanguage&#39;)\"", first);
			Assert.Contains("<select name=\"delivery_day\" id=\"delivery_day\"", first);

			// newsletter itself is not posted, only hfch_newsletter, and the result shows the box
			// unchecked. delivery is empty, so the day, month and year lists give 15.3.2027.
			Dictionary<string, string> form = new Dictionary<string, string>
			{
				{ "__EVENTTARGET", "" }, { "__EVENTARGUMENT", "" }, { "customername", "Jan Novák" }, { "hfch_newsletter", "send" }, { "note", "Zvonit dvakrát" }, { "source", "newsletter" },
				{ "delivery", "" }, { "delivery_string", "" }, { "delivery_day", "15" }, { "delivery_month", "3" }, { "delivery_year", "2027" },
			};
			string posted = Run(visitor, Inputs, null, form, new Dictionary<string, string> { { "attachment", "priloha.txt" } });
			Assert.Contains("value=\"Jan Novák\"", posted);
			Assert.Contains("<input name=\"newsletter\" id=\"newsletter\" type=\"checkbox\" /><input", posted);
			Assert.Contains(">Zvonit dvakr&#225;t</textarea>", posted);
			Assert.Contains("<option value=15 SELECTED>15</option>", posted);
			Assert.Contains("<option value=3 SELECTED>3</option>", posted);
			Assert.Contains("<option value=2027 SELECTED>2027</option>", posted);
			// The upload is stored in the visitor under the input ID plus _File, holding the
			// content that ShopRequest built.
			Assert.Equal("obsah souboru priloha.txt", Encoding.UTF8.GetString(((PostedFile)visitor["attachment_File"]).Content));

			// A plain GET with the same visitor shows the posted values again, so the inputs
			// restore them from the visitor and not only from the form.
			string later = Run(visitor, Inputs);
			Assert.Contains("value=\"Jan Novák\"", later);
			Assert.Contains("<input name=\"newsletter\" id=\"newsletter\" type=\"checkbox\" /><input", later);
			Assert.Contains(">Zvonit dvakr&#225;t</textarea>", later);
			Assert.Contains("<input name=\"source\" id=\"source\" type=\"hidden\" value=\"newsletter\" />", later);
			Assert.Contains("[soubor priloha.txt]", later);

			// The event target and argument run DoChangeLanguage, switching the page to English.
			// delivery_string 02/28/2028 yields month 2 and day 28 in place of the posted 15 and
			// 3.
			form["__EVENTTARGET"] = "language";
			form["__EVENTARGUMENT"] = "Action=DoChangeLanguage";
			form["language"] = "en";
			form["delivery_string"] = "02/28/2028";
			string action = Run(visitor, Inputs, null, form);
			Assert.Contains("Welcome to our shop", action);
			Assert.Contains("[akce DoChangeLanguage]", action);
			Assert.Contains("<option value=2 SELECTED>2</option>", action);
			Assert.Contains("<option value=28 SELECTED>28</option>", action);
			// Actions also come from the query string. Changing the level keeps English, and
			// language 1 switches the page back to Czech.
			Assert.Contains("Welcome to our shop", Run(visitor, Inputs, "action=DoChangeLevel&level=2"));
			Assert.Contains("V&#237;tejte", Run(visitor, Inputs, "action=DoChangeLanguage&language=1"));

			// in a naming container the script looks the lists up by the ids they are rendered with
			string boxed = Run(visitor, () => { UserControl box = new UserControl { ID = "box" }; box.Controls.Add(new DateSelect { ID = "delivery" }); return new[] { box }; });
			Assert.Contains("id=\"box$delivery_day\"", boxed);
			Assert.Contains("setdays('box$delivery',", boxed);
			Assert.Contains("sobjname = sobjname.split(\"$\").join(\"$\");", boxed);
		}
	}
}
