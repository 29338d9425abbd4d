using System;
using System.Drawing;
using System.Globalization;

namespace Quaretix.InShop.Designer.DesignerUtilities
{
	/// <summary>
	/// Prvek barvy
	/// </summary>
	public class ColorCssValue : BaseElement
	{
		private static char[] hexNumbers = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };

		private Color colorValue;
		private bool isInvalid = false;
		private string err;
		private bool isSet = false;


		/// <summary>
		/// An empty or null value leaves isSet false. Two unset colours compare as equal.
		/// </summary>
		public ColorCssValue(string rawValue)
		{
			colorValue = Color.Empty;
			this.RawValue = rawValue;

			if (string.IsNullOrEmpty(rawValue))
			{
				isSet = false;
				return;
			}
			else
			{
				isSet = true;
			}

			string r = string.Empty, g = string.Empty, b = string.Empty, a = string.Empty;
			bool isRGB = false;

			// rozlisit 1) ve formatu #rrggbb
			// 2) ve formatu #rgb
			// 3) ve formatu rgb(#,#,#)
			// 4) ve formatu rgba(#,#,#,#)
			// 5) nazev barvy
			if (rawValue.StartsWith("#"))
			{
				a = "1";
				string value = rawValue.Substring(1);
				if (value.Length == 6)
				{
					r = value.Substring(0, 2);
					g = value.Substring(2, 2);
					b = value.Substring(4, 2);
				}
				else if (value.Length == 3)
				{
					// Short form is expanded by HexToInt, so "#f80" becomes R=255, G=136, B=0.
					r = value.Substring(0, 1);
					g = value.Substring(1, 1);
					b = value.Substring(2, 1);
				}
				else
				{
					err = "invalid rgb format";
					isInvalid = true;
					return;
				}
				int ri = HexToInt(r);
				int gi = HexToInt(g);
				int bi = HexToInt(b);
				if (ri == -1 || gi == -1 || bi == -1)
				{
					err = "invalid rgb hexadecimal numbers";
					isInvalid = true;
					return;
				}
				else
				{
					// Hex forms are always fully opaque.
					int ai = 255;
					this.colorValue = Color.FromArgb(ai, ri, gi, bi);
					return;
				}
			}
			else if (rawValue.StartsWith("rgb(") && rawValue.EndsWith(")"))
			{
				a = "1";
				// The text between "rgb(" and ")" is split on commas, and each part is parsed
				// after the percent check.
				string[] s = rawValue.Substring(4, rawValue.Length - 5).Split(',');
				if (s.Length == 3)
				{
					r = s[0];
					g = s[1];
					b = s[2];
					isRGB = true;
				}
				else
				{
					err = "invalid rgb() format";
					isInvalid = true;
					return;
				}
			}
			else if (rawValue.StartsWith("rgba(") && rawValue.EndsWith(")"))
			{
				string[] s = rawValue.Substring(5, rawValue.Length - 6).Split(',');
				if (s.Length == 4)
				{
					r = s[0];
					g = s[1];
					b = s[2];
					a = s[3];
					isRGB = true;
				}
				else
				{
					err = "invalid rgba() format";
					isInvalid = true;
					return;
				}
			}

			if (isRGB)
			{
				try
				{
					int ri = parseInt(r);
					int gi = parseInt(g);
					int bi = parseInt(b);
					double ai = parseOpacity(a);
					// Opacity is scaled to 0–255 and rounded, so 0.5 becomes 128.
					int ai2 = (int)Math.Round(ai * 255d);
					colorValue = Color.FromArgb(ai2, ri, gi, bi);
				}
				catch (Exception) {
					err = "invalid rgb values";
					isInvalid = true;
					return;
				}
			}
			else
			{
				this.colorValue = Color.FromName(rawValue);
				// Color.FromName returns a zero-ARGB value for unknown names, which serves as the
				// failure test here. "transparent" is white with zero alpha, so it stays valid.
				if (this.colorValue.ToArgb() == 0)
				{
					err = "unknown color name or color format";
					isInvalid = true;
				}
				else
				{
				}
				return;
			}
			return;
		}

		/// <summary>
		/// RawValue is rebuilt as #rrggbb, and alpha is dropped from the text.
		/// </summary>
		public ColorCssValue(Color color)
		{
			this.colorValue = color;
			this.isSet = true;
			this.RawValue = getHexaRgb(color);
		}

		/// <summary>
		/// Vraci hodnotu barvy jako v reprezentaci #rrggbb
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		public static string getHexaRgb(Color color)
		{
			string result = "#";
			result += IntToHex(color.R);
			result += IntToHex(color.G);
			result += IntToHex(color.B);
			return result;
		}

		public bool IsInvalid
		{
			get { return isInvalid; }
		}
		
		public Color Color
		{
			get { return colorValue; }
		}

