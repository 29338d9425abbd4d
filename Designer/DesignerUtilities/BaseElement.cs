using System;
using System.Collections.Generic;

namespace Quaretix.InShop.Designer.DesignerUtilities
{
	/// <summary>
	/// Base for one CSS property, holding its name, current raw value, saved value and inherited
	/// value. Subclasses override EqualsValue to compare values by meaning rather than by text.
	/// </summary>
	public class BaseElement
	{
		/// <summary>
		/// Names are lowercase because lookups lowercase the candidate first. The list mixes CSS
		/// generic families with common font names.
		/// </summary>
		private static string[] genericFontFamilies = "cursive;fantasy;monospace;arial;verdana;serif;sans-serif;courier;antiqua;modern;roman;script;times new roman;helvetica;swiss;frosty;fraktur;decorative"
			.Split(';');

		public BaseElement()
		{
			IsAdded = false;
		}

		#region Propeties

		private string name = string.Empty;
		public string Name
		{
		  get { return name; }
		  set { name = value; }
		}

	  private string rawValue = string.Empty;
	  public virtual string RawValue
	  {
	  	get { return rawValue; }
	  	set { rawValue = value; }
	  }

		public override string ToString()
		{
			return Name + ":" + RawValue;
		}

		private string savedValue = string.Empty;
		public virtual string SavedValue
		{
			get { return savedValue; }
			set { savedValue = value; }
		}

		private string inheritedValue = string.Empty;
		public virtual string InheritedValue
		{
			get { return inheritedValue; }
			set { inheritedValue = value; }
		}

		private string comment = string.Empty;
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		/// <summary>
		/// Saved is checked before inherited, so a value that differs from both reports unsaved.
		/// Inherited is returned only when it matches both.
		/// </summary>
		public ElementStateEnum ElementState
		{
			get
			{
				if (!EqualsValue(SavedValue)) return ElementStateEnum.unsaved;
				else if (!EqualsValue(InheritedValue)) return ElementStateEnum.modified;
				else return ElementStateEnum.inherited;
			}
		}

