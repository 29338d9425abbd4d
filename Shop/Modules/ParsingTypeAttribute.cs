using System;

namespace Quaretix.InShop.Modules
{
	/// <summary>
	/// The kind of value a tag's property takes in a template: Text (text that may hold HTML),
	/// String (one line), List (one of the values the tag offers), FixedPlainText (plain text
	/// taken as it is), Int (a number: ShopManager.GetTagParams gives the tag's parameter as int).
	/// </summary>
	public enum ParseType { Text, String, List, FixedPlainText, Int }

	[AttributeUsage(AttributeTargets.Property)]
	public class ParsingTypeAttribute : Attribute
	{
		public ParsingTypeAttribute(ParseType parseType)
		{
			ParseType = parseType;
		}

		public ParseType ParseType { get; private set; }
	}

	/// <summary>
	/// True: the property's value is not a template value to parse (it is set by the tag's
	/// markup or code as it is); its ParsingType, if any, is not applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class NotParseableAttribute : Attribute
	{
		public NotParseableAttribute(bool notParseable)
		{
			NotParseable = notParseable;
		}

		public bool NotParseable { get; private set; }
	}

	/// <summary>
	/// A yes/no setting of a tag that may be left to the site's settings (Undefined).
	/// </summary>
	public enum InShopBoolean { Undefined, False, True }
}
