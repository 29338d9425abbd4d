using System.Collections.Generic;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// A product as a list of the shop shows it.
	/// </summary>
	public class SelectedProduct
	{
		public SelectedProduct(ISObjectBase product)
		{
			Product = product;
		}

		public ISObjectBase Product { get; private set; }
	}

	/// <summary>
	/// The products of a list in its order.
	/// </summary>
	public class SelectedProductCollection : List<SelectedProduct>
	{
	}
}