		private bool _isAdded = false;
		public bool IsAdded
		{
			get { return _isAdded; }
			set { _isAdded = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Comparison falls through property-specific rules. Any exception in them counts as not
		/// equal, and names with no rule compare only by exact or both-empty text.
		/// </summary>
		public virtual bool EqualsValue(string value)
		{
			if (RawValue == value) return true;

			try
			{
				// A null and an empty string count as equal here, though the exact check above
				// would not match them.
				if (string.IsNullOrEmpty(this.RawValue) && string.IsNullOrEmpty(value)) return true;

				// porovnavat RGB barvy bez ohledu na velikost pismen
				if (Name == "color" || Name == "background-color" || name=="background" && ColorCssValue.isColor(value) || Name=="border" || Name.StartsWith("border-"))
				{
					// Case is ignored only for colour and border names, so "#FFF" matches "#fff"
					// but other properties stay case-sensitive.
					if (RawValue.ToLower() == value.ToLower()) return true;
				}

				// porovnat color hodnoty nezavisle na tom, jakym zpusobem jsou zapsany
				if (Name == "color" || Name == "background-color"  || name=="background" && ColorCssValue.isColor(value) && ColorCssValue.isColor(RawValue))
				{
					try
					{
						ColorCssValue color1 = new ColorCssValue(RawValue);
						ColorCssValue color2 = new ColorCssValue(value);
						if (color1.EqualsValue(color2)) return true;
					}
					catch (Exception) { }
				}

				// resit explicite background
				if (Name == "background")
				{
					BackgroundElement background1 = new BackgroundElement();
					background1.RawValue = this.RawValue;
					BackgroundElement background2 = new BackgroundElement();
					background2.RawValue = value;
					if (background1.EqualsValue(background2)) return true;
					else return false;
				}

				// resit explicite font-family
				if (name == "font-family")
				{
					// Font families match only case-insensitively, and then only when the value
					// equals the inherited value or lists nothing but known families. Two
					// identical custom families still report unequal unless they are inherited.
					if (RawValue.ToLower() == value.ToLower() && (value.ToLower() == inheritedValue.ToLower() || areGenericFontFamilies(value))) return true;
					else return false;
				}

				// border
				if (name == "border")
				{
					BorderCssElement border1 = new BorderCssElement(RawValue);
					BorderCssElement border2 = new BorderCssElement(value);
					if (border1.EqualsValue(border2)) return true;
					else return false;
				}

				// margin, padding
				if (name == "margin" || name.StartsWith("margin-") || name == "padding" || name.StartsWith("padding-") || name == "border-width")
				{
					// Margin, padding and border-width are compared side by side after shorthand
					// expansion, so "0 5px" matches "0px 5px 0 5px".
					BorderWidthValue border1 = new BorderWidthValue(RawValue);
					BorderWidthValue border2 = new BorderWidthValue(value);
					return border1.EqualsValue(border2);
				}
			}
			catch (Exception) { return false; }

			return false;
		}

		/// <summary>
		/// Vrati true, pokud je tato hodnota seznamem vyhradne standardnich css rodin pisma
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private bool areGenericFontFamilies(string value)
		{
			if (string.IsNullOrEmpty(value)) return false;
			foreach (string family in value.Split(','))
			{
				if (!isGenericFontFamily(family.Trim())) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Vrati true, pokud family je nazev css rodiny pisma
		/// </summary>
		/// <param name="family"></param>
		/// <returns></returns>
		private bool isGenericFontFamily(string family)
		{
			int index = Array.IndexOf<string>(genericFontFamilies, family.ToLower());
			return index >= 0;
		}

		public virtual bool EqualsValue(BaseElement obj)
		{
			if (obj != null) return EqualsValue(obj.RawValue);
			else return false;
		}

		/// <summary>
		/// Rozdeli raw value na pole stringu, takze mezi prvkama pole je oddelovac
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		protected string[] splitLine(string line)
		{
			List<string> result = new List<string>();
			
			string s = string.Empty;

			bool isInBrackets = false;
			
			bool isQuotes = false;
			char quoteChar = '\0';

			bool isComment = false;
			char previousComment = '\0';

			for (int index = 0; index < line.Length; index++)
			{
				char c = line[index];

				// precist komentar az do konce komentare
				if (isComment)
				{
					if (c == '/' && previousComment == '*')
					{
						isComment = false;
						previousComment = '\0';
					}
					else previousComment = c;
					continue;
				}
				
				// nacist uvozovky v plnem rozsahu
				if (isQuotes)
				{
					if (c == quoteChar)
					{
						isQuotes = false;
					}
					s = s + c;
					continue;
				}

				// zacatek komentare
				if (c == '*' && previousComment == '/')
				{
					isComment = true;
					previousComment = '\0';
					continue;
				}
				
				// pokud jsou obsahu zavorek, precist rozsah do konce zavorek
				if (isInBrackets)
				{
					if (c == ')') { 
						isInBrackets = false;
					}
					s = s + c;
					continue;
				}

				// oznacit zacatek zavorek
				if (c == '(')
				{
					isInBrackets = true;
				}
				
				// oddelovace
				if (c == ' ' || c == '\t' || c == '\r' || c == '\n')
				{
					if (!string.IsNullOrEmpty(s)) result.Add(s);
					s = string.Empty;
					continue;
				}

				// nyni precist uvozovky a od uvozovek provest precteni do konce uvozovky
				if (c == '\'' || c == '"'){
					isQuotes = true;
					quoteChar = c;
				}

				// nic z toho, pridat znak do bufferu
				s = s + c;
			}

			// v bufferu je ulozeny posledni vyraz, pridat do vystupu
			if (!string.IsNullOrEmpty(s)) result.Add(s);
			return result.ToArray();
		}

		#endregion

	}
}
