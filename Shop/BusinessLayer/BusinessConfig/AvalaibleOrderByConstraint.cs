using System.Xml;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig {
	/// <summary>
	/// Definice dostupne QueryConstrainty pro OrderBy.
	/// </summary>
	public class AvalaibleOrderByConstraint : QueryConstraint {
		/// <summary>
		/// Vytvorit prazdny OrderBy constraint
		/// </summary>
		public AvalaibleOrderByConstraint() : base() { }

		/// <summary>
		/// Vytvorit OrderBy constraint z XML node
		/// </summary>
		/// <param name="node">XML element</param>
		public AvalaibleOrderByConstraint(XmlNode node) : base(node) { }


	}
}
