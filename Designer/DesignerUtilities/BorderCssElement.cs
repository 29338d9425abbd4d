/*
 * Parses a CSS border shorthand into width, style, color and leftover tokens, so that two border
 * values can be compared by meaning rather than by text. The constructor tokenizes the value with
 * the inherited splitLine and sorts each token, and EqualsValue then compares the parts one by
 * one.
 */
using System;

namespace Quaretix.InShop.Designer.DesignerUtilities
{
	/// <summary>
	/// Zpracovava css "border"
	/// </summary>
	public class BorderCssElement : BaseElement
	{
		private static string[] borderStyles = "solid;dotted;dashed;double;groove;ridge;inset;outset".Split(';');

		private BorderWidthValue borderWidth;
		private string borderStyle = string.Empty;
		private ColorCssValue borderColor;
		private string otherValues = string.Empty;

		public BorderCssElement(string rawValue)
		{
			this.RawValue = rawValue;
			splitValues(rawValue);
		}

		public static bool isBorderStyle(string value){
			int index = Array.IndexOf<string>(borderStyles, value.ToLower());
			return (index != -1);
		}

		/// <summary>
		/// Zpracuje hodnoty border-width, border-color a border-style
		/// </summary>
		/// <param name="rawValue"></param>
		private void splitValues(string rawValue)
		{
		  string[] splited = this.splitLine(rawValue);

			string borderWidthSplitLine = string.Empty;
			bool lastIsBorderWidth = false;
			bool once = false; // once=true pokud je to jen jeden za sebou
		  // Only the first run of consecutive size tokens is kept, because once is set by the
		  // first size: "1px 2px solid" keeps "1px 2px", but the 3px in "1px solid 3px" is
		  // dropped.
		  for (int i = 0; i < splited.Length; i++) {
				string s = splited[i];
		  	if (BorderWidthValue.isOneSize(s))
		  	{
		  		if (!once || lastIsBorderWidth)
		  		{
		  			if (!string.IsNullOrEmpty(borderWidthSplitLine)) borderWidthSplitLine += " ";
		  			borderWidthSplitLine += s;
		  		}
					once = true;
					lastIsBorderWidth = true;
		  	}
				else
				{
					lastIsBorderWidth = false;

					 // Color is tested before style, and a later color or style token replaces an
					 // earlier one.
					 if (ColorCssValue.isColor(s))
					{
						borderColor = new ColorCssValue(s);
					}
					else if (isBorderStyle(s))
					{
						borderStyle = s;
					}
					else
					{
						if (!string.IsNullOrEmpty(otherValues)) otherValues += " ";
						otherValues += s;
					}
				}

		  }

			borderWidth = new BorderWidthValue(borderWidthSplitLine);
		}


		public override bool EqualsValue(BaseElement obj)
		{
			BorderCssElement other = (obj as BorderCssElement);
			if (other == null) return false;

			// A color on only one side fails: this check covers a color missing here, and
			// ColorCssValue.EqualsValue returns false for a null argument.
			if (borderColor == null && other.borderColor != null)
			{
				return false;
			}
			if (borderColor != null && !borderColor.EqualsValue(other.borderColor)) return false;
			if (!borderWidth.EqualsValue(other.borderWidth)) return false;
			if (borderStyle == other.borderStyle && otherValues == other.otherValues) return true;
			return false;
		}
	}
}
