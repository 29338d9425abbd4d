/*
 * Holds the mapping of one database column to an object property path, with flags for keys,
 * identity, foreign-key association, tree parent, text type and whether the column is used in
 * inserts and updates. An instance is either built empty and set through its properties, or filled
 * from an XML node by BusinessLayerConfig.LoadFromNode. SelectedTable.GenerateFields later reads
 * Name from each column of a BusinessObjectConfig.
 */
using System.Xml;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig
{
	public class MappedColumn
	{
		public MappedColumn()
		{
		}

		/// <summary>
		/// Hands this instance and the node to BusinessLayerConfig.LoadFromNode; any exception it
		/// throws reaches the caller, unlike in SelectedTable's XML constructor.
		/// </summary>
		public MappedColumn(XmlNode node)
		{
			BusinessLayerConfig.LoadFromNode(this, node);
		}

		// POLOZKY PREPOJENI NA NAZVY PROPERTIES

		bool _IsNText;

		public bool IsNText	// sloupec je textový
		{
			get { return _IsNText; }
			set
			{
				_IsNText = value;
			}
		}

		/// <summary>
		/// InsertEnabled starts true while UpdateEnabled starts false, so a column whose flags are
		/// never set is inserted but not updated.
		/// </summary>
		bool _InsertEnabled = true;

		public bool InsertEnabled
		{
			get { return _InsertEnabled; }
			set
			{
				_InsertEnabled = value;
			}
		}

		bool _IsTreeParent = false;

		public bool IsTreeParent
		{
			get { return _IsTreeParent; }
			set
			{
				_IsTreeParent = value;
			}
		}

		string _Name;

		public string Name	// nazev sloupce
		{
			get { return _Name; }
			set
			{
				_Name = value;
			}
		}

		string _Property = string.Empty;

		public string Property	// cesta k nazvu vlastnosti objektu
		{
			get { return _Property; }
			set
			{
				_Property = value;
			}
		}

		bool _IsPrimaryKey = false;

		public bool IsPrimaryKey	// je primarni klic
		{
			get { return _IsPrimaryKey; }
			set
			{
				_IsPrimaryKey = value;
			}
		}

		string _AssociateTable;

		public string AssociateTable
		{
			get { return _AssociateTable; }
			set
			{
				_AssociateTable = value;
			}
		}

		bool _UpdateEnabled;

		public bool UpdateEnabled
		{
			get { return _UpdateEnabled; }
			set
			{
				_UpdateEnabled = value;
			}
		}

		bool _IsForeignKey = false;

		public bool IsForeignKey
		{
			get { return _IsForeignKey; }
			set
			{
				_IsForeignKey = value;
			}
		}

		bool _IsIdentity;

		public bool IsIdentity
		{
			get { return _IsIdentity; }
			set
			{
				_IsIdentity = value;
			}
		}

		string _AssocPropertyByForeignKey;

		public string AssocPropertyByForeignKey	// pokud je AssociateTable = "Zone", pak by mohlo být tato hodnota "UniqueID"
		{
			get { return _AssocPropertyByForeignKey; }
			set
				{
				_AssocPropertyByForeignKey = value;
				}
		}
	}
}
