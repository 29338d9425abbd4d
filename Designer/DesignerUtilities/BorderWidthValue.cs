using System;
using System.Globalization;

namespace Quaretix.InShop.Designer.DesignerUtilities
{
	/// <summary>
	/// Nova verze vyctu pro border-width, margin, padding
	/// </summary>
	public class BorderWidthValue : BaseElement
	{

		public BorderWidthValue(string rawValue)
		{
			this.RawValue = rawValue;
			splitValues(rawValue);
		}

		string leftSize = string.Empty;
		public string LeftSize
		{
		  get { return leftSize; }
		}

			string topSize = string.Empty;
			public string TopSize
			{
				get { return topSize; }
			}

			string rightSize = string.Empty;
			public string RightSize
			{
				get { return rightSize; }
			}

				string bottomSize = string.Empty;
				public string BottomSize
				{
					get { return bottomSize; }
				}

			/// <summary>
			/// Rozdeli hodnotu value na border-width, padding, margin
			/// </summary>
			/// <param name="value"></param>
			private void splitValues(string value)
			{
				// Any token that is not a size leaves all sides empty. Two such
				// values therefore compare equal.
				string[] splited = this.splitLine(value);
				if (splited.Length == 1)
				{
					string size = splited[0];
					if (isOneSize(size))
					{
						this.leftSize = size;
						this.topSize = size;
						this.rightSize = size;
						this.bottomSize = size;
						this._isOneSize = true;
					}
				}
				else if (splited.Length == 2)
				{
					if (isOneSize(splited[0]) && isOneSize(splited[1]))
					{
						// With two values the first sets top and bottom, and the second sets right
						// and left.
						this.topSize = splited[0];
						this.bottomSize = splited[0];
						this.rightSize = splited[1];
						this.leftSize = splited[1];
						this._isOneSize = this.topSize == this.rightSize;
					}
				}
				else if (splited.Length == 3)
				{
					if (isOneSize(splited[0]) && isOneSize(splited[1]) && isOneSize(splited[2]))
					{
						// With three values the first sets top, the second sets right and left,
						// and the third sets bottom.
						this.topSize = splited[0];
						this.rightSize = splited[1];
						this.leftSize = splited[1];
						this.bottomSize = splited[2];
						this._isOneSize = this.topSize == this.rightSize
							&& this.topSize == this.bottomSize;
					}
				}
				else if (splited.Length == 4)
				{
					if (isOneSize(splited[0]) && isOneSize(splited[1])
						&& isOneSize(splited[2]) && isOneSize(splited[3]))
					{
						this.topSize = splited[0];
						this.rightSize = splited[1];
						this.bottomSize = splited[2];
						this.leftSize = splited[3];
						this._isOneSize = this.topSize == this.rightSize
							&& this.topSize == this.bottomSize
							&& this.topSize == this.leftSize;
					}
				}
			}

			public override bool EqualsValue(BaseElement obj)
			{
				BorderWidthValue other = (obj as BorderWidthValue);
				if (other == null) return false;
				// The nested ifs require all four sides to match. Zero in any unit equals zero in
				// another, so "0" matches "0px", while "1px" does not match "1pt".
				if (other.bottomSize == this.bottomSize || IsZero(other.bottomSize) && IsZero(this.bottomSize))
				if (other.leftSize == this.leftSize || IsZero(other.leftSize) && IsZero(this.leftSize))
				if (other.rightSize == this.rightSize || IsZero(other.rightSize) && IsZero(this.rightSize))
				if (other.topSize == this.topSize || IsZero(other.topSize) && IsZero(this.topSize))
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// Vraci true pokud se jedna o platnou velikost
			/// </summary>
			/// <param name="value"></param>
			/// <returns></returns>
			public static bool isOneSize(string value)
			{
				// Accepts a number with a two-letter unit, an integer percentage, an integer
				// without a unit, or the thin, medium and thick keywords.
				if (string.IsNullOrEmpty(value)) return false;
				if (value.EndsWith("px") || value.EndsWith("pt") || value.EndsWith("mm") || value.EndsWith("cm") || value.EndsWith("em") || value.EndsWith("in"))
				{
					string value2 = value.Substring(0, value.Length - 2);
					int i;
					if (int.TryParse(value2, out i)) return true;
					double d;
					// Decimal units are parsed with the invariant culture, so "1.5em" passes
					// under any culture.
					if (double.TryParse(value2, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return true;
				}
				else if (value.EndsWith("%"))
				{
					string value2 = value.Substring(0, value.Length - 1);
					int i;
					if (int.TryParse(value2, out i)) return true;
				}
				switch (value)
				{
					case "thin":
					case "medium":
					case "thick":
						return true;
				}
				int ii;
				if (int.TryParse(value, out ii)) return true;

				return false;
			}

			/// <summary>
			/// Vraci true pokud je velikost nulova
			/// </summary>
			/// <param name="value"></param>
			/// <returns></returns>
			public static bool IsZero(string value)
			{
				if (string.IsNullOrEmpty(value)) return false;
				if (value.EndsWith("px") || value.EndsWith("pt") || value.EndsWith("mm") || value.EndsWith("cm") || value.EndsWith("em") || value.EndsWith("in"))
				{
					string value2 = value.Substring(0, value.Length - 2);
					int i;
					if (int.TryParse(value2, out i)) return i == 0;
					double d;
					if (double.TryParse(value2, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d == 0;
				}
				else if (value.EndsWith("%"))
				{
					string value2 = value.Substring(0, value.Length - 1);
					int i;
					if (int.TryParse(value2, out i)) return i == 0;
				}
				int j;
				if (int.TryParse(value, out j)) return j==0;

				return false;
			}

			/// <summary>
			/// Rika, zda je border vytvoren jen z jednoho parametru
			/// </summary>
			private bool _isOneSize = true;
			public bool IsOneSize
			{
			  get { return _isOneSize; }
			}
	}
}
