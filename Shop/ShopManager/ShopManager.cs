using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.LayoutModule;
using Quaretix.InShop.Misc;
using Quaretix.InShop.Modules;

namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// The shop's runtime for one request: the visitor's state (kept in the session from visit to
	/// visit), the values posted with the request, the tags' parameters and output (ProcessTag),
	/// the actions of the request (query "action", or a postback's "Action=X;k=v"), the site's
	/// settings (web.config sections), the paging and the shop's texts.
	/// </summary>
	public partial class ShopManager : IBaseShopManager
	{
		/// <summary>
		/// The name of the site's connection string (web.config) to the shop's database.
		/// </summary>
		public const string ConnectionStringName = "Shop";
		const string SessionKey = "Quaretix.InShop.VisitorState";
		const string StateLanguage = "Language";
		const string StateCurrency = "Currency";
		const string StateCountry = "Country";
		const string StateLevel = "Level";

		readonly ShopInfrastructure _Infrastructure;
		readonly IDictionary<string, object> _State;
		readonly Dictionary<string, Func<InShopModuleParametersTable, object>> _Tags;
		readonly Dictionary<string, Func<Hashtable, bool>> _Actions;
		readonly Dictionary<string, object> _Collections = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		string _ActualAction = string.Empty;
		bool _ActionsProcessed;

		/// <summary>
		/// Over the site's database (connection string "Shop" of web.config); the visitor's state
		/// is kept in the session, or for this request only where there is none.
		/// </summary>
		public ShopManager() : this(new ShopInfrastructure(new DbEngine(SiteConnectionString())), null) { }

		/// <summary>
		/// visitorState: where the visitor's state is kept (null: the session).
		/// </summary>
		public ShopManager(ShopInfrastructure infrastructure, IDictionary<string, object> visitorState)
		{
			_Infrastructure = infrastructure;
			_Infrastructure.BaseShopManager = this;
			_State = visitorState ?? SessionState();
			_Tags = new Dictionary<string, Func<InShopModuleParametersTable, object>>(StringComparer.OrdinalIgnoreCase)
			{
				{ "Label", p => p == null ? null : p["Text"] },
				{ "GetText", p => GetShopText(p.GetString("TextID", null)) },
				{ "GetPageSize", p => ActualCollectionPageSize },
				{ "LanguageSelect", LanguageSelect },
				{ "CountrySelect", CountrySelect },
				{ "CurrencySelect", CurrencySelect },
				{ "Action", ActionField },
				{ "ServerVariables", ServerVariable },
				{ "GetResponseProperty", ResponseProperty },
				{ "GetProductListPageUrl", ProductListPageUrl },
				{ "If", Evaluate },
				{ "Evaluate", Evaluate },
			};
			AddListingTags();
			_Actions = new Dictionary<string, Func<Hashtable, bool>>(StringComparer.OrdinalIgnoreCase)
			{
				{ "DoChangeLanguage", DoChangeLanguage },
				{ "DoChangeCurrency", DoChangeCurrency },
				{ "DoChangeCountry", DoChangeCountry },
				{ "DoChangeLevel", DoChangeLevel },
			};
			Language language = BusinessCore.GetLanguage(ActualLanguageID);
			if (language != null) BusinessCore.ActiveLanguage = language;
		}

		static string SiteConnectionString()
		{
			ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[ConnectionStringName];
			if (settings == null) throw new ConfigurationErrorsException("The site's web.config has no connection string \"" + ConnectionStringName + "\".");
			return settings.ConnectionString;
		}

		static IDictionary<string, object> SessionState()
		{
			HttpContext context = HttpContext.Current;
			if (context == null || context.Session == null) return new Dictionary<string, object>();
			IDictionary<string, object> state = context.Session[SessionKey] as IDictionary<string, object>;
			if (state == null) context.Session[SessionKey] = state = new Dictionary<string, object>();
			return state;
		}

		public ShopInfrastructure Infrastructure
		{
			get { return _Infrastructure; }
		}

		BusinessCore BusinessCore
		{
			get { return _Infrastructure.BusinessCore; }
		}

		static HttpRequest Request
		{
			get { return HttpContext.Current == null ? null : HttpContext.Current.Request; }
		}

		static NameValueCollection QueryString
		{
			get { return Request == null ? new NameValueCollection() : Request.QueryString; }
		}

		#region Visitor state and posted values

		/// <summary>
		/// The visitor's stored value of the key, when there is one of the type (or convertible
		/// to it).
		/// </summary>
		public bool TryLoadViewState(string key, Type type, out object value)
		{
			value = null;
			object stored;
			lock (_State)
				if (!_State.TryGetValue(key, out stored) || stored == null) return false;
			if (type.IsInstanceOfType(stored))
			{
				value = stored;
				return true;
			}
			try
			{
				value = ConvertToSystemType(Convert.ToString(stored, CultureInfo.InvariantCulture), type);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
		}

		/// <summary>
		/// Keeps the value for the visitor's next requests.
		/// </summary>
		public void SaveViewState(string key, object value)
		{
			lock (_State) _State[key] = value;
		}

		/// <summary>
		/// The value posted with this request under the field name; null when the request posted
		/// no such field (a GET posts none).
		/// </summary>
		public object LoadParamFromPageCache(string name)
		{
			if (Request == null || name == null || Request.HttpMethod != "POST") return null;
			return Request.Form[name];
		}

		/// <summary>
		/// Text of a tag's parameter as a value of the type: "true", "1", "yes", "on" are true for
		/// bool; numbers in the invariant culture. Null or empty text gives the type's default.
		/// </summary>
		public object ConvertToSystemType(string value, Type type)
		{
			if (string.IsNullOrEmpty(value)) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type == typeof(bool))
			{
				string text = value.Trim().ToLowerInvariant();
				if (text == "true" || text == "1" || text == "yes" || text == "on") return true;
				if (text == "false" || text == "0" || text == "no" || text == "off") return false;
				throw new FormatException("\"" + value + "\" is not a yes/no value.");
			}
			if (type.IsEnum) return Enum.Parse(type, value, true);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		#endregion

		#region Tags

		/// <summary>
		/// The tag's parameters: the values of the properties its own classes declare (those of
		/// ASP.NET, the control's SM and child controls left out; a ParseType.Int text becomes a
		/// number) and the attributes its markup gave without a property. For an input the
		/// visitor's state is kept here: a posted hidden value is stored and a stored one put back
		/// on a later visit; a posted file is read and kept (key "&lt;ID&gt;_File", a PostedFile).
		/// </summary>
		public InShopModuleParametersTable GetTagParams(Control control)
		{
			InShopModuleParametersTable parameters = new InShopModuleParametersTable();
			Assembly systemWeb = typeof(Control).Assembly;
			foreach (PropertyInfo property in control.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.DeclaringType.Assembly == systemWeb || !property.CanRead || property.GetIndexParameters().Length > 0) continue;
				if (typeof(Control).IsAssignableFrom(property.PropertyType) || property.PropertyType == typeof(ShopManager)
					|| typeof(ITemplate).IsAssignableFrom(property.PropertyType) || typeof(ControlCollection).IsAssignableFrom(property.PropertyType)) continue;
				if (parameters.ContainsKey(property.Name)) continue;
				object value = property.GetValue(control, null);
				if (value == null) continue;
				ParsingTypeAttribute parsing = (ParsingTypeAttribute)Attribute.GetCustomAttribute(property, typeof(ParsingTypeAttribute));
				int number;
				if (parsing != null && parsing.ParseType == ParseType.Int && value is string
					&& int.TryParse((string)value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
					value = number;
				parameters[property.Name] = value;
			}
			System.Web.UI.AttributeCollection attributes = control is HtmlControl ? ((HtmlControl)control).Attributes
				: control is System.Web.UI.WebControls.WebControl ? ((System.Web.UI.WebControls.WebControl)control).Attributes : null;
			if (control is System.Web.UI.WebControls.WebControl && !string.IsNullOrEmpty(((System.Web.UI.WebControls.WebControl)control).CssClass))
				parameters["CssClass"] = ((System.Web.UI.WebControls.WebControl)control).CssClass;
			if (attributes != null)
				foreach (string key in attributes.Keys)
					if (!parameters.ContainsKey(key)) parameters[key] = attributes[key];
			if (control is HtmlInputHidden) KeepHiddenValue((HtmlInputHidden)control);
			if (control is HtmlInputFile) ReadPostedFile((HtmlInputFile)control, parameters);
			return parameters;
		}

		void KeepHiddenValue(HtmlInputHidden hidden)
		{
			object posted = LoadParamFromPageCache(hidden.Name);
			object stored;
			if (posted != null) SaveViewState(hidden.ID + "_Value", posted.ToString());
			else if (TryLoadViewState(hidden.ID + "_Value", typeof(string), out stored)) hidden.Value = (string)stored;
		}

		void ReadPostedFile(HtmlInputFile input, InShopModuleParametersTable parameters)
		{
			HttpPostedFile file = Request == null || Request.HttpMethod != "POST" ? null : Request.Files[input.Name];
			if (file != null && file.ContentLength > 0)
			{
				byte[] content = new byte[file.ContentLength];
				int read = 0;
				while (read < content.Length)
				{
					int count = file.InputStream.Read(content, read, content.Length - read);
					if (count <= 0) break;
					read += count;
				}
				SaveViewState(input.ID + "_File", new PostedFile(Path.GetFileName(file.FileName), file.ContentType, content));
			}
			object kept;
			if (TryLoadViewState(input.ID + "_File", typeof(PostedFile), out kept)) parameters["PostedFile"] = kept;
		}

		/// <summary>
		/// The tag's output: text for the page, or (LevelTree, the collection tags) the data a
		/// control renders. A collection that a tag gives is kept for the request under
		/// GetCollectionIdentity(tag). Null for a tag the shop does not know.
		/// </summary>
		public object ProcessTag(string tagName, InShopModuleParametersTable parameters)
		{
			Func<InShopModuleParametersTable, object> tag;
			if (tagName == null || !_Tags.TryGetValue(tagName, out tag)) return null;
			object result = tag(parameters ?? new InShopModuleParametersTable());
			if (result is ICollection && !(result is string))
			{
				_Collections[GetCollectionIdentity(tagName)] = result;
			}
			return result;
		}

		/// <summary>
		/// The text of the identifier in the visitor's language (ShopText.GetText); empty when it
		/// has none.
		/// </summary>
		public string GetShopText(string textID)
		{
			return ShopText.GetText(BusinessCore, textID, ActualLanguageID) ?? string.Empty;
		}

		/// <summary>
		/// Links that switch the shop's language (action DoChangeLanguage), the visitor's marked
		/// with SelectedLangClass. ShowMode: linkhorizontal (in a row), linkvertical (one under
		/// another) or select (a list that goes to the chosen link); ItemMode: code or name.
		/// </summary>
		object LanguageSelect(InShopModuleParametersTable parameters)
		{
			string showMode = parameters.GetString("ShowMode", "linkhorizontal").ToLowerInvariant();
			bool byName = parameters.GetString("ItemMode", "code").Equals("name", StringComparison.OrdinalIgnoreCase);
			string selectedClass = parameters.GetString("SelectedLangClass", "selectedlanguage");
			StringBuilder html = new StringBuilder();
			html.Append(showMode == "select" ? "<select class=\"languageselect\" onchange=\"location.href=this.value\">" : "<div class=\"languageselect\">");
			bool first = true;
			foreach (Language language in ShopLanguages())
			{
				bool selected = language.IDLanguage == ActualLanguageID;
				string url = HttpUtility.HtmlAttributeEncode(new UrlBuilder("DoChangeLanguage", new Hashtable { { "language", language.IDLanguage } }).Url);
				string text = HttpUtility.HtmlEncode(byName ? language.Name : language.Code);
				string cssClass = selected ? " class=\"" + HttpUtility.HtmlAttributeEncode(selectedClass) + "\"" : string.Empty;
				if (showMode == "select")
					html.Append("<option value=\"" + url + "\"" + cssClass + (selected ? " selected=\"selected\"" : string.Empty) + ">" + text + "</option>");
				else
				{
					if (showMode == "linkvertical") html.Append("<div>");
					else if (!first) html.Append(" | ");
					html.Append("<a href=\"" + url + "\"" + cssClass + " hreflang=\"" + HttpUtility.HtmlAttributeEncode(language.Code) + "\">" + text + "</a>");
					if (showMode == "linkvertical") html.Append("</div>");
				}
				first = false;
			}
			html.Append(showMode == "select" ? "</select>" : "</div>");
			return html.ToString();
		}

		/// <summary>
		/// The languages of the active profile; all languages when it names none.
		/// </summary>
		IEnumerable<Language> ShopLanguages()
		{
			Profile profile = BusinessCore.ActiveProfile as Profile;
			List<Language> languages = profile == null ? new List<Language>()
				: profile.ProfileLanguages.Cast<ProfileLanguage>().Select(l => l.Language).Where(l => l != null).ToList();
			return languages.Count > 0 ? languages : BusinessCore.GetLanguages().Cast<Language>().ToList();
		}

		/// <summary>
		/// A list of the countries (field Name, "country" by default) with the visitor's country
		/// chosen; a country posted in the field becomes the visitor's. Ordering "alpha": by name,
		/// otherwise the shop's order; ShowOnly and Exclude: country codes separated by commas.
		/// </summary>
		object CountrySelect(InShopModuleParametersTable parameters)
		{
			string name = parameters.GetString("Name", "country");
			IEnumerable<Country> countries = new BasicCollection(BusinessCore, "Country").Cast<Country>().ToList();
			string[] showOnly = CodeList(parameters.GetString("ShowOnly", null));
			string[] exclude = CodeList(parameters.GetString("Exclude", null));
			if (showOnly.Length > 0) countries = countries.Where(c => showOnly.Contains(c.Code, StringComparer.OrdinalIgnoreCase));
			countries = countries.Where(c => !exclude.Contains(c.Code, StringComparer.OrdinalIgnoreCase));
			countries = parameters.GetString("Ordering", "alpha").Equals("alpha", StringComparison.OrdinalIgnoreCase)
				? countries.OrderBy(c => c.Name, StringComparer.Create(ActualCulture, true)) : countries.OrderBy(c => c.Position);
			List<Country> list = countries.ToList();
			object posted = LoadParamFromPageCache(name);
			if (posted != null && list.Any(c => c.Code == posted.ToString())) SaveViewState(StateCountry, posted.ToString());
			string selected = ActualCountryCode;
			return Select(name, parameters, list.Select(c => new KeyValuePair<string, string>(c.Code, c.Name)), selected);
		}

		/// <summary>
		/// A list of the shop's currencies (field Name, "currency" by default) with the visitor's
		/// currency chosen; a currency posted in the field becomes the visitor's.
		/// </summary>
		object CurrencySelect(InShopModuleParametersTable parameters)
		{
			string name = parameters.GetString("Name", "currency");
			List<Currency> currencies = BusinessCore.GetCurrencies().ToList();
			object posted = LoadParamFromPageCache(name);
			int id;
			if (posted != null && int.TryParse(posted.ToString(), out id) && currencies.Any(c => c.IDCurrency == id)) SaveViewState(StateCurrency, id);
			return Select(name, parameters, currencies.Select(c => new KeyValuePair<string, string>(c.IDCurrency.ToString(CultureInfo.InvariantCulture), c.Name)),
				ActualCurrencyID.ToString(CultureInfo.InvariantCulture));
		}

		static string[] CodeList(string text)
		{
			return (text ?? string.Empty).Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
		}

		static string Select(string name, InShopModuleParametersTable parameters, IEnumerable<KeyValuePair<string, string>> options, string selected)
		{
			StringBuilder html = new StringBuilder("<select name=\"" + HttpUtility.HtmlAttributeEncode(name) + "\" id=\"" + HttpUtility.HtmlAttributeEncode(name) + "\"");
			string cssClass = parameters.GetString("CssClass", null);
			if (cssClass != null) html.Append(" class=\"" + HttpUtility.HtmlAttributeEncode(cssClass) + "\"");
			html.Append(">");
			foreach (KeyValuePair<string, string> option in options)
				html.Append("<option value=\"" + HttpUtility.HtmlAttributeEncode(option.Key) + "\"" + (option.Key == selected ? " selected=\"selected\"" : string.Empty)
					+ ">" + HttpUtility.HtmlEncode(option.Value) + "</option>");
			return html.Append("</select>").ToString();
		}

		/// <summary>
		/// A hidden field "action" that carries the action (Value, else the request's action) with
		/// the form.
		/// </summary>
		object ActionField(InShopModuleParametersTable parameters)
		{
			return "<input type=\"hidden\" name=\"" + HttpUtility.HtmlAttributeEncode(parameters.GetString("Name", "action")) + "\" value=\""
				+ HttpUtility.HtmlAttributeEncode(parameters.GetString("Value", ActualAction)) + "\" />";
		}

		/// <summary>
		/// The request's server variable Name (e.g. HTTP_USER_AGENT), encoded.
		/// </summary>
		object ServerVariable(InShopModuleParametersTable parameters)
		{
			string name = parameters.GetString("Name", null);
			return Request == null || name == null ? string.Empty : HttpUtility.HtmlEncode(Request.ServerVariables[name] ?? string.Empty);
		}

		/// <summary>
		/// The response's property Name (e.g. Charset, ContentType, StatusCode), encoded.
		/// </summary>
		object ResponseProperty(InShopModuleParametersTable parameters)
		{
			string name = parameters.GetString("Name", null);
			if (HttpContext.Current == null || name == null) return string.Empty;
			PropertyInfo property = typeof(HttpResponse).GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (property == null || property.GetIndexParameters().Length > 0) return string.Empty;
			object value = property.GetValue(HttpContext.Current.Response, null);
			return HttpUtility.HtmlEncode(value is Encoding ? ((Encoding)value).WebName : Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The address of the product list of the level (parameter Level; the visitor's level by
		/// default), with the page PageIndex when given; '&amp;' written as an entity.
		/// </summary>
		object ProductListPageUrl(InShopModuleParametersTable parameters)
		{
			Hashtable query = new Hashtable { { "level", parameters.GetString("Level", ActualLevelID.ToString(CultureInfo.InvariantCulture)) } };
			string pageIndex = parameters.GetString("PageIndex", null);
			if (pageIndex != null) query["pageindex"] = pageIndex;
			return HttpUtility.HtmlAttributeEncode(new UrlBuilder("DoChangeLevel", query).Url);
		}

		/// <summary>
		/// SuccessResult when the shop's value Parameter (GetShopValue) compares with Value by
		/// Operator (eq, ne, contains, empty, notempty, gt, lt; eq by default), otherwise
		/// AlternativeResult. "{value}" in the result is the value, encoded.
		/// </summary>
		object Evaluate(InShopModuleParametersTable parameters)
		{
			string value = GetShopValue(parameters.GetString("Parameter", null)) ?? string.Empty;
			string expected = parameters.GetString("Value", string.Empty);
			bool success;
			double left, right;
			bool numbers = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out left)
				& double.TryParse(expected, NumberStyles.Float, CultureInfo.InvariantCulture, out right);
			switch (parameters.GetString("Operator", "eq").ToLowerInvariant())
			{
				case "ne": success = !value.Equals(expected, StringComparison.OrdinalIgnoreCase); break;
				case "contains": success = value.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0; break;
				case "empty": success = value.Length == 0; break;
				case "notempty": success = value.Length > 0; break;
				case "gt": success = numbers ? left > right : string.Compare(value, expected, StringComparison.OrdinalIgnoreCase) > 0; break;
				case "lt": success = numbers ? left < right : string.Compare(value, expected, StringComparison.OrdinalIgnoreCase) < 0; break;
				default: success = value.Equals(expected, StringComparison.OrdinalIgnoreCase); break;
			}
			string result = parameters.GetString(success ? "SuccessResult" : "AlternativeResult", string.Empty);
			return result.Replace("{value}", HttpUtility.HtmlEncode(value));
		}

		/// <summary>
		/// A value of the shop for the visitor's request by name: Action, Language (code),
		/// LanguageID, Currency (id), Country (code), Level (id), PageIndex, PageSize, IsPostBack;
		/// "query:k" and "form:k" the request's values, "state:k" the visitor's stored value (a
		/// posted file: its name). Null for an unknown name.
		/// </summary>
		public string GetShopValue(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			int colon = name.IndexOf(':');
			if (colon > 0)
			{
				string key = name.Substring(colon + 1);
				switch (name.Substring(0, colon).ToLowerInvariant())
				{
					case "query": return QueryString[key];
					case "form": return Request == null ? null : Request.Form[key];
					case "state":
						object stored;
						lock (_State) _State.TryGetValue(key, out stored);
						return stored is PostedFile ? ((PostedFile)stored).FileName : stored == null ? null : Convert.ToString(stored, CultureInfo.InvariantCulture);
				}
				return null;
			}
			switch (name.ToLowerInvariant())
			{
				case "action": return ActualAction;
				case "language": return BusinessCore.ActiveLanguage == null ? null : BusinessCore.ActiveLanguage.Code;
				case "languageid": return ActualLanguageID.ToString(CultureInfo.InvariantCulture);
				case "currency": return ActualCurrencyID.ToString(CultureInfo.InvariantCulture);
				case "country": return ActualCountryCode;
				case "level": return ActualLevelID.ToString(CultureInfo.InvariantCulture);
				case "pageindex": return ActualCollectionPageIndex.ToString(CultureInfo.InvariantCulture);
				case "pagesize": return ActualCollectionPageSize.ToString(CultureInfo.InvariantCulture);
				case "ispostback": return (Request != null && Request.HttpMethod == "POST").ToString();
			}
			return null;
		}

		#endregion

		#region Actions

		/// <summary>
		/// The action of the request: a postback's "Action=X;k=v" (the parameters with the posting
		/// control's value under its name), else the field or query value "action" with the
		/// query's other values. Runs once; the page calls it after its controls have loaded.
		/// </summary>
		public void ProcessActions()
		{
			if (_ActionsProcessed || Request == null) return;
			_ActionsProcessed = true;
			string argument = Request.HttpMethod == "POST" ? Request.Form["__EVENTARGUMENT"] : null;
			if (!string.IsNullOrEmpty(argument) && argument.StartsWith("Action=", StringComparison.OrdinalIgnoreCase))
			{
				Hashtable parameters = new Hashtable(StringComparer.OrdinalIgnoreCase);
				string action = null;
				foreach (string pair in argument.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int equals = pair.IndexOf('=');
					string key = (equals < 0 ? pair : pair.Substring(0, equals)).Trim();
					string value = equals < 0 ? string.Empty : pair.Substring(equals + 1).Trim();
					if (key.Equals("Action", StringComparison.OrdinalIgnoreCase)) action = value;
					else parameters[key] = value;
				}
				string target = Request.Form["__EVENTTARGET"];
				if (!string.IsNullOrEmpty(target) && Request.Form[target] != null && !parameters.ContainsKey(target)) parameters[target] = Request.Form[target];
				RunAction(action, parameters);
				return;
			}
			string requested = Request.HttpMethod == "POST" && Request.Form["action"] != null ? Request.Form["action"] : QueryString["action"];
			if (string.IsNullOrEmpty(requested)) return;
			Hashtable query = new Hashtable(StringComparer.OrdinalIgnoreCase);
			foreach (string key in QueryString.AllKeys)
				if (key != null && !key.Equals("action", StringComparison.OrdinalIgnoreCase)) query[key] = QueryString[key];
			RunAction(requested, query);
		}

		/// <summary>
		/// Runs the action with its parameters and makes it the request's action; false when the
		/// shop has no such action or its parameters name nothing of the shop.
		/// </summary>
		public bool RunAction(string action, Hashtable parameters)
		{
			if (string.IsNullOrEmpty(action)) return false;
			_ActualAction = action;
			Func<Hashtable, bool> run;
			return _Actions.TryGetValue(action, out run) && run(parameters ?? new Hashtable());
		}

		/// <summary>
		/// The request's action; empty when it has none.
		/// </summary>
		public string ActualAction
		{
			get
			{
				if (_ActualAction.Length == 0 && !_ActionsProcessed && QueryString["action"] != null) return QueryString["action"];
				return _ActualAction;
			}
		}

		static string Parameter(Hashtable parameters, string key)
		{
			object value = parameters[key];
			if (value == null)
				foreach (object k in parameters.Keys)
					if (string.Equals(k as string, key, StringComparison.OrdinalIgnoreCase)) value = parameters[k];
			return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// language: a language's id or code.
		/// </summary>
		bool DoChangeLanguage(Hashtable parameters)
		{
			string value = Parameter(parameters, "language");
			Language language = ShopLanguages().FirstOrDefault(l => l.IDLanguage.ToString(CultureInfo.InvariantCulture) == value
				|| string.Equals(l.Code, value, StringComparison.OrdinalIgnoreCase));
			if (language == null) return false;
			SaveViewState(StateLanguage, language.IDLanguage);
			BusinessCore.ActiveLanguage = language;
			return true;
		}

		bool DoChangeCurrency(Hashtable parameters)
		{
			int id;
			if (!int.TryParse(Parameter(parameters, "currency"), out id) || !BusinessCore.GetCurrencies().Any(c => c.IDCurrency == id)) return false;
			SaveViewState(StateCurrency, id);
			return true;
		}

		bool DoChangeCountry(Hashtable parameters)
		{
			string code = Parameter(parameters, "country");
			if (code == null || !new BasicCollection(BusinessCore, "Country").Cast<Country>().Any(c => string.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase))) return false;
			SaveViewState(StateCountry, code.ToUpperInvariant());
			return true;
		}

		/// <summary>
		/// level (or LevelID, the key of LevelMenu's links): the level's id.
		/// </summary>
		bool DoChangeLevel(Hashtable parameters)
		{
			int id;
			if (!int.TryParse(Parameter(parameters, "level") ?? Parameter(parameters, "LevelID"), out id) || FindLevel(id) == null) return false;
			SaveViewState(StateLevel, id);
			return true;
		}

		#endregion

		#region The visitor's shop

		/// <summary>
		/// The visitor's language (DoChangeLanguage); the active profile's default language until
		/// the visitor chooses one.
		/// </summary>
		public int ActualLanguageID
		{
			get
			{
				object stored;
				if (TryLoadViewState(StateLanguage, typeof(int), out stored)) return (int)stored;
				Profile profile = BusinessCore.ActiveProfile as Profile;
				ProfileLanguage language = profile == null ? null : profile.ProfileLanguages.FindDefaultInProfile();
				if (language != null) return language.IDLanguage;
				return BusinessCore.ActiveLanguage == null ? 0 : BusinessCore.ActiveLanguage.IDLanguage;
			}
		}

		CultureInfo ActualCulture
		{
			get
			{
				try
				{
					return BusinessCore.ActiveLanguage == null ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(BusinessCore.ActiveLanguage.Code);
				}
				catch (CultureNotFoundException)
				{
					return CultureInfo.InvariantCulture;
				}
			}
		}

		/// <summary>
		/// The visitor's currency; the currency of the visitor's language, else the root currency,
		/// until the visitor chooses one.
		/// </summary>
		public int ActualCurrencyID
		{
			get
			{
				object stored;
				if (TryLoadViewState(StateCurrency, typeof(int), out stored)) return (int)stored;
				Currency currency = BusinessCore.ActiveLanguage == null ? null : BusinessCore.ActiveLanguage.Currency;
				if (currency == null) currency = BusinessCore.GetCurrencies().FirstOrDefault(c => c.IsRoot);
				return currency == null ? 0 : currency.IDCurrency;
			}
		}

		/// <summary>
		/// The visitor's country (its code); the first in the shop's order until the visitor
		/// chooses one.
		/// </summary>
		public string ActualCountryCode
		{
			get
			{
				object stored;
				if (TryLoadViewState(StateCountry, typeof(string), out stored)) return (string)stored;
				Country first = new BasicCollection(BusinessCore, "Country").Cast<Country>().OrderBy(c => c.Position).FirstOrDefault();
				return first == null ? null : first.Code;
			}
		}

		/// <summary>
		/// The level of the request (query "level", or "LevelID" of LevelMenu's links), else the
		/// visitor's last (DoChangeLevel), else the profile's default level; 0 for none.
		/// </summary>
		public int ActualLevelID
		{
			get
			{
				int id;
				if (int.TryParse(QueryString["level"] ?? QueryString["LevelID"], out id)) return id;
				object stored;
				if (TryLoadViewState(StateLevel, typeof(int), out stored)) return (int)stored;
				Profile profile = BusinessCore.ActiveProfile as Profile;
				Level level = profile == null ? null : profile.DefaultLevel;
				return level == null ? 0 : level.PrimaryKey;
			}
		}

		Level FindLevel(int id)
		{
			return id <= 0 ? null : (Level)new BasicCollection(BusinessCore, "Level").Filter("IDLevel", id).FirstItem();
		}

		/// <summary>
		/// The level of ActualLevelID; null for none.
		/// </summary>
		public Level SelectedLevel
		{
			get { return FindLevel(ActualLevelID); }
		}

		/// <summary>
		/// What kind of page the request shows, by its action: productlist_catalogue (a level's
		/// products), productlist_search, productdetailsimple, else the action in lower case
		/// ("index" without one).
		/// </summary>
		public string ActualPageIdentifier
		{
			get
			{
				string action = ActualAction.ToLowerInvariant();
				switch (action)
				{
					case "": return "index";
					case "dochangelevel": return "productlist_catalogue";
					case "dosearch": return "productlist_search";
					case "doviewproductdetail": return "productdetailsimple";
				}
				return action;
			}
		}

		public ShopFilters SearchFilters
		{
			get { return new ShopFilters(QueryString); }
		}

		/// <summary>
		/// The filters applied to the product lists of the request (those of the search).
		/// </summary>
		public ShopFilters AppliedFilters
		{
			get { return SearchFilters; }
		}

		#endregion

		#region Settings, templates and files

		/// <summary>
		/// The value of the key in the site's settings section (web.config, a
		/// NameValueSectionHandler section, e.g. LanguageSelection); null when missing.
		/// </summary>
		public object GetConfigValue(string section, string key)
		{
			NameValueCollection values;
			try
			{
				values = ConfigurationManager.GetSection(section) as NameValueCollection;
			}
			catch (ConfigurationErrorsException)
			{
				return null;
			}
			return values == null ? null : values[key];
		}

		static bool SiteFileExists(string virtualPath)
		{
			try
			{
				string path = HostingEnvironment.MapPath(virtualPath);
				return path != null && File.Exists(path);
			}
			catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is HttpException)
			{
				return false;
			}
		}

		/// <summary>
		/// The site's directory of the template set (setting Templates/Directory, "~/templates" by
		/// default).
		/// </summary>
		public string ActualTemplateSetDirectory
		{
			get { return Convert.ToString(GetConfigValue("Templates", "Directory")) is string s && s.Length > 0 ? s : "~/templates"; }
		}

		/// <summary>
		/// The site path of a template: a path from the site's root ("~/…", "/…") as it is; a file
		/// name in the template set's directory when it is there, else in the site's root.
		/// </summary>
		public string GetTemplatePath(string path, GlobalConstants.TemplatePosition position, string templateSetDirectory)
		{
			if (string.IsNullOrEmpty(path) || path[0] == '~' || path[0] == '/') return path;
			string inSet = (templateSetDirectory ?? ActualTemplateSetDirectory).TrimEnd('/') + "/" + path;
			return SiteFileExists(inSet) ? inSet : "~/" + path;
		}

		/// <summary>
		/// The site address of a file of the visitor's colour schema (~/layout/&lt;schema
		/// directory&gt;/&lt;path&gt;); empty when the schema has no such file.
		/// </summary>
		public string GetSchemaExistsFilePath(string path)
		{
			Profile profile = BusinessCore.ActiveProfile as Profile;
			SkinUsageCondition condition = profile == null ? null : profile.AllSkinUsageConditions.Cast<SkinUsageCondition>().FirstOrDefault(c => c.IsDefault);
			Schema schema = condition == null || condition.Skin == null ? null : condition.Skin.Schema;
			if (schema == null) return string.Empty;
			string file = "~/layout/" + schema.Directory + "/" + path;
			return SiteFileExists(file) ? UrlPath.MakeVirtualPathAppAbsolute(file) : string.Empty;
		}

		#endregion

		#region Collections and paging

		/// <summary>
		/// The key under which the collection of a collection tag is kept for the request.
		/// </summary>
		public string GetCollectionIdentity(string tagName)
		{
			return (tagName ?? string.Empty).ToLowerInvariant();
		}

		/// <summary>
		/// The collection kept under the key; null when no tag of the request gave one.
		/// </summary>
		public object GetCollectionByKey(string key)
		{
			object collection;
			return key != null && _Collections.TryGetValue(key, out collection) ? collection : null;
		}

		/// <summary>
		/// Items on a page of a list: the PageSize of the request's product list tag, else the
		/// setting Paging/PageSize, 10 by default.
		/// </summary>
		public int ActualCollectionPageSize
		{
			get
			{
				int size;
				if (_TagPageSize > 0) return _TagPageSize;
				return int.TryParse(Convert.ToString(GetConfigValue("Paging", "PageSize")), out size) && size > 0 ? size : 10;
			}
		}

		/// <summary>
		/// The page of the list the request shows (query "pageindex"), from 1, at most the last;
		/// on a product detail, whose pages are the products of its list, the item's
		/// (ActualCollectionItemIndex + 1).
		/// </summary>
		public int ActualCollectionPageIndex
		{
			get
			{
				if (_PagedByItem) return ActualCollectionItemIndex + 1;
				int index;
				if (!int.TryParse(QueryString["pageindex"], out index) || index < 1) return 1;
				return _PagedCollection == null ? index : Math.Min(index, ActualCollectionPageCount);
			}
		}

		/// <summary>
		/// The item of the list that a detail page shows (query "itemIdx"), from 0, at most the
		/// last of the request's paged collection.
		/// </summary>
		public int ActualCollectionItemIndex
		{
			get
			{
				int index;
				if (!int.TryParse(QueryString["itemIdx"], out index) || index < 0) return 0;
				ICollection collection = _PagedCollection as ICollection;
				return collection == null ? index : Math.Max(0, Math.Min(index, collection.Count - 1));
			}
		}

		/// <summary>
		/// The pages of the request's paged collection (one for an empty list; a product detail's
		/// are its items); 0 without one.
		/// </summary>
		public int ActualCollectionPageCount
		{
			get
			{
				ICollection collection = _PagedCollection as ICollection;
				if (collection == null) return 0;
				return Math.Max(1, _PagedByItem ? collection.Count : (collection.Count + ActualCollectionPageSize - 1) / ActualCollectionPageSize);
			}
		}

		static Hashtable QueryValues(params string[] keys)
		{
			Hashtable values = new Hashtable(StringComparer.OrdinalIgnoreCase);
			foreach (string key in QueryString.AllKeys)
				if (key != null && !string.IsNullOrEmpty(QueryString[key]) && keys.Any(k => k.EndsWith("*") ? key.StartsWith(k.TrimEnd('*'), StringComparison.OrdinalIgnoreCase) : key.Equals(k, StringComparison.OrdinalIgnoreCase)))
					values[key.ToLowerInvariant()] = QueryString[key];
			return values;
		}

		static string AsQuery(Hashtable values)
		{
			StringBuilder query = new StringBuilder();
			foreach (object key in values.Keys.Cast<object>().OrderBy(k => k.ToString(), StringComparer.Ordinal))
				query.Append('&').Append(HttpUtility.UrlEncode(key.ToString())).Append('=').Append(HttpUtility.UrlEncode(Convert.ToString(values[key], CultureInfo.InvariantCulture)));
			return query.ToString();
		}

		/// <summary>
		/// The query values that select the request's list (level, search, manufacturer,
		/// param&lt;id&gt;); a level's list (no search) names its level (ActualLevelID) even when
		/// the query does not. A new table each time.
		/// </summary>
		public Hashtable BasicSearchQueryForListing
		{
			get
			{
				Hashtable values = QueryValues("level", ShopFilters.SearchKey, ShopFilters.ManufacturerKey, ShopFilters.ParamPrefix + "*");
				ShopFilters filters = SearchFilters;
				if (!values.ContainsKey("level") && (QueryString["LevelID"] != null || !filters.HasConstraints && !filters.HasParamsConstraints) && ActualLevelID > 0)
					values["level"] = ActualLevelID;
				return values;
			}
		}

		/// <summary>
		/// BasicSearchQueryForListing as "&amp;key=value…".
		/// </summary>
		public string BasicSearchQueryForListingAsString
		{
			get { return AsQuery(BasicSearchQueryForListing); }
		}

		/// <summary>
		/// The query's ordering of the list ("ordering").
		/// </summary>
		public Hashtable OrderingQueryString
		{
			get { return QueryValues("ordering"); }
		}

		public string OrderingQueryStringAsString
		{
			get { return AsQuery(OrderingQueryString); }
		}

		/// <summary>
		/// The query's direction of the ordering ("orderingtype").
		/// </summary>
		public Hashtable OrderingTypeQueryString
		{
			get { return QueryValues("orderingtype"); }
		}

		public string OrderingTypeQueryStringAsString
		{
			get { return AsQuery(OrderingTypeQueryString); }
		}

		#endregion
	}

	/// <summary>
	/// A file posted by a visitor (InputFile), kept in the visitor's state.
	/// </summary>
	[Serializable]
	public class PostedFile
	{
		public PostedFile(string fileName, string contentType, byte[] content)
		{
			FileName = fileName;
			ContentType = contentType;
			Content = content;
		}

		public string FileName { get; private set; }

		public string ContentType { get; private set; }

		public byte[] Content { get; private set; }
	}
}
