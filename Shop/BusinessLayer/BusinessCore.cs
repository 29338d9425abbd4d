using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Quaretix.InShop.BusinessLayer.BusinessConfig;
using Quaretix.InShop.DBEngine;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// The session of one user on the shop's data.
	/// </summary>
	public class UserSession
	{
		/// <summary>
		/// The shop account of the user; 0 for the designer's own user on this machine.
		/// </summary>
		public int IDAccount { get; set; }
	}

	/// <summary>
	/// Entry to the shop's business objects, read and written through the database engine as the
	/// business configuration (BusinessConfig.xml) maps them.
	/// </summary>
	public class BusinessCore
	{
		readonly DbEngine _DbEngine;
		readonly BusinessLayerConfig _Config;
		readonly UserSession _UserSession = new UserSession();
		BaseBusinessObject _ActiveProfile;
		Language _ActiveLanguage;

		public BusinessCore(DbEngine dbEngine)
		{
			_DbEngine = dbEngine;
			XmlDocument document = new XmlDocument();
			using (System.IO.Stream stream = typeof(BusinessCore).Assembly.GetManifestResourceStream("Quaretix.InShop.BusinessLayer.BusinessConfig.xml"))
				document.Load(stream);
			_Config = new BusinessLayerConfig(document);
		}

		public DbEngine DbEngine
		{
			get { return _DbEngine; }
		}

		public BusinessLayerConfig Config
		{
			get { return _Config; }
		}

		public UserSession UserSession
		{
			get { return _UserSession; }
		}

		/// <summary>
		/// The profile being worked on; the first profile until one is set.
		/// </summary>
		public BaseBusinessObject ActiveProfile
		{
			get
			{
				if (_ActiveProfile == null)
				{
					BasicCollection profiles = new BasicCollection(this, "Profile");
					if (profiles.Count > 0) _ActiveProfile = profiles[0];
				}
				return _ActiveProfile;
			}
			set { _ActiveProfile = value; }
		}

		/// <summary>
		/// The skin being worked on; null until one is set.
		/// </summary>
		public BaseBusinessObject ActiveSkin { get; set; }

		/// <summary>
		/// The language being worked on; the default language (IsDefault) until one is set.
		/// </summary>
		public Language ActiveLanguage
		{
			get
			{
				if (_ActiveLanguage == null)
				{
					LanguageCollection languages = GetLanguages();
					_ActiveLanguage = languages.Cast<Language>().FirstOrDefault(l => l.IsDefault) ?? (languages.Count > 0 ? languages[0] : null);
				}
				return _ActiveLanguage;
			}
			set { _ActiveLanguage = value; }
		}

		public LanguageCollection GetLanguages()
		{
			return new LanguageCollection(this);
		}

		/// <summary>
		/// Null for an id that no language has.
		/// </summary>
		public Language GetLanguage(int idLanguage)
		{
			return GetLanguages().Cast<Language>().FirstOrDefault(l => l.IDLanguage == idLanguage);
		}

		public IEnumerable<Currency> GetCurrencies()
		{
			return new BasicCollection(this, "Currency").Cast<Currency>();
		}
	}
}
