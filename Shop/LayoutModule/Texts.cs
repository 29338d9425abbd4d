using System;
using System.Globalization;
using System.Linq;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.LayoutModule
{
	/// <summary>
	/// One group of tags (settings of a part of the shop), found by its TextID.
	/// </summary>
	public class TagGroups : BaseBusinessObject
	{
		TagCollection _Tags;

		public TagGroups(BusinessCore core) : base(core, "TagGroup") { }

		internal string TextID
		{
			get { return GetString("TextID"); }
		}

		/// <summary>
		/// Saved with the group, their values with them.
		/// </summary>
		public TagCollection Tags
		{
			get { return ChildCollection(ref _Tags, () => new TagCollection(_BusinessCore, this)); }
		}
	}

	public class TagGroupsCollection : BasicCollection
	{
		public TagGroupsCollection(BusinessCore core) : base(core, "TagGroup") { }

		/// <summary>
		/// Null when no group has the TextID.
		/// </summary>
		public TagGroups FindTagGroup(string textID)
		{
			return this.Cast<TagGroups>().FirstOrDefault(g => g.TextID == textID);
		}
	}

	public class TagCollection : BasicCollection
	{
		public TagCollection(BusinessCore core, TagGroups tagGroup) : base(core, "Tag", tagGroup) { }

		/// <summary>
		/// Null when no tag of the group has the TextID.
		/// </summary>
		public Tag FindTag(string textID)
		{
			return this.Cast<Tag>().FirstOrDefault(t => t.TextID == textID);
		}
	}

	/// <summary>
	/// A set of named values. A value without a language is the default; a language's own value
	/// overrides it for that language. The values are saved with the tag.
	/// </summary>
	public class Tag : BaseBusinessObject
	{
		BasicCollection _Values;

		public Tag(BusinessCore core) : base(core, "Tag") { }

		internal string TextID
		{
			get { return GetString("TextID"); }
		}

		BasicCollection Values
		{
			get { return ChildCollection(ref _Values, () => new BasicCollection(_BusinessCore, "TagValue", this)); }
		}

		TagValue FindValue(string name, int? idLanguage)
		{
			return Values.Cast<TagValue>().FirstOrDefault(v => v.Name == name && v.IDLanguage == idLanguage);
		}

		/// <summary>
		/// The default value, of the type it was stored with; null when there is none.
		/// </summary>
		public object GetTagValue(string name)
		{
			TagValue value = FindValue(name, null);
			return value == null ? null : value.Value;
		}

		public void SetTagValue(string name, object value)
		{
			Set(name, null, value);
		}

		/// <summary>
		/// The language's value, or the default value where the language has none.
		/// </summary>
		public object GetTagLangValue(string name, int idLanguage)
		{
			TagValue value = FindValue(name, idLanguage);
			return value == null ? GetTagValue(name) : value.Value;
		}

		/// <summary>
		/// The value is kept in the type of the default value where there is one.
		/// </summary>
		public void SetTagLangValue(string name, int idLanguage, object value)
		{
			Set(name, idLanguage, value);
		}

		/// <summary>
		/// The language takes the default value again.
		/// </summary>
		public void ResetLangValue(string name, int idLanguage)
		{
			TagValue value = FindValue(name, idLanguage);
			if (value != null) value.SignedAsDeleted(false);
		}

		void Set(string name, int? idLanguage, object value)
		{
			TagValue tagValue = FindValue(name, idLanguage);
			if (tagValue == null)
			{
				TagValue declared = FindValue(name, null);
				tagValue = new TagValue(_BusinessCore);
				tagValue.SetValue("Name", name);
				tagValue.SetValue("IDLanguage", idLanguage);
				tagValue.SetValue("ValueType", declared != null ? declared.ValueType : (value == null ? typeof(string) : value.GetType()).FullName);
				Values.Add(tagValue);
			}
			tagValue.Value = value;
		}
	}

	/// <summary>
	/// A value of a tag, kept as invariant text with the name of its .NET type.
	/// </summary>
	internal class TagValue : BaseBusinessObject
	{
		public TagValue(BusinessCore core) : base(core, "TagValue") { }

		public string Name
		{
			get { return GetString("Name"); }
		}

		public int? IDLanguage
		{
			get { return GetNullableInt("IDLanguage"); }
		}

		public string ValueType
		{
			get { return GetString("ValueType"); }
		}

		public object Value
		{
			get
			{
				string text = GetString("Value");
				return text == null ? null : Convert.ChangeType(text, Type.GetType(ValueType), CultureInfo.InvariantCulture);
			}
			set
			{
				object typed = value == null ? null : Convert.ChangeType(value, Type.GetType(ValueType), CultureInfo.InvariantCulture);
				SetValue("Value", typed == null ? null : Convert.ToString(typed, CultureInfo.InvariantCulture));
			}
		}
	}

	/// <summary>
	/// A group of user texts, found by its TextID.
	/// </summary>
	public class TextGroup : BaseBusinessObject
	{
		BasicCollection _AllUserTexts;

		public TextGroup(BusinessCore core) : base(core, "TextGroup") { }

		/// <summary>
		/// Saved with the group, their language texts with them.
		/// </summary>
		public BasicCollection AllUserTexts
		{
			get { return ChildCollection(ref _AllUserTexts, () => new BasicCollection(_BusinessCore, "UserText", this)); }
		}

		/// <summary>
		/// Null when the group has no text of the identifier.
		/// </summary>
		public UserText GetUserText(string userTextIdentifier)
		{
			return AllUserTexts.Cast<UserText>().FirstOrDefault(t => t.UserTextIdentifier == userTextIdentifier);
		}
	}

	/// <summary>
	/// A text of the shop that the user may write, one for each profile and language
	/// (AllUserLanguageTexts). Without a profile given, the texts of BusinessCore.ActiveProfile
	/// are meant.
	/// </summary>
	public class UserText : BaseBusinessObject, ISObjectBase
	{
		UserLanguageTextCollection _AllUserLanguageTexts;

		public UserText(BusinessCore core) : base(core, "UserText") { }

		/// <summary>
		/// The stored text of the identifier, or a new one with that identifier.
		/// </summary>
		public UserText(BusinessCore core, string userTextIdentifier) : this(core)
		{
			if (!LayoutData.LoadRow(this, "TextID", userTextIdentifier)) UserTextIdentifier = userTextIdentifier;
		}

		public ISObject ISObject
		{
			get { return new ISObject(this); }
		}

		/// <summary>
		/// The name by which the shop finds the text (its TextID).
		/// </summary>
		public string UserTextIdentifier
		{
			get { return ISObject.TextID; }
			set { ISObject.TextID = value; }
		}

		public UserLanguageTextCollection AllUserLanguageTexts
		{
			get { return ChildCollection(ref _AllUserLanguageTexts, () => new UserLanguageTextCollection(_BusinessCore, this)); }
		}

		/// <summary>
		/// The text in BusinessCore.ActiveLanguage.
		/// </summary>
		public string TextValue
		{
			get { return GetTextValue(_BusinessCore.ActiveLanguage.IDLanguage); }
			set { SetTextValue(value, _BusinessCore.ActiveLanguage); }
		}

		UserLanguageText Find(int idLanguage)
		{
			return AllUserLanguageTexts.Find(_BusinessCore.ActiveProfile.PrimaryKey, idLanguage);
		}

		UserLanguageText Create(int idLanguage, bool useUserText)
		{
			UserLanguageText text = new UserLanguageText(_BusinessCore);
			text.SetValue("IDProfile", _BusinessCore.ActiveProfile.PrimaryKey);
			text.SetValue("IDLanguage", idLanguage);
			text.UseUserText = useUserText;
			AllUserLanguageTexts.Add(text);
			return text;
		}

		/// <summary>
		/// Null when the language has no text.
		/// </summary>
		public string GetTextValue(int idLanguage)
		{
			UserLanguageText text = Find(idLanguage);
			return text == null ? null : text.Text;
		}

		/// <summary>
		/// A language's new text is used (UseUserText); an existing one keeps its setting.
		/// </summary>
		public void SetTextValue(string text, Language language)
		{
			(Find(language.IDLanguage) ?? Create(language.IDLanguage, true)).Text = text;
		}

		public void SetTextValue(string text, int idLanguage, bool useUserText)
		{
			UserLanguageText languageText = Find(idLanguage) ?? Create(idLanguage, useUserText);
			languageText.Text = text;
			languageText.UseUserText = useUserText;
		}

		/// <summary>
		/// The language's text is deleted by the next save.
		/// </summary>
		public void ResetTextValue(Language language)
		{
			UserLanguageText text = Find(language.IDLanguage);
			if (text != null) text.SignedAsDeleted(false);
		}

		/// <summary>
		/// The language's text; a language without one gets an empty, unused text (UseUserText
		/// false), saved with the user text.
		/// </summary>
		public UserLanguageText GetUserLanguageText(int idLanguage)
		{
			return Find(idLanguage) ?? Create(idLanguage, false);
		}

		/// <summary>
		/// Gives the target this text's texts in every profile and language.
		/// </summary>
		public void CopyTo(UserText target)
		{
			if (target == this) return;
			foreach (UserLanguageText text in AllUserLanguageTexts)
			{
				UserLanguageText copy = target.AllUserLanguageTexts.Find(text.IDProfile, text.IDLanguage);
				if (copy == null)
				{
					copy = new UserLanguageText(_BusinessCore);
					copy.SetValue("IDProfile", text.IDProfile);
					copy.SetValue("IDLanguage", text.IDLanguage);
					target.AllUserLanguageTexts.Add(copy);
				}
				copy.Text = text.Text;
				copy.UseUserText = text.UseUserText;
			}
		}
	}

	/// <summary>
	/// A user text in one profile and language. UseUserText false: the shop shows its default
	/// text instead.
	/// </summary>
	public class UserLanguageText : BaseBusinessObject
	{
		public UserLanguageText(BusinessCore core) : base(core, "UserLanguageText") { }

		internal int IDProfile
		{
			get { return GetInt("IDProfile"); }
		}

		internal int IDLanguage
		{
			get { return GetInt("IDLanguage"); }
		}

		public string Text
		{
			get { return GetString("Text"); }
			set { SetValue("Text", value); }
		}

		public bool UseUserText
		{
			get { return GetBool("UseUserText"); }
			set { SetValue("UseUserText", value); }
		}
	}

	public class UserLanguageTextCollection : BasicCollection
	{
		public UserLanguageTextCollection(BusinessCore core, UserText userText) : base(core, "UserLanguageText", userText) { }

		/// <summary>
		/// Null when the text has none in the profile and language.
		/// </summary>
		public UserLanguageText GetByProfileAndLang(Profile profile, Language language)
		{
			return Find(profile.PrimaryKey, language.IDLanguage);
		}

		internal UserLanguageText Find(int idProfile, int idLanguage)
		{
			return this.Cast<UserLanguageText>().FirstOrDefault(t => t.IDProfile == idProfile && t.IDLanguage == idLanguage);
		}
	}
}
