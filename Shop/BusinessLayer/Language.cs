namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// A language of the shop, with the currency its customers pay in.
	/// </summary>
	public class Language : BaseBusinessObject
	{
		public Language(BusinessCore core) : base(core, "Language") { }

		public int IDLanguage
		{
			get { return PrimaryKey; }
		}

		public string Name
		{
			get { return GetString("Name"); }
			set { SetValue("Name", value); }
		}

		/// <summary>
		/// The language's code, e.g. "cs".
		/// </summary>
		public string Code
		{
			get { return GetString("Code"); }
			set { SetValue("Code", value); }
		}

		public bool IsDefault
		{
			get { return GetBool("IsDefault"); }
		}

		/// <summary>
		/// Null when the language has no currency.
		/// </summary>
		public Currency Currency
		{
			get
			{
				int? id = GetNullableInt("IDCurrency");
				foreach (Currency currency in _BusinessCore.GetCurrencies())
					if (currency.IDCurrency == id) return currency;
				return null;
			}
		}
	}

	public class LanguageCollection : BasicCollection
	{
		public LanguageCollection(BusinessCore core) : base(core, "Language") { }

		public new Language this[int index]
		{
			get { return (Language)base[index]; }
		}
	}

	/// <summary>
	/// A currency; the root currency (IsRoot) has the exchange rate 1 and the others are
	/// converted through it.
	/// </summary>
	public class Currency : BaseBusinessObject
	{
		public Currency(BusinessCore core) : base(core, "Currency") { }

		public int IDCurrency
		{
			get { return PrimaryKey; }
		}

		public string Name
		{
			get { return GetString("Name"); }
			set { SetValue("Name", value); }
		}

		public double RootCurrencyExchangeRate
		{
			get { return System.Convert.ToDouble(GetValue("RootCurrencyExchangeRate") ?? 0.0); }
			set { SetValue("RootCurrencyExchangeRate", value); }
		}

		public bool IsRoot
		{
			get { return GetBool("IsRoot"); }
			set { SetValue("IsRoot", value); }
		}
	}
}
