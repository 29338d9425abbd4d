using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Quaretix.InShop.BusinessLayer.BusinessConfig;
using Quaretix.InShop.BusinessLayer.DynSql;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// The order in which the loaded items are shown, by the values of constraints.
	/// </summary>
	public class ViewFilter
	{
		readonly List<Ordering> ordering = new List<Ordering>();

		public List<Ordering> Ordering
		{
			get { return ordering; }
		}
	}

	/// <summary>
	/// The objects of one configured type read by DynamicSql: all of them, or those whose foreign
	/// key (a column with IsForeignKey and AssociateTable = the owner's type) points at an owner.
	/// Items signed as deleted are left out of Count, the indexer and the enumeration; the
	/// collection's save deletes them.
	/// </summary>
	public class BasicCollection : IEnumerable
	{
		protected BusinessCore _BusinessCore;
		readonly string objectType;
		readonly BaseBusinessObject owner;
		readonly BasicCollection parent;
		readonly DynamicSql dynamicSql = new DynamicSql();
		readonly ViewFilter viewFilter = new ViewFilter();
		readonly WhereFilterValue ownerFilter;
		List<BaseBusinessObject> items;

		public BasicCollection(BusinessCore inpBussinessCore, string Name)
		{
			_BusinessCore = inpBussinessCore;
			objectType = Name;
		}

		public BasicCollection(BusinessCore inpBussinessCore, string Name, BaseBusinessObject Owner) : this(inpBussinessCore, Name)
		{
			owner = Owner;
			ownerFilter = dynamicSql.FilterRoot.AddFilterValue(new QueryConstraint { SqlExpression = "[" + OwnerColumn.Name + "]" });
		}

		/// <summary>
		/// A list of the parent's items, filtered by the subclass's Accepts.
		/// </summary>
		public BasicCollection(BasicCollection ParentCollection)
		{
			parent = ParentCollection;
			_BusinessCore = parent._BusinessCore;
			objectType = parent.objectType;
			owner = parent.owner;
		}

		public DynamicSql DynamicSql
		{
			get { return dynamicSql; }
		}

		public ViewFilter ViewFilter
		{
			get { return viewFilter; }
		}

		public BaseBusinessObject Owner
		{
			get { return owner; }
		}

		MappedColumn OwnerColumn
		{
			get { return Config.MappedColumns.First(c => c.IsForeignKey && c.AssociateTable == owner.ObjectType); }
		}

		BusinessObjectConfig Config
		{
			get { return _BusinessCore.Config.GetObjectConfig(objectType); }
		}

		internal bool IsLoaded
		{
			get { return parent != null ? parent.IsLoaded : items != null; }
		}

		internal List<BaseBusinessObject> AllItems
		{
			get
			{
				if (parent != null) return parent.AllItems;
				if (items == null) Refresh();
				return items;
			}
		}

		List<BaseBusinessObject> Visible
		{
			get { return AllItems.Where(i => !i.IsSignedAsDeleted && Accepts(i)).ToList(); }
		}

		/// <summary>
		/// Whether an item of the parent belongs to this list; all do unless a subclass says.
		/// </summary>
		protected virtual bool Accepts(BaseBusinessObject item)
		{
			return true;
		}

		public int Count
		{
			get { return Visible.Count; }
		}

		public BaseBusinessObject this[int index]
		{
			get { return Visible[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return Visible.GetEnumerator();
		}

		/// <summary>
		/// A new object of the collection's type, not yet added.
		/// </summary>
		public BaseBusinessObject CreateItem()
		{
			Type type = typeof(BasicCollection).Assembly.GetType(Config.ClassName, true);
			return (BaseBusinessObject)Activator.CreateInstance(type, _BusinessCore);
		}

		/// <summary>
		/// Adds an object; in an owner's collection its foreign key is set on save.
		/// </summary>
		public void Add(BaseBusinessObject item)
		{
			AllItems.Add(item);
		}

		/// <summary>
		/// Reads the items again; unsaved changes of the items are lost.
		/// </summary>
		public void Refresh()
		{
			if (parent != null)
			{
				parent.Refresh();
				return;
			}
			List<BaseBusinessObject> loaded = new List<BaseBusinessObject>();
			if (owner != null && owner.PrimaryKey == 0)
			{
				items = loaded;
				return;
			}
			if (ownerFilter != null) ownerFilter.Value = owner.PrimaryKey;
			List<object> parameters = new List<object>();
			List<QueryConstraint> constraints = dynamicSql.Ordering.Concat(viewFilter.Ordering).Select(o => o.Constraint).Distinct().ToList();
			string sql = dynamicSql.ToSql(Config, constraints, parameters);
			using (DbDataReader reader = _BusinessCore.DbEngine.ExecuteReader(CommandType.Text, sql, parameters.ToArray()))
			{
				while (reader.Read())
				{
					BaseBusinessObject item = CreateItem();
					item.Load(reader);
					loaded.Add(item);
				}
			}
			foreach (Ordering order in Enumerable.Reverse(viewFilter.Ordering))
			{
				Ordering o = order;
				loaded = (o.IsDesc ? loaded.OrderByDescending(i => i.GetConstraintValue(o.Constraint.Constraint))
					: loaded.OrderBy(i => i.GetConstraintValue(o.Constraint.Constraint))).ToList();
			}
			items = loaded;
		}

		/// <summary>
		/// Saves every item, new and deleted ones included; the owner's new key is given to the
		/// items first.
		/// </summary>
		public void SaveCollection(bool checkVersion)
		{
			if (parent != null)
			{
				parent.SaveCollection(checkVersion);
				return;
			}
			if (items == null) return;
			foreach (BaseBusinessObject item in items.ToList())
			{
				if (owner != null) item.SetValue(OwnerColumn.Name, owner.PrimaryKey);
				item.Save(checkVersion);
				if (item.GetTotalSaveState() == EnumSaveState.STDeleted) items.Remove(item);
			}
		}
	}

	/// <summary>
	/// A collection shown in a grid: its items by index.
	/// </summary>
	public class SortedCollection
	{
		readonly BasicCollection basicCollection;

		public SortedCollection(BasicCollection collection)
		{
			basicCollection = collection;
		}

		public BasicCollection BasicCollection
		{
			get { return basicCollection; }
		}

		public int Count
		{
			get { return basicCollection.Count; }
		}

		public BaseBusinessObject this[int index]
		{
			get { return basicCollection[index]; }
		}
	}
}
