using System;

namespace Quaretix.InShop.Misc.Exceptions
{
	/// <summary>
	/// A save met a row that somebody else saved since this object was read.
	/// </summary>
	public class EObjectOldVersion : Exception
	{
		public EObjectOldVersion(string message) : base(message) { }
	}
}
