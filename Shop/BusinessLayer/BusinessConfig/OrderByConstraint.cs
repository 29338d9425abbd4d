using System.Text;
using System.Xml;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig {
	public class OrderByConstraint : AvalaibleOrderByConstraint {
		private bool _IsDesc = false;

		private string _DynSqlDefinition;

		public bool IsDesc {
			get { return _IsDesc; }
			set { _IsDesc = value; }
		}

		/// <summary>
		/// Vytvari novou constraint
		/// </summary>
		public OrderByConstraint() : base() { }

		/// <summary>
		/// Vytvari novou constraint
		/// </summary>
		/// <param name="node">XML node</param>
		public OrderByConstraint(XmlNode node) : base(node) { }

		/// <summary>
		/// Copies the SQL expression and constraint of an offered option; IsDesc stays false, so
		/// the result sorts ascending until it is set.
		/// </summary>
		public OrderByConstraint(AvalaibleOrderByConstraint availConstr) {
			_DynSqlDefinition = availConstr.SqlExpression;
			this.Constraint = availConstr.Constraint;
		}


		/// <summary>
		/// Zavola aktualni vyraz od DynSql
		/// </summary>
		public string ToStoreProcSql() {
			StringBuilder str = new StringBuilder();

			str.Append(_DynSqlDefinition);

			// Ascending appends nothing because SQL ORDER BY sorts ascending by default, e.g.
			// "Price" versus "Price DESC".
			if (_IsDesc) str.Append(" DESC");
			return str.ToString();
		}
    
	}
}
