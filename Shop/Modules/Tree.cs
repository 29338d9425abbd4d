using System.Collections.Generic;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.Modules
{
	/// <summary>
	/// An item of a tree of business objects (e.g. levels), with its sub-items.
	/// </summary>
	public class TreeItem
	{
		readonly List<TreeItem> subItems = new List<TreeItem>();

		public TreeItem(BaseBusinessObject dataobject)
		{
			Dataobject = dataobject;
		}

		public BaseBusinessObject Dataobject { get; private set; }

		/// <summary>
		/// Null for the tree itself.
		/// </summary>
		public TreeItem ParentItem { get; private set; }

		public int Count
		{
			get { return subItems.Count; }
		}

		public TreeItem GetSubItem(int index)
		{
			return subItems[index];
		}

		public TreeItem AddSubItem(BaseBusinessObject dataobject)
		{
			TreeItem item = new TreeItem(dataobject) { ParentItem = this };
			subItems.Add(item);
			return item;
		}
	}

	/// <summary>
	/// The root of a tree; its Dataobject is the object the tree starts under.
	/// </summary>
	public class Tree : TreeItem
	{
		public Tree(BaseBusinessObject root) : base(root) { }
	}
}
