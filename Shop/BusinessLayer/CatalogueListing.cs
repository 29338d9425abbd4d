using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Quaretix.InShop.BusinessLayer.BusinessConfig;
using Quaretix.InShop.BusinessLayer.DynSql;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// What a list of the shop's products holds: the products of some levels (null: of all), whose
	/// name or catalogue number contains SearchText, of a manufacturer, with the text value of
	/// each parameter (property id → value); in the order of a constraint (null: the shop's).
	/// </summary>
	public class ProductListQuery
	{
		readonly Dictionary<int, string> parameters = new Dictionary<int, string>();

		public ICollection<int> Levels { get; set; }

		public string SearchText { get; set; }

		public int? IDManufacturer { get; set; }

		public IDictionary<int, string> Parameters
		{
			get { return parameters; }
		}

		public QueryConstraint Ordering { get; set; }

		public bool OrderingDesc { get; set; }
	}

	/// <summary>
	/// The catalogue as the shop's site lists it: the levels with their product counts, the
	/// products of a list, the parameter values that products have and the coupled products.
	/// </summary>
	public static class CatalogueListing
	{
		/// <summary>
		/// Every level in the shop's order, each with the values of the constraints
		/// ProductCountInLevels (its own products) and ProductsAllICountInLevel (with those of the
		/// levels under it).
		/// </summary>
		public static List<Level> ReadLevels(BusinessCore core)
		{
			QueryConstraint[] counts = { core.Config.GetConstraint("ProductCountInLevels"), core.Config.GetConstraint("ProductsAllICountInLevel") };
			List<object> args = new List<object>();
			string sql = new DynamicSql().ToSql(core.Config.GetObjectConfig("Level"), counts, args);
			List<Level> levels = new List<Level>();
			using (DbDataReader reader = core.DbEngine.ExecuteReader(CommandType.Text, sql, args.ToArray()))
				while (reader.Read())
				{
					Level level = new Level(core);
					level.Load(reader);
					levels.Add(level);
				}
			return levels;
		}

		static string Arg(List<object> args, object value)
		{
			args.Add(value);
			return "@p" + (args.Count - 1);
		}

		static string In(List<object> args, IEnumerable<int> keys)
		{
			string list = string.Join(", ", keys.Select(k => Arg(args, k)).ToArray());
			return list.Length == 0 ? "(NULL)" : "(" + list + ")";
		}

		/// <summary>
		/// The products of the list, the same ones in the same order each time.
		/// </summary>
		public static List<Product> ReadProducts(BusinessCore core, ProductListQuery query)
		{
			BusinessObjectConfig config = core.Config.GetObjectConfig("Product");
			List<object> args = new List<object>();
			List<string> where = new List<string>();
			if (query.Levels != null) where.Add("[IDLevel] IN " + In(args, query.Levels));
			if (!string.IsNullOrEmpty(query.SearchText))
			{
				string like = Arg(args, "%" + query.SearchText.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%");
				where.Add("([Name] LIKE " + like + " OR [CatalogueNumber] LIKE " + like + ")");
			}
			if (query.IDManufacturer != null) where.Add("[IDManufacturer] = " + Arg(args, query.IDManufacturer.Value));
			foreach (KeyValuePair<int, string> parameter in query.Parameters)
				where.Add("EXISTS (SELECT 1 FROM [ProductParameters] pp"
					+ " JOIN [ProductPropertyTextValueRefinements] r ON r.[IDProductParameter] = pp.[IDProductParameter]"
					+ " JOIN [PropertyTextValues] v ON v.[IDPropertyTextValue] = r.[IDPropertyTextValue]"
					+ " WHERE pp.[IDProduct] = [Products].[IDProduct] AND pp.[IDProperty] = " + Arg(args, parameter.Key) + " AND v.[Value] = " + Arg(args, parameter.Value) + ")");
			StringBuilder sql = new StringBuilder("SELECT " + new SelectedTable().GenerateFields(config) + "\nFROM [Products]");
			if (where.Count > 0) sql.Append("\nWHERE " + string.Join(" AND ", where.ToArray()));
			sql.Append("\nORDER BY ");
			if (query.Ordering != null)
				sql.Append(new OrderByConstraint(new AvalaibleOrderByConstraint { SqlExpression = query.Ordering.SqlExpression, Constraint = query.Ordering.Constraint }) { IsDesc = query.OrderingDesc }.ToStoreProcSql() + ", ");
			sql.Append("[IDProduct]");
			List<Product> products = new List<Product>();
			using (DbDataReader reader = core.DbEngine.ExecuteReader(CommandType.Text, sql.ToString(), args.ToArray()))
				while (reader.Read())
				{
					Product product = new Product(core);
					product.Load(reader);
					products.Add(product);
				}
			return products;
		}

		/// <summary>
		/// The keys of the text values that the parameters of the property have, of the products
		/// given (null: of all products).
		/// </summary>
		public static HashSet<int> ReadUsedTextValues(BusinessCore core, int idProperty, ICollection<int> products)
		{
			List<object> args = new List<object>();
			string sql = "SELECT DISTINCT r.[IDPropertyTextValue] FROM [ProductPropertyTextValueRefinements] r"
				+ " JOIN [ProductParameters] pp ON pp.[IDProductParameter] = r.[IDProductParameter]"
				+ " WHERE pp.[IDProperty] = " + Arg(args, idProperty);
			if (products != null) sql += " AND pp.[IDProduct] IN " + In(args, products);
			HashSet<int> keys = new HashSet<int>();
			using (DbDataReader reader = core.DbEngine.ExecuteReader(CommandType.Text, sql, args.ToArray()))
				while (reader.Read()) keys.Add(Convert.ToInt32(reader.GetValue(0)));
			return keys;
		}

		/// <summary>
		/// The keys of the products coupled with the product (ProductCouplings), of the coupling
		/// type given (null or empty: of any), in the order they were coupled.
		/// </summary>
		public static List<int> ReadCoupledProducts(BusinessCore core, int idProduct, string couplingType)
		{
			List<object> args = new List<object>();
			string sql = "SELECT [IDCoupledProduct] FROM [ProductCouplings] WHERE [IDProduct] = " + Arg(args, idProduct);
			if (!string.IsNullOrEmpty(couplingType)) sql += " AND [CouplingType] = " + Arg(args, couplingType);
			List<int> keys = new List<int>();
			using (DbDataReader reader = core.DbEngine.ExecuteReader(CommandType.Text, sql + " ORDER BY [IDProductCoupling]", args.ToArray()))
				while (reader.Read()) keys.Add(Convert.ToInt32(reader.GetValue(0)));
			return keys;
		}
	}
}
