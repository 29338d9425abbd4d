using System.Collections.Generic;
using System.Xml;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig
{
	/// <summary>
	/// How one business object is stored: the class that is created for a row, its table, and the
	/// table's columns. Read from an &lt;object&gt; element with one &lt;column&gt; child each.
	/// </summary>
	public class BusinessObjectConfig
	{
		readonly List<MappedColumn> _MappedColumns = new List<MappedColumn>();

		public BusinessObjectConfig()
		{
		}

		public BusinessObjectConfig(XmlNode node)
		{
			BusinessLayerConfig.LoadFromNode(this, node);
			foreach (XmlNode column in node.SelectNodes("column"))
				_MappedColumns.Add(new MappedColumn(column));
		}

		/// <summary>
		/// The name by which collections ask for the object, e.g. "Skin".
		/// </summary>
		public string ObjectType { get; set; }

		/// <summary>
		/// The full name of the class created for each row.
		/// </summary>
		public string ClassName { get; set; }

		public string TableName { get; set; }

		public List<MappedColumn> MappedColumns
		{
			get { return _MappedColumns; }
		}

		public MappedColumn PrimaryKeyColumn
		{
			get { return _MappedColumns.Find(c => c.IsPrimaryKey); }
		}

		public MappedColumn GetColumn(string name)
		{
			return _MappedColumns.Find(c => c.Name == name);
		}
	}
}
