using System;
using System.Collections.Generic;
using System.Globalization;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// A product of the catalogue: its category, price and VAT rate, its descriptions (HTML) and
	/// its properties: parameters, the properties its variants are refined by and those the
	/// customer selects. Its common identity (ISObject) is what the shop's links are made for.
	/// </summary>
	public class Product : BaseBusinessObject, ISObjectBase
	{
		VATRate _VATRate;
		Level _Level;
		ProductParameterCollection _ProductParameters;
		ProductPropertyRefinementCollection _ProductPropertyRefinements;
		SelectablePropCollection _SelectableProps;

		public Product(BusinessCore core) : base(core, "Product") { }

		public ISObject ISObject
		{
			get { return new ISObject(this); }
		}

		public string CatalogueNumber
		{
			get { return GetString("CatalogueNumber"); }
			set { SetValue("CatalogueNumber", value); }
		}

		public string Name
		{
			get { return GetString("Name"); }
			set { SetValue("Name", value); }
		}

		public decimal Price
		{
			get { return Convert.ToDecimal(GetValue("Price") ?? 0m); }
			set { SetValue("Price", value); }
		}

		/// <summary>
		/// 0 without a VAT rate.
		/// </summary>
		public int IDVATRate
		{
			get { return GetInt("IDVATRate"); }
		}

		/// <summary>
		/// Kept while the product points at it; null without one.
		/// </summary>
		public VATRate VATRate
		{
			get { return BusinessObjects.Reference(ref _VATRate, _BusinessCore, "VATRate", GetNullableInt("IDVATRate")); }
			set
			{
				_VATRate = value;
				SetValue("IDVATRate", value == null ? (object)null : value.PrimaryKey);
			}
		}

		/// <summary>
		/// The category the product is in.
		/// </summary>
		public Level Level
		{
			get { return BusinessObjects.Reference(ref _Level, _BusinessCore, "Level", GetNullableInt("IDLevel")); }
			set
			{
				_Level = value;
				SetValue("IDLevel", value == null ? (object)null : value.PrimaryKey);
			}
		}

		/// <summary>
		/// HTML.
		/// </summary>
		public string Description
		{
			get { return GetString("Description"); }
			set { SetValue("Description", value); }
		}

		/// <summary>
		/// HTML.
		/// </summary>
		public string EnhancedDescription
		{
			get { return GetString("EnhancedDescription"); }
			set { SetValue("EnhancedDescription", value); }
		}

		public ProductParameterCollection ProductParameters
		{
			get { return ChildCollection(ref _ProductParameters, () => new ProductParameterCollection(_BusinessCore, this)); }
		}

		public ProductPropertyRefinementCollection ProductPropertyRefinements
		{
			get { return ChildCollection(ref _ProductPropertyRefinements, () => new ProductPropertyRefinementCollection(_BusinessCore, this)); }
		}

		public SelectablePropCollection SelectableProps
		{
			get { return ChildCollection(ref _SelectableProps, () => new SelectablePropCollection(_BusinessCore, this)); }
		}

		/// <summary>
		/// A product signed as deleted takes its properties with it.
		/// </summary>
		public override void Save(bool checkVersion)
		{
			if (IsSignedAsDeleted && PrimaryKey != 0)
			{
				foreach (ProductParameter parameter in ProductParameters)
				{
					foreach (BaseBusinessObject refinement in parameter.ProductPropertyTextValueRefinements)
						refinement.SignedAsDeleted(false);
					parameter.ProductPropertyTextValueRefinements.SaveCollection(checkVersion);
				}
				foreach (BasicCollection collection in new BasicCollection[] { ProductParameters, ProductPropertyRefinements, SelectableProps })
				{
					foreach (BaseBusinessObject item in collection)
						item.SignedAsDeleted(false);
					collection.SaveCollection(checkVersion);
				}
			}
			base.Save(checkVersion);
		}
	}

	/// <summary>
	/// An object whose saves are handed to the open listeners (ChangesDispatcher).
	/// </summary>
	public abstract class ChangeReportingObject : BaseBusinessObject
	{
		protected ChangeReportingObject(BusinessCore core, string objectType) : base(core, objectType) { }

		/// <summary>
		/// The key of the object this one belongs to (ChangeItem.ParentID); 0 for none.
		/// </summary>
		protected virtual int ParentKey
		{
			get { return 0; }
		}

		public override void Save(bool checkVersion)
		{
			EnumSaveState state = GetTotalSaveState();
			base.Save(checkVersion);
			if (state != EnumSaveState.STUnchanged)
				ChangesDispatcher.Dispatch(new ChangeItem(state, GetType(), PrimaryKey, ParentKey));
		}
	}

	/// <summary>
	/// A VAT rate (Rate in per cent).
	/// </summary>
	public class VATRate : ChangeReportingObject
	{
		public VATRate(BusinessCore core) : base(core, "VATRate") { }

		public string Name
		{
			get { return GetString("Name"); }
			set { SetValue("Name", value); }
		}

		public decimal Rate
		{
			get { return Convert.ToDecimal(GetValue("Rate") ?? 0m); }
			set { SetValue("Rate", value); }
		}

		/// <summary>
		/// E.g. "Základní sazba (21 %)".
		/// </summary>
		public override string ToString()
		{
			return Name + " (" + Rate.ToString("0.##", CultureInfo.CurrentCulture) + " %)";
		}
	}

	/// <summary>
	/// A property that products have, e.g. colour.
	/// </summary>
	public class Property : ChangeReportingObject
	{
		public Property(BusinessCore core) : base(core, "Property") { }

		public string Name
		{
			get { return GetString("Name"); }
			set { SetValue("Name", value); }
		}
	}

	/// <summary>
	/// A text that the value of a property may be, e.g. "bílá".
	/// </summary>
	public class PropertyTextValue : ChangeReportingObject
	{
		public PropertyTextValue(BusinessCore core) : base(core, "PropertyTextValue") { }

		public int IDProperty
		{
			get { return GetInt("IDProperty"); }
			set { SetValue("IDProperty", value); }
		}

		public string Value
		{
			get { return GetString("Value"); }
			set { SetValue("Value", value); }
		}

		protected override int ParentKey
		{
			get { return IDProperty; }
		}
	}

	/// <summary>
	/// A property of a product, kept while the product points at it.
	/// </summary>
	public abstract class ProductPropertyBase : BaseBusinessObject
	{
		Property _Property;

		protected ProductPropertyBase(BusinessCore core, string objectType) : base(core, objectType) { }

		public int IDProperty
		{
			get { return GetInt("IDProperty"); }
		}

		public Property Property
		{
			get { return BusinessObjects.Reference(ref _Property, _BusinessCore, "Property", GetNullableInt("IDProperty")); }
		}
	}

	/// <summary>
	/// A parameter of a product: a property and the text values that apply to the product.
	/// </summary>
	public class ProductParameter : ProductPropertyBase
	{
		ProductPropertyTextValueRefinementCollection _ProductPropertyTextValueRefinements;

		public ProductParameter(BusinessCore core) : base(core, "ProductParameter") { }

		public ProductPropertyTextValueRefinementCollection ProductPropertyTextValueRefinements
		{
			get { return ChildCollection(ref _ProductPropertyTextValueRefinements, () => new ProductPropertyTextValueRefinementCollection(_BusinessCore, this)); }
		}
	}

	/// <summary>
	/// A text value that a parameter of a product has.
	/// </summary>
	public class ProductPropertyTextValueRefinement : BaseBusinessObject
	{
		PropertyTextValue _PropertyTextValue;

		public ProductPropertyTextValueRefinement(BusinessCore core) : base(core, "ProductPropertyTextValueRefinement") { }

		public int IDPropertyTextValue
		{
			get { return GetInt("IDPropertyTextValue"); }
		}

		public PropertyTextValue PropertyTextValue
		{
			get { return BusinessObjects.Reference(ref _PropertyTextValue, _BusinessCore, "PropertyTextValue", GetNullableInt("IDPropertyTextValue")); }
		}

		/// <summary>
		/// Reads the row again, and the text value when it is asked for next.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			_PropertyTextValue = null;
		}
	}

	/// <summary>
	/// A property by which the variants of a product are refined, e.g. size.
	/// </summary>
	public class ProductPropertyRefinement : ProductPropertyBase
	{
		public ProductPropertyRefinement(BusinessCore core) : base(core, "ProductPropertyRefinement") { }
	}

	/// <summary>
	/// A property that the customer selects when ordering the product.
	/// </summary>
	public class SelectableProp : ProductPropertyBase
	{
		public SelectableProp(BusinessCore core) : base(core, "ProductSelectableProp") { }
	}

	public class ProductParameterCollection : BasicCollection
	{
		public ProductParameterCollection(BusinessCore core, Product product) : base(core, "ProductParameter", product) { }

		public new ProductParameter this[int index]
		{
			get { return (ProductParameter)base[index]; }
		}
	}

	public class ProductPropertyTextValueRefinementCollection : BasicCollection
	{
		public ProductPropertyTextValueRefinementCollection(BusinessCore core, ProductParameter parameter) : base(core, "ProductPropertyTextValueRefinement", parameter) { }

		public new ProductPropertyTextValueRefinement this[int index]
		{
			get { return (ProductPropertyTextValueRefinement)base[index]; }
		}
	}

	public class ProductPropertyRefinementCollection : BasicCollection
	{
		public ProductPropertyRefinementCollection(BusinessCore core, Product product) : base(core, "ProductPropertyRefinement", product) { }

		public new ProductPropertyRefinement this[int index]
		{
			get { return (ProductPropertyRefinement)base[index]; }
		}
	}

	public class SelectablePropCollection : BasicCollection
	{
		public SelectablePropCollection(BusinessCore core, Product product) : base(core, "ProductSelectableProp", product) { }

		public new SelectableProp this[int index]
		{
			get { return (SelectableProp)base[index]; }
		}
	}

	/// <summary>
	/// An object saved: what was done with it (STNew, STModified, STDeleted), its class, its key
	/// and the key of the object it belongs to (0 for none).
	/// </summary>
	public class ChangeItem
	{
		public ChangeItem(EnumSaveState actionState, Type type, int key, int parentID)
		{
			ActionState = actionState;
			Type = type;
			Key = key;
			ParentID = parentID;
		}

		public EnumSaveState ActionState { get; private set; }

		public Type Type { get; private set; }

		public int Key { get; private set; }

		public int ParentID { get; private set; }
	}

	/// <summary>
	/// What shows objects that are saved elsewhere: it is told of their saves.
	/// </summary>
	public interface IChangesListener
	{
		/// <summary>
		/// The listener may empty the list.
		/// </summary>
		void ApplyChanges(List<ChangeItem> items);
	}

	/// <summary>
	/// Hands the saves of ChangeReportingObjects to the listeners that are open, each in a list
	/// of its own.
	/// </summary>
	public static class ChangesDispatcher
	{
		static readonly List<IChangesListener> listeners = new List<IChangesListener>();

		public static void AddListener(IChangesListener listener)
		{
			lock (listeners)
			{
				if (!listeners.Contains(listener)) listeners.Add(listener);
			}
		}

		public static void RemoveListener(IChangesListener listener)
		{
			lock (listeners)
			{
				listeners.Remove(listener);
			}
		}

		public static void Dispatch(ChangeItem item)
		{
			IChangesListener[] open;
			lock (listeners)
			{
				open = listeners.ToArray();
			}
			foreach (IChangesListener listener in open)
				listener.ApplyChanges(new List<ChangeItem> { item });
		}
	}
}
