using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DBEngine;

namespace Quaretix.InShop.ShopManager
{
	/// <summary>
	/// The services of the shop's runtime for one request: the database engine of the shop on the
	/// server (shop_server), the business core over it, and the ShopManager that serves the request.
	/// </summary>
	public class ShopInfrastructure
	{
		public ShopInfrastructure(DbEngine dbEngine)
		{
			DbEngine = dbEngine;
			BusinessCore = new BusinessCore(dbEngine);
		}

		public DbEngine DbEngine { get; private set; }

		public BusinessCore BusinessCore { get; private set; }

		public IBaseShopManager BaseShopManager { get; internal set; }
	}
}
