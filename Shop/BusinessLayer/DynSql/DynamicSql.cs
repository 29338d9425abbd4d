using System;
using System.Collections.Generic;
using System.Text;
using Quaretix.InShop.BusinessLayer.BusinessConfig;

namespace Quaretix.InShop.BusinessLayer.DynSql
{
	public enum EnumBindOperator { and, or, not }

	/// <summary>
	/// in_ compares with LIKE (the value carries its own % and _), not with &lt;&gt;.
	/// </summary>
	public enum EnumCompareOperator { in_, not, eq, gt, gtOrEq, lt, ltOrEq }

	/// <summary>
	/// Sorts by a constraint's SQL expression.
	/// </summary>
	public class Ordering
	{
		public Ordering(QueryConstraint constraint)
		{
			Constraint = constraint;
		}

		public QueryConstraint Constraint { get; private set; }

		public bool IsDesc { get; set; }
	}

	/// <summary>
	/// One condition: the constraint's SQL expression compared with a value. A value that is a
	/// string starting with "DateAdd(" is SQL of its own and is written as it is.
	/// </summary>
	public class WhereFilterValue
	{
		public WhereFilterValue(QueryConstraint constraint)
		{
			Constraint = constraint;
			CompareOperator = EnumCompareOperator.eq;
		}

		public QueryConstraint Constraint { get; private set; }

		public EnumCompareOperator CompareOperator { get; set; }

		public object Value { get; set; }

		internal string ToSql(List<object> parameters)
		{
			string op;
			switch (CompareOperator)
			{
				case EnumCompareOperator.in_: op = " LIKE "; break;
				case EnumCompareOperator.not: op = " <> "; break;
				case EnumCompareOperator.gt: op = " > "; break;
				case EnumCompareOperator.gtOrEq: op = " >= "; break;
				case EnumCompareOperator.lt: op = " < "; break;
				case EnumCompareOperator.ltOrEq: op = " <= "; break;
				default: op = " = "; break;
			}
			if (Value == null || Value == DBNull.Value)
				return Constraint.SqlExpression + (CompareOperator == EnumCompareOperator.not ? " IS NOT NULL" : " IS NULL");
			string text = Value as string;
			if (text != null && text.StartsWith("DateAdd(", StringComparison.OrdinalIgnoreCase))
				return Constraint.SqlExpression + op + "DATE_ADD(NOW(), INTERVAL " + int.Parse(text.Split(',')[1].Trim()) + " DAY)";
			parameters.Add(Value);
			return Constraint.SqlExpression + op + "@p" + (parameters.Count - 1);
		}
	}

	/// <summary>
	/// A node of the WHERE tree: its conditions and sub-nodes joined by AND or OR, or the first
	/// of them negated by NOT.
	/// </summary>
	public class FilterBindOperator
	{
		readonly List<object> items = new List<object>();

		public FilterBindOperator(EnumBindOperator bindOperator)
		{
			BindOperator = bindOperator;
		}

		public EnumBindOperator BindOperator { get; private set; }

		public FilterBindOperator AddFilterOperator(EnumBindOperator bindOperator)
		{
			FilterBindOperator node = new FilterBindOperator(bindOperator);
			items.Add(node);
			return node;
		}

		public WhereFilterValue AddFilterValue(QueryConstraint constraint)
		{
			WhereFilterValue value = new WhereFilterValue(constraint);
			items.Add(value);
			return value;
		}

		/// <summary>
		/// An empty node gives an empty string.
		/// </summary>
		internal string ToSql(List<object> parameters)
		{
			List<string> parts = new List<string>();
			foreach (object item in items)
			{
				string part = item is FilterBindOperator ? ((FilterBindOperator)item).ToSql(parameters) : ((WhereFilterValue)item).ToSql(parameters);
				if (part.Length > 0) parts.Add("(" + part + ")");
			}
			if (parts.Count == 0) return string.Empty;
			if (BindOperator == EnumBindOperator.not) return "NOT " + string.Join(" AND ", parts.ToArray());
			return string.Join(BindOperator == EnumBindOperator.or ? " OR " : " AND ", parts.ToArray());
		}
	}

	/// <summary>
	/// The query of a collection: the mapped columns of its table, the WHERE tree and the order.
	/// </summary>
	public class DynamicSql
	{
		readonly FilterBindOperator filterRoot = new FilterBindOperator(EnumBindOperator.and);
		readonly List<Ordering> ordering = new List<Ordering>();

		public FilterBindOperator FilterRoot
		{
			get { return filterRoot; }
		}

		public List<Ordering> Ordering
		{
			get { return ordering; }
		}

		/// <summary>
		/// Each constraint named in constraints is selected as a column of its own name.
		/// </summary>
		public string ToSql(BusinessObjectConfig config, IEnumerable<QueryConstraint> constraints, List<object> parameters)
		{
			StringBuilder sql = new StringBuilder("SELECT ");
			SelectedTable table = new SelectedTable();
			sql.Append(table.GenerateFields(config));
			foreach (QueryConstraint constraint in constraints)
				sql.Append(",\n" + constraint.SqlExpression + " as [" + constraint.Constraint + "]");
			sql.Append("\nFROM [" + config.TableName + "]");
			string where = filterRoot.ToSql(parameters);
			if (where.Length > 0) sql.Append("\nWHERE " + where);
			List<string> order = new List<string>();
			foreach (Ordering o in ordering)
			{
				OrderByConstraint by = new OrderByConstraint(new AvalaibleOrderByConstraint { SqlExpression = o.Constraint.SqlExpression, Constraint = o.Constraint.Constraint });
				by.IsDesc = o.IsDesc;
				order.Add(by.ToStoreProcSql());
			}
			order.Add("[" + config.PrimaryKeyColumn.Name + "]");
			sql.Append("\nORDER BY " + string.Join(", ", order.ToArray()));
			return sql.ToString();
		}
	}
}
