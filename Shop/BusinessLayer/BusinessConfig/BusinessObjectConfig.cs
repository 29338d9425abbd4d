using System.Collections.Generic;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig
{
	/// <summary>
	/// How one business object is stored: its table's columns mapped to the object's properties.
	/// </summary>
	public class BusinessObjectConfig
	{
		readonly List<MappedColumn> _MappedColumns = new List<MappedColumn>();

		public List<MappedColumn> MappedColumns
		{
			get { return _MappedColumns; }
		}
	}
}
