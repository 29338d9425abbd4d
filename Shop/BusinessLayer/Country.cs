using System.Linq;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// A country that the shop delivers to; its names are kept per language (CountryLangAttrs).
	/// Position is its place in the shop's own order.
	/// </summary>
	public class Country : BaseBusinessObject
	{
		BasicCollection _CountryLangAttrs;

		public Country(BusinessCore core) : base(core, "Country") { }

		/// <summary>
		/// The ISO code, e.g. "CZ".
		/// </summary>
		public string Code
		{
			get { return GetString("Code"); }
		}

		public int Position
		{
			get { return GetInt("Position"); }
		}

		public BasicCollection CountryLangAttrs
		{
			get { return ChildCollection(ref _CountryLangAttrs, () => new BasicCollection(_BusinessCore, "CountryLangAttr", this)); }
		}

		/// <summary>
		/// The name in the active language; the code when the country has no name there.
		/// </summary>
		public string Name
		{
			get
			{
				int idLanguage = _BusinessCore.ActiveLanguage.IDLanguage;
				CountryLangAttr attr = CountryLangAttrs.Cast<CountryLangAttr>().FirstOrDefault(a => a.IDLanguage == idLanguage);
				return attr == null ? Code : attr.Name;
			}
		}
	}

	/// <summary>
	/// The name of a country in one language.
	/// </summary>
	public class CountryLangAttr : BaseBusinessObject
	{
		public CountryLangAttr(BusinessCore core) : base(core, "CountryLangAttr") { }

		public int IDLanguage
		{
			get { return GetInt("IDLanguage"); }
		}

		public string Name
		{
			get { return GetString("Name"); }
		}
	}
}
