using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules
{
	/// <summary>
	/// A tag of the shop whose output the ShopManager makes: the tag's parameters (its properties
	/// and the attributes its markup gives without a property) go to ShopManager.ProcessTag under
	/// the tag's class name, and the result is written as it is, without an element of its own.
	/// Config names the site's settings section (web.config) from which ReadConfig fills the
	/// settings the markup left empty.
	/// </summary>
	public class InShopBaseTagProvider : WebControl
	{
		Quaretix.InShop.ShopManager.ShopManager _SM;
		string _Text;
		string _Config;

		/// <summary>
		/// The page's manager when the request's handler is a shop page, otherwise a new one.
		/// </summary>
		public Quaretix.InShop.ShopManager.ShopManager SM
		{
			get
			{
				if (_SM == null)
				{
					IInShopBasePage page = HttpContext.Current == null ? null : HttpContext.Current.Handler as IInShopBasePage;
					_SM = page != null ? page.ShopManager : new Quaretix.InShop.ShopManager.ShopManager();
				}
				return _SM;
			}
		}

		/// <summary>
		/// The tag's output; the ShopManager's result once the child controls are made.
		/// </summary>
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}

		/// <summary>
		/// The name of the site's settings section of the tag; null: none.
		/// </summary>
		public string Config
		{
			get { return _Config; }
			set { _Config = value; }
		}

		/// <summary>
		/// Fills each text property of the tag that the markup left empty from the key of the same
		/// name in the Config section.
		/// </summary>
		protected virtual void ReadConfig()
		{
			if (string.IsNullOrEmpty(_Config)) return;
			NameValueCollection section = System.Configuration.ConfigurationManager.GetSection(_Config) as NameValueCollection;
			if (section == null) return;
			foreach (string key in section.AllKeys)
			{
				PropertyInfo property = GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
				if (property != null && property.PropertyType == typeof(string) && property.CanWrite && property.DeclaringType.Assembly != typeof(Control).Assembly
					&& string.IsNullOrEmpty((string)property.GetValue(this, null)))
					property.SetValue(this, section[key], null);
			}
		}

		/// <summary>
		/// The value of the key in the Config section as the type; the default when it is missing
		/// or not of that type.
		/// </summary>
		public object GetConfigValue(string property, Type type, object defaultValue)
		{
			object value = string.IsNullOrEmpty(_Config) ? null : SM.GetConfigValue(_Config, property);
			if (value == null) return defaultValue;
			if (type.IsInstanceOfType(value)) return value;
			try
			{
				return SM.ConvertToSystemType(Convert.ToString(value, CultureInfo.InvariantCulture), type);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// The tag's output; by default ShopManager.ProcessTag.
		/// </summary>
		protected virtual object DoProcessTag(string tagName, InShopModuleParametersTable parameters)
		{
			return SM.ProcessTag(tagName, parameters);
		}

		protected override void CreateChildControls()
		{
			ReadConfig();
			_Text = Convert.ToString(DoProcessTag(GetType().Name, SM.GetTagParams(this)), CultureInfo.InvariantCulture);
			base.CreateChildControls();
		}

		public override void RenderBeginTag(HtmlTextWriter writer)
		{
		}

		public override void RenderEndTag(HtmlTextWriter writer)
		{
		}

		protected override void Render(HtmlTextWriter writer)
		{
			EnsureChildControls();
			writer.Write(_Text);
		}
	}

	/// <summary>
	/// A tag that lists a collection; CollectionItem names the tag that shows one item,
	/// CollectionAction the action of the items' links, ParentCollectionAction the action of the
	/// list this one belongs to (empty: none). Restrictions limit the items.
	/// </summary>
	public class InShopBaseCollectionTagProvider : InShopBaseTagProvider
	{
		string _ParentCollectionAction = string.Empty;

		public virtual string CollectionItem
		{
			get { return string.Empty; }
		}

		public virtual string CollectionAction
		{
			get { return string.Empty; }
		}

		public string ParentCollectionAction
		{
			get { return _ParentCollectionAction; }
			set { _ParentCollectionAction = value ?? string.Empty; }
		}

		public string Restrictions { get; set; }
	}

	/// <summary>
	/// A tag that shows one item of the collection of the collection tag it stands in.
	/// </summary>
	public class InshopBaseCollectionItemProvider : InShopBaseTagProvider
	{
	}

	/// <summary>
	/// A tag that writes a list (select) to choose from; Name is the list's field name, CssClass
	/// its class.
	/// </summary>
	public class InshopSelectProvider : InShopBaseTagProvider
	{
		public string Name { get; set; }
	}

	/// <summary>
	/// A condition on a value of the shop (ShopManager.GetShopValue): Parameter names the value,
	/// Operator (eq, ne, contains, empty, notempty, gt, lt) compares it with Value.
	/// </summary>
	public class Evaluate : InShopBaseTagProvider
	{
		[ParsingType(ParseType.FixedPlainText)]
		public string Parameter { get; set; }

		[ParsingType(ParseType.List)]
		public string Operator { get; set; }

		[ParsingType(ParseType.FixedPlainText)]
		public string Value { get; set; }
	}
}
