using System;
using System.Collections;

namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// The parameters of a tag by name (case-insensitive): its property values and the attributes
	/// its markup gave without a property (ShopManager.GetTagParams).
	/// </summary>
	public class InShopModuleParametersTable : Hashtable
	{
		public InShopModuleParametersTable() : base(StringComparer.OrdinalIgnoreCase) { }

		/// <summary>
		/// The parameter as text; null when it is missing, the default when it is empty.
		/// </summary>
		public string GetString(string name, string defaultValue)
		{
			object value = this[name];
			string text = value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			return string.IsNullOrEmpty(text) ? defaultValue : text;
		}
	}
}
