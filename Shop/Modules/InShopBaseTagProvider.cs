using System;
using System.Collections;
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
	/// CollectionAction the action that shows the collection (its pages, or its items' links),
	/// ParentCollectionAction the action of the list this one belongs to (empty: none).
	/// Restrictions limit the items. The ShopManager gives the collection (ProcessTag under the
	/// tag's class name); the items that the request shows (GetCollectionPage, e.g. a page of it)
	/// are written each by ItemTemplate, whose item tags show the item, or without one by the
	/// CollectionItem tag in a list (&lt;ul&gt;). HeaderTemplate and FooterTemplate (e.g. with a
	/// Pager) are written before and after them.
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

		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(CollectionItemContainer))]
		public ITemplate HeaderTemplate { get; set; }

		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(CollectionItemContainer))]
		public ITemplate ItemTemplate { get; set; }

		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(CollectionItemContainer))]
		public ITemplate FooterTemplate { get; set; }

		protected override void CreateChildControls()
		{
			Controls.Clear();
			ReadConfig();
			InShopModuleParametersTable parameters = SM.GetTagParams(this);
			int first;
			IList items = SM.GetCollectionPage(DoProcessTag(GetType().Name, parameters), out first);
			AddTemplate(HeaderTemplate, parameters);
			string cssClass = string.IsNullOrEmpty(CssClass) ? GetType().Name.ToLowerInvariant() : CssClass;
			if (ItemTemplate == null && items.Count > 0) Controls.Add(new LiteralControl("<ul class=\"" + HttpUtility.HtmlAttributeEncode(cssClass) + "\">"));
			for (int i = 0; i < items.Count; i++)
			{
				CollectionItemContainer container = new CollectionItemContainer(this, parameters, items[i], first + i);
				Controls.Add(container);
				if (ItemTemplate != null) ItemTemplate.InstantiateIn(container);
				else
				{
					Type itemTag = typeof(InShopBaseCollectionTagProvider).Assembly.GetType(typeof(InShopBaseCollectionTagProvider).Namespace + "." + CollectionItem);
					container.Controls.Add(new LiteralControl("<li>"));
					if (itemTag != null && typeof(Control).IsAssignableFrom(itemTag)) container.Controls.Add((Control)Activator.CreateInstance(itemTag));
					container.Controls.Add(new LiteralControl("</li>"));
				}
			}
			if (ItemTemplate == null && items.Count > 0) Controls.Add(new LiteralControl("</ul>"));
			AddTemplate(FooterTemplate, parameters);
		}

		void AddTemplate(ITemplate template, InShopModuleParametersTable parameters)
		{
			if (template == null) return;
			CollectionItemContainer container = new CollectionItemContainer(this, parameters, null, -1);
			Controls.Add(container);
			template.InstantiateIn(container);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			EnsureChildControls();
			RenderChildren(writer);
		}
	}

	/// <summary>
	/// An item of a collection tag's list (DataItem, at ItemIndex of the collection), or its header
	/// or footer (no item): the container of a template.
	/// </summary>
	public class CollectionItemContainer : Control, INamingContainer
	{
		readonly InShopModuleParametersTable collectionParameters;

		public CollectionItemContainer(InShopBaseCollectionTagProvider collection, InShopModuleParametersTable collectionParameters, object dataItem, int itemIndex)
		{
			Collection = collection;
			this.collectionParameters = collectionParameters;
			DataItem = dataItem;
			ItemIndex = itemIndex;
		}

		public InShopBaseCollectionTagProvider Collection { get; private set; }

		public object DataItem { get; private set; }

		public int ItemIndex { get; private set; }

		/// <summary>
		/// Adds to an item tag's parameters its item (Item, ItemIndex), the collection's action
		/// (CollectionAction) and the collection tag's parameters that the item tag has not.
		/// </summary>
		public void AddItemParameters(InShopModuleParametersTable parameters)
		{
			foreach (DictionaryEntry parameter in collectionParameters)
				if (!parameters.ContainsKey(parameter.Key)) parameters[parameter.Key] = parameter.Value;
			parameters["Item"] = DataItem;
			parameters["ItemIndex"] = ItemIndex;
			parameters["CollectionAction"] = Collection.CollectionAction;
		}
	}

	/// <summary>
	/// A tag that shows one item of the collection of the collection tag it stands in (in its
	/// ItemTemplate): ShopManager.ProcessTag under the tag's class name, with the item in the
	/// parameters (CollectionItemContainer.AddItemParameters).
	/// </summary>
	public class InshopBaseCollectionItemProvider : InShopBaseTagProvider
	{
		protected override object DoProcessTag(string tagName, InShopModuleParametersTable parameters)
		{
			for (Control control = Parent; control != null; control = control.Parent)
			{
				CollectionItemContainer container = control as CollectionItemContainer;
				if (container != null && container.DataItem != null)
				{
					container.AddItemParameters(parameters);
					break;
				}
			}
			return base.DoProcessTag(tagName, parameters);
		}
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
