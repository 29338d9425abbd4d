using Quaretix.InShop.DBEngine;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// Entry to the shop's business objects, read and written through the database engine.
	/// </summary>
	public class BusinessCore
	{
		readonly DbEngine _DbEngine;

		public BusinessCore(DbEngine dbEngine)
		{
			_DbEngine = dbEngine;
		}

		public DbEngine DbEngine
		{
			get { return _DbEngine; }
		}
	}
}
