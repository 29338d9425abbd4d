using System.Linq;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.LayoutModule
{
	/// <summary>
	/// A text of the shop as the shop brings it, in one language (TextID, IDLanguage, Text): the
	/// default that the page shows where the user has not written his own text (UserText) or does
	/// not use it.
	/// </summary>
	public class ShopText : BaseBusinessObject
	{
		public ShopText(BusinessCore core) : base(core, "ShopText") { }

		public string TextID
		{
			get { return GetString("TextID"); }
		}

		public int IDLanguage
		{
			get { return GetInt("IDLanguage"); }
		}

		public string Text
		{
			get { return GetString("Text"); }
		}

		/// <summary>
		/// The text of the identifier as the page shows it in the language: the user's text in the
		/// active profile where it is used (UseUserText), else the shop's own text in the language,
		/// else in the default language; null when neither has one.
		/// </summary>
		public static string GetText(BusinessCore core, string textID, int idLanguage)
		{
			if (string.IsNullOrEmpty(textID)) return null;
			UserText userText = (UserText)new BasicCollection(core, "UserText").Filter("TextID", textID).FirstItem();
			if (userText != null && core.ActiveProfile != null)
			{
				UserLanguageText text = userText.AllUserLanguageTexts.Find(core.ActiveProfile.PrimaryKey, idLanguage);
				if (text != null && text.UseUserText) return text.Text;
			}
			ShopText[] texts = new BasicCollection(core, "ShopText").Filter("TextID", textID).Cast<ShopText>().ToArray();
			ShopText own = texts.FirstOrDefault(t => t.IDLanguage == idLanguage);
			if (own == null)
			{
				Language language = core.GetLanguages().Cast<Language>().FirstOrDefault(l => l.IsDefault);
				if (language != null) own = texts.FirstOrDefault(t => t.IDLanguage == language.IDLanguage);
			}
			return own == null ? null : own.Text;
		}
	}
}
