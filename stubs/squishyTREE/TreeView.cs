// Stand-in for the squishyTREE ASP.NET tree control (namespace
// squishyWARE.WebComponents.squishyTREE), outside code that no package registry serves. Only the
// members that the shop's LevelBasicTree calls, written anew: the tree renders as nested <ul> lists
// whose items link to their nodes' addresses; a node's sub-list is shown while it is expanded
// (its item has class "expanded"), the selected node's item has class "selected". Compiled into
// the Shop project.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace squishyWARE.WebComponents.squishyTREE
{
	/// <summary>
	/// How the tree is written: UnList nested &lt;ul&gt; lists; UnListWithChildrenCount the same
	/// with each node's count of sub-levels (ChildLevelsCount) after its text, when
	/// ShowChildLevelsCount. UnDefined: not set yet (written as UnList).
	/// </summary>
	public enum TreeOutputStyle { UnDefined, UnList, UnListWithChildrenCount }

	/// <summary>
	/// A node of the tree: its text, address and sub-nodes.
	/// </summary>
	public class TreeNode
	{
		readonly List<TreeNode> nodes = new List<TreeNode>();

		public TreeNode(string text, string url)
		{
			Text = text;
			Url = url;
		}

		public string Text { get; set; }

		/// <summary>
		/// Written into the link as it is (already escaped for HTML).
		/// </summary>
		public string Url { get; set; }

		public TreeNode Parent { get; private set; }

		public IList<TreeNode> Nodes
		{
			get { return nodes; }
		}

		/// <summary>
		/// The node's text without a link.
		/// </summary>
		public bool LinkDisabled { get; set; }

		public int IDLevel { get; set; }

		public int IDParentLevel { get; set; }

		public int ChildLevelsCount { get; set; }

		public bool IsExpanded { get; set; }

		public bool IsSelected { get; set; }

		/// <summary>
		/// The class of the node's list item.
		/// </summary>
		public string Class { get; set; }

		public TreeNode AddNode(string text, string url)
		{
			TreeNode node = new TreeNode(text, url) { Parent = this };
			nodes.Add(node);
			return node;
		}

		/// <summary>
		/// Expands the node and its sub-nodes, levels deep (0: nothing).
		/// </summary>
		public void Expand(int levels)
		{
			if (levels <= 0) return;
			IsExpanded = true;
			foreach (TreeNode node in nodes) node.Expand(levels - 1);
		}

		/// <summary>
		/// Expands every node above this one.
		/// </summary>
		public void ExpandParent()
		{
			for (TreeNode parent = Parent; parent != null; parent = parent.Parent) parent.IsExpanded = true;
		}

		internal void ExpandAll()
		{
			IsExpanded = true;
			foreach (TreeNode node in nodes) node.ExpandAll();
		}
	}

	/// <summary>
	/// The tree: top nodes (AddNode), their images and how deep the tree is written.
	/// </summary>
	public class TreeView : WebControl
	{
		readonly List<TreeNode> nodes = new List<TreeNode>();
		string collapsedImage = string.Empty;
		string expandedImage = string.Empty;
		string nonFolderImage = string.Empty;
		bool? selectedItemLinkDisabled;
		bool? showChildLevelsCount;

		/// <summary>
		/// Image before a collapsed node that has sub-nodes.
		/// </summary>
		public virtual string CollapsedImage
		{
			get { return collapsedImage; }
			set { collapsedImage = value ?? string.Empty; }
		}

		public virtual string ExpandedImage
		{
			get { return expandedImage; }
			set { expandedImage = value ?? string.Empty; }
		}

		/// <summary>
		/// Image before a node without sub-nodes.
		/// </summary>
		public virtual string NonFolderImage
		{
			get { return nonFolderImage; }
			set { nonFolderImage = value ?? string.Empty; }
		}

		/// <summary>
		/// How many levels are written (0: all).
		/// </summary>
		public int LevelDepth { get; set; }

		public TreeOutputStyle TreeOutputStyle { get; set; }

		/// <summary>
		/// Whether the selected node should be written without a link: the subclass reads it and
		/// sets that node's LinkDisabled where it applies.
		/// </summary>
		public bool SelectedItemLinkDisabled
		{
			get { return selectedItemLinkDisabled ?? false; }
			set { selectedItemLinkDisabled = value; }
		}

		/// <summary>
		/// Null while SelectedItemLinkDisabled has not been set.
		/// </summary>
		public bool? GetSelectedItemLinkDisabled()
		{
			return selectedItemLinkDisabled;
		}

		/// <summary>
		/// With UnListWithChildrenCount, each node's count of sub-levels is written.
		/// </summary>
		public bool ShowChildLevelsCount
		{
			get { return showChildLevelsCount ?? false; }
			set { showChildLevelsCount = value; }
		}

		public bool? GetShowChildLevelsCount()
		{
			return showChildLevelsCount;
		}

		public TreeNode SelectedNode { get; set; }

		/// <summary>
		/// Directory of the images given by a relative name.
		/// </summary>
		public string WindowsLafImageBase { get; set; }

		/// <summary>
		/// Format of a node's link, {0} its Url.
		/// </summary>
		public string NavigateUrlMask { get; set; }

		public IList<TreeNode> Nodes
		{
			get { return nodes; }
		}

		public TreeNode AddNode(string text, string url)
		{
			TreeNode node = new TreeNode(text, url);
			nodes.Add(node);
			return node;
		}

		public void ExpandAll()
		{
			foreach (TreeNode node in nodes) node.ExpandAll();
		}

		protected override void Render(HtmlTextWriter writer)
		{
			RenderNodes(writer, nodes, 1, CssClass);
		}

		void RenderNodes(HtmlTextWriter writer, IList<TreeNode> list, int depth, string cssClass)
		{
			if (list.Count == 0) return;
			writer.Write(string.IsNullOrEmpty(cssClass) ? "<ul>" : "<ul class=\"" + HttpUtility.HtmlAttributeEncode(cssClass) + "\">");
			foreach (TreeNode node in list)
			{
				bool selected = node.IsSelected || node == SelectedNode;
				bool deeper = node.Nodes.Count > 0 && node.IsExpanded && (LevelDepth <= 0 || depth < LevelDepth);
				string cssClasses = ((node.Class ?? string.Empty) + (selected ? " selected" : string.Empty) + (deeper ? " expanded" : string.Empty)).Trim();
				writer.Write(cssClasses.Length == 0 ? "<li>" : "<li class=\"" + HttpUtility.HtmlAttributeEncode(cssClasses) + "\">");
				string image = node.Nodes.Count == 0 ? NonFolderImage : node.IsExpanded ? ExpandedImage : CollapsedImage;
				if (!string.IsNullOrEmpty(image))
				{
					if (!string.IsNullOrEmpty(WindowsLafImageBase) && !image.StartsWith("/") && !image.Contains("://")) image = WindowsLafImageBase.TrimEnd('/') + "/" + image;
					writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(image) + "\" alt=\"\" /> ");
				}
				string text = HttpUtility.HtmlEncode(node.Text ?? string.Empty);
				bool link = !node.LinkDisabled && !string.IsNullOrEmpty(node.Url);
				if (link)
					writer.Write("<a href=\"" + string.Format(string.IsNullOrEmpty(NavigateUrlMask) ? "{0}" : NavigateUrlMask, node.Url) + "\">" + text + "</a>");
				else writer.Write("<span>" + text + "</span>");
				if (TreeOutputStyle == TreeOutputStyle.UnListWithChildrenCount && ShowChildLevelsCount)
					writer.Write(" <span class=\"childlevelscount\">[" + node.ChildLevelsCount.ToString(CultureInfo.InvariantCulture) + "]</span>");
				if (deeper) RenderNodes(writer, node.Nodes, depth + 1, null);
				writer.Write("</li>");
			}
			writer.Write("</ul>");
		}
	}
}
