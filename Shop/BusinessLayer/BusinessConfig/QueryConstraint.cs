using System.Xml;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig
{
	/// <summary>
	/// A named SQL expression of the business configuration, e.g. a column or a computed value
	/// that a query may filter or sort by.
	/// </summary>
	public class QueryConstraint
	{
		string _Constraint;

		string _SqlExpression;

		public QueryConstraint()
		{
		}

		public QueryConstraint(XmlNode node)
		{
			BusinessLayerConfig.LoadFromNode(this, node);
		}

		/// <summary>
		/// Name of the constraint.
		/// </summary>
		public string Constraint
		{
			get { return _Constraint; }
			set { _Constraint = value; }
		}

		public string SqlExpression
		{
			get { return _SqlExpression; }
			set { _SqlExpression = value; }
		}
	}
}