		/// <summary>
		/// Vraci hodnotu barvy jako #rrggbb
		/// </summary>
		public string HexaRGB
		{
			get
			{
				if (isSet && !this.IsInvalid) return ColorCssValue.getHexaRgb(colorValue);
				else return string.Empty;
			}

		}

		/// <summary>
		/// Vrati hex cislo jako integer
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static int HexToInt(string value)
		{
			if (value.Length == 1)
			{
				char c = value.ToLower()[0];
				int index = Array.IndexOf<char>(hexNumbers, c);
				if (index == -1) return -1;
				return index * 16 + index;
			}
			else if (value.Length == 2)
			{
				char c1 = value.ToLower()[0];
				char c2 = value.ToLower()[1];
				int index1 = Array.IndexOf<char>(hexNumbers, c1);
				if (index1 == -1) return -1;
				int index2 = Array.IndexOf<char>(hexNumbers, c2);
				if (index2 == -1) return -1;
				return index1 * 16 + index2;
			}
			else return -1;
		}

		/// <summary>
		/// Prevede cislo do hexadecimalni hodnoty
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string IntToHex(byte value)
		{
			// Output is always two lowercase digits, so 10 gives "0a".
			string result = string.Empty;
			byte i1 = (byte) (value / 16);
			byte i2 = (byte) (value % 16);
			result += hexNumbers[i1];
			result += hexNumbers[i2];
			return result;
		}

		/// <summary>
		/// Anything starting with "#" counts as a colour, even if it later fails to parse, so
		/// callers route it to ColorCssValue.
		/// </summary>
		public static bool isColor(string value)
		{
			if (value.StartsWith("#")) return true;
			else if (value.StartsWith("rgb(") && value.EndsWith(")")) return true;
			else if (value.StartsWith("rgba(") && value.EndsWith(")")) return true;
			else
			{
				Color c = Color.FromName(value);
				if (!c.IsEmpty && (c.A != 0 || c.R != 0 || c.G != 0 || c.B != 0 )) return true;
				else return false;
			}
		}

		/// <summary>
		/// Rozlisi int mezi hodnotu mezi procentuelnim a decimalnim formatem
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static int parseInt(string value)
		{
			if (value.EndsWith("%")){
				string valpc = value.Substring(0, value.Length - 1);
				int vali;
				if (int.TryParse(valpc, out vali))
				{
					if (vali < 0 || vali > 100) throw new FormatException("Hodnoty RGB zadávané v procentech musí být celá čísla od 0 do 100");
					return (int)Math.Round(vali * 255d / 100d);
				}
				else throw new FormatException("Hodnota " + value + " není platné celé číslo");
			}
			else
			{
				int vali;
				if (int.TryParse(value, out vali))
				{
					if (vali < 0 || vali > 255) throw new FormatException("Hodnoty RGB zadávané decimálně musí být v rozsahu 0 až 255");
					return vali;
				}
				else throw new FormatException("Hodnota " + value + " není platné celé číslo");
			}
		}

		/// <summary>
		/// Rozlisi double mezi procenty a desetinnym cislem
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static double parseOpacity(string value)
		{
			if (value.EndsWith("%"))
			{
				string valpc = value.Substring(0, value.Length - 1);
				int vali;
				if (int.TryParse(valpc, out vali))
				{
					if (vali < 0 || vali > 100) throw new FormatException("Hodnoty opacity zadávané v procentech musí být celá čísla od 0 do 100");
					return (double)vali / 100d;
				}
				else throw new FormatException("Hodnota " + value + " není platné celé číslo");
			}
			else
			{
				double vald;
				// A decimal point and white space around it are allowed, as in the parts before it,
				// with no sign or exponent, so "-0.5" fails to parse instead of failing the range check.
				if (double.TryParse(value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out vald))
				{
					if (vald < 0 || vald > 1) throw new FormatException("Hodnoty opacity zadávané číselně musí být v rozsahu 0 až 1");
					return vald;
				}
				else throw new FormatException("Hodnota " + value + " není platné číslo v rozsahu 0 až 1");
			}
		}

		/// <summary>
		/// vraci true pokud tento color objekt ma stejnou barvu, jako color objekt obj
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool EqualsValue(BaseElement obj)
		{
			ColorCssValue otherColor = (obj as ColorCssValue);
			if (otherColor == null) return false;
			if (!this.isSet && !otherColor.isSet) return true;
			else if (!this.isSet == otherColor.isSet) return false;
			else if (this.IsInvalid || otherColor.IsInvalid) return this.RawValue == otherColor.RawValue;
			else return this.colorValue.ToArgb() == otherColor.colorValue.ToArgb();
		}

		private string _hexaString;

		public string HexaString
		{
			get { return _hexaString; }
			set { _hexaString = value; }
		}
	}
}
