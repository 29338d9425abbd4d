using System;
using System.Collections;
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
	/// (GetTreeNodeName, GetTreeNodeUrl); the whole tree is expanded.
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

		protected override void CreateChildControls()
		{
			base.Controls.Clear();
			Tree tree = SM.ProcessTag(TreeName, SM.GetTagParams(this)) as Tree;
			squishyWARE.WebComponents.squishyTREE.TreeView view = new squishyWARE.WebComponents.squishyTREE.TreeView { CssClass = CssClass };
			if (tree != null)
				for (int i = 0; i < tree.Count; i++) AddNode(view.AddNode(GetTreeNodeName(tree.GetSubItem(i)), GetTreeNodeUrl(tree.GetSubItem(i))), tree.GetSubItem(i));
			view.ExpandAll();
			base.Controls.Add(view);
		}

		void AddNode(squishyWARE.WebComponents.squishyTREE.TreeNode node, TreeItem item)
		{
			node.IDLevel = item.Dataobject.PrimaryKey;
			node.IsSelected = item.Dataobject.PrimaryKey == SM.ActualLevelID;
			for (int i = 0; i < item.Count; i++)
				AddNode(node.AddNode(GetTreeNodeName(item.GetSubItem(i)), GetTreeNodeUrl(item.GetSubItem(i))), item.GetSubItem(i));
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
