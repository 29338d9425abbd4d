using System;
using System.Collections.Generic;

namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// The search of a request: the constraints of the basic search (the query's search text and
	/// manufacturer) and of the parametric search (query keys "param&lt;id&gt;", the value of a
	/// product parameter).
	/// </summary>
	public class ShopFilters
	{
		public const string SearchKey = "search";
		public const string ManufacturerKey = "manufacturer";
		public const string ParamPrefix = "param";

		readonly Dictionary<string, string> constraints = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, string> paramsConstraints = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// The filters of a query string (null: none).
		/// </summary>
		public ShopFilters(System.Collections.Specialized.NameValueCollection query)
		{
			if (query == null) return;
			foreach (string key in query.AllKeys)
			{
				if (key == null || string.IsNullOrEmpty(query[key])) continue;
				if (key.Equals(SearchKey, StringComparison.OrdinalIgnoreCase) || key.Equals(ManufacturerKey, StringComparison.OrdinalIgnoreCase))
					constraints[key.ToLowerInvariant()] = query[key];
				else if (key.StartsWith(ParamPrefix, StringComparison.OrdinalIgnoreCase) && key.Length > ParamPrefix.Length)
					paramsConstraints[key.ToLowerInvariant()] = query[key];
			}
		}

		public IDictionary<string, string> Constraints
		{
			get { return constraints; }
		}

		public IDictionary<string, string> ParamsConstraints
		{
			get { return paramsConstraints; }
		}

		public bool HasConstraints
		{
			get { return constraints.Count > 0; }
		}

		public bool HasParamsConstraints
		{
			get { return paramsConstraints.Count > 0; }
		}
	}
}
