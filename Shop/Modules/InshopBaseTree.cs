using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using squishyWARE.WebComponents.squishyTREE;
using Quaretix.InShop.ShopManager;

namespace Quaretix.InShop.Modules
{
	/// <summary>
	/// A tree of the shop's objects: ShopManager.ProcessTag(TreeName) with the tag's parameters
	/// gives a Tree, written as nested lists whose items link to the page of their object
	/// (GetTreeNodeName, GetTreeNodeUrl). A level's node shows its product counts (parameters
	/// ItemsCount and ItemsCountSubLevelsInclude: "(own/with the levels under it)"); the
	/// visitor's level (ActualLevelID) is selected and its ancestors expanded, the other nodes
	/// ExpandedLevelCount levels deep. What the tag leaves unset (false, Undefined) comes from the
	/// site's settings section LevelsTree.
	/// </summary>
	public class InshopBaseTree : WebControl
	{
		Quaretix.InShop.ShopManager.ShopManager _SM;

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
		/// The tag the ShopManager makes the tree for.
		/// </summary>
		public virtual string TreeName
		{
			get { return "LevelTree"; }
		}

		protected virtual string GetTreeNodeName(TreeItem treeItem)
		{
			return Convert.ToString(treeItem.Dataobject.GetValue("Name"), CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// The shop page of the item's level (DoChangeLevel), escaped for HTML.
		/// </summary>
		protected virtual string GetTreeNodeUrl(TreeItem treeItem)
		{
			return HttpUtility.HtmlAttributeEncode(new UrlBuilder("DoChangeLevel", new Hashtable { { "level", treeItem.Dataobject.PrimaryKey } }).Url);
		}

		/// <summary>
		/// A yes/no parameter of the tag: true, or InShopBoolean True/False, as it is; otherwise the
		/// setting of the section LevelsTree of the same name (false without it).
		/// </summary>
		bool Setting(InShopModuleParametersTable parameters, string key)
		{
			object value = parameters[key];
			if (value is bool && (bool)value) return true;
			if (value is InShopBoolean && (InShopBoolean)value != InShopBoolean.Undefined) return (InShopBoolean)value == InShopBoolean.True;
			try
			{
				return (bool)SM.ConvertToSystemType(Convert.ToString(SM.GetConfigValue(Quaretix.InShop.ShopManager.ShopManager.LevelsTreeSection, key), CultureInfo.InvariantCulture), typeof(bool));
			}
			catch (FormatException)
			{
				return false;
			}
		}

		static string Counts(TreeItem item, bool own, bool all)
		{
			List<string> counts = new List<string>();
			foreach (string constraint in new[] { own ? "ProductCountInLevels" : null, all ? "ProductsAllICountInLevel" : null })
			{
				object value = constraint == null ? null : item.Dataobject.GetConstraintValue(constraint);
				if (value is int && (int)value > 0) counts.Add(((int)value).ToString(CultureInfo.InvariantCulture));
			}
			return counts.Count == 0 ? string.Empty : " (" + string.Join("/", counts.ToArray()) + ")";
		}

		protected override void CreateChildControls()
		{
			base.Controls.Clear();
			InShopModuleParametersTable parameters = SM.GetTagParams(this);
			Tree tree = SM.ProcessTag(TreeName, parameters) as Tree;
			bool own = Setting(parameters, "ItemsCount"), all = Setting(parameters, "ItemsCountSubLevelsInclude");
			squishyWARE.WebComponents.squishyTREE.TreeView view = new squishyWARE.WebComponents.squishyTREE.TreeView { CssClass = CssClass };
			if (tree != null)
				for (int i = 0; i < tree.Count; i++)
					AddNode(view, view.AddNode(GetTreeNodeName(tree.GetSubItem(i)) + Counts(tree.GetSubItem(i), own, all), GetTreeNodeUrl(tree.GetSubItem(i))), tree.GetSubItem(i), own, all);
			int expanded;
			if (!int.TryParse(Convert.ToString(SM.GetConfigValue(Quaretix.InShop.ShopManager.ShopManager.LevelsTreeSection, "ExpandedLevelCount"), CultureInfo.InvariantCulture), out expanded)) expanded = 1;
			if (expanded == 0) view.ExpandAll();
			else foreach (squishyWARE.WebComponents.squishyTREE.TreeNode node in view.Nodes) node.Expand(expanded - 1);
			if (view.SelectedNode != null)
			{
				view.SelectedNode.IsExpanded = true;
				view.SelectedNode.ExpandParent();
			}
			base.Controls.Add(view);
		}

		void AddNode(squishyWARE.WebComponents.squishyTREE.TreeView view, squishyWARE.WebComponents.squishyTREE.TreeNode node, TreeItem item, bool own, bool all)
		{
			node.IDLevel = item.Dataobject.PrimaryKey;
			node.IsSelected = item.Dataobject.PrimaryKey == SM.ActualLevelID;
			if (node.IsSelected) view.SelectedNode = node;
			for (int i = 0; i < item.Count; i++)
				AddNode(view, node.AddNode(GetTreeNodeName(item.GetSubItem(i)) + Counts(item.GetSubItem(i), own, all), GetTreeNodeUrl(item.GetSubItem(i))), item.GetSubItem(i), own, all);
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
			RenderChildren(writer);
		}
	}

	/// <summary>
	/// A menu of the shop's objects: the Tree of ShopManager.ProcessTag(MenuName) as nested lists of
	/// links (SetUrl) under an element of class "menu".
	/// </summary>
	public class InshopBaseMenu : InshopBaseTree
	{
		public virtual string MenuName
		{
			get { return "LevelTree"; }
		}

		public override string TreeName
		{
			get { return MenuName; }
		}

		/// <summary>
		/// The address of the item's page (not escaped).
		/// </summary>
		public virtual string SetUrl(TreeItem item)
		{
			return new UrlBuilder("DoChangeLevel", new Hashtable { { "level", item.Dataobject.PrimaryKey } }).Url;
		}

		protected override string GetTreeNodeUrl(TreeItem treeItem)
		{
			return HttpUtility.HtmlAttributeEncode(SetUrl(treeItem));
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<div class=\"menu\">");
			base.Render(writer);
			writer.Write("</div>");
		}
	}
}
