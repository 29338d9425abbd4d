/*
 * Parses and rebuilds a CSS background shorthand value. Assigning RawValue splits the text with
 * the base class tokenizer and sorts each token into colour, image URL, an x/y position pair,
 * repeat or attachment. Reading RawValue puts the stored parts back together in a fixed order.
 * EqualsValue compares two instances first by that rebuilt text, then part by part, using
 * ColorCssValue for the colours. The static helpers map the repeat and attachment enums to and
 * from CSS keywords. getImageId reads an image id from a trailing comment, which the tokenizer
 * would otherwise drop.
 */
using System;

namespace Quaretix.InShop.Designer.DesignerUtilities
{
	/// <summary>
	/// Reprezentuje css background, ktery jde rozdelit na attachment, color, image, position a repeat
	/// </summary>
	public class BackgroundElement : BaseElement
	{

		/// <summary>
		/// Vraci id obrazku, pokud je obsazen komentar s id obrazku
		/// </summary>
		/// <param name="rawValue"></param>
		/// <returns></returns>
		public static string getImageId(string rawValue)
		{
			string imageId = string.Empty;
			if (rawValue != null && rawValue.EndsWith("*/"))
			{
				string raw2 = rawValue.ToLower();
				int index = raw2.IndexOf("/* imageid:");
				if (index > 0)
				{
					imageId = rawValue.Substring(index + 11);
					imageId = imageId.Substring(0, imageId.Length - 2).Trim();
				}
			}
			return imageId;
		}

		private string colorValue;
		public string ColorValue
		{
		  get { return colorValue; }
		  set { colorValue = value; }
		}

			private string imageUrl;
			public string ImageUrl
			{
			  get { return imageUrl; }
			  set { imageUrl = value; }
			}

				RepeatEnum repeat;
				public RepeatEnum Repeat
				{
				  get { return repeat; }
				  set { repeat = value; }
				}

				/// <summary>
				/// attachment has no public property, so only assigning RawValue changes it.
				/// </summary>
				AttachmentEnum attachment;

					string position;
					public string Position
					{
						get { return position; }
						set { position = value; }
					}

					/// <summary>
					/// The getter rebuilds the value, so reading it back normalises it and adds the
					/// default repeat and scroll.
					/// </summary>
					public override string RawValue
					{
						get { return getRawValue(); }
						set { splitValues(value); }
					}

					private string appendValue(string values, string value)
					{
						string value2 = values;
						// A null accumulator counts as empty, and a space is added only when both
						// sides are non-empty, so null or empty parts add no extra spaces.
						if (string.IsNullOrEmpty(value2)) value2 = string.Empty;
						if (!string.IsNullOrEmpty(value2) && !string.IsNullOrEmpty(value)) value2 += " ";
						value2 += value;
						return value2;
					}

					public static string repeatToString(RepeatEnum value)
					{
						switch (value)
						{
							case RepeatEnum.repeat: return "repeat";
							case RepeatEnum.repeatX: return "repeat-x";
							case RepeatEnum.repeatY: return "repeat-y";
							case RepeatEnum.norepeat: return "no-repeat";
							case RepeatEnum.inherit: return "inherit";
						}
						// A value outside the enum falls back to the default keyword.
						return "repeat";
					}

						public static string attachmentToString(AttachmentEnum value)
						{
							switch (value)
							{
								case AttachmentEnum.fixed_ : return "fixed";
								case AttachmentEnum.inherit: return "inherit";
								case AttachmentEnum.scroll: return "scroll";
							}
							return "scroll";
						}

						public static string urlToString(string url)
						{
							if (!string.IsNullOrEmpty(url))
							{
								// The URL is placed inside single quotes without escaping, and
								// getUrl removes the quotes again when parsing.
								return "url('" + url + "')";
							}
							else return string.Empty;
						}

			private string getRawValue()
			{
				// Parts are emitted as colour, image, repeat, position, attachment. Example:
				// colour "red", image "a.png", no position and default enums give "red
				// url('a.png') repeat scroll".
				string result = string.Empty;
				result = appendValue(result, colorValue);
				result = appendValue(result, urlToString(imageUrl));
				result = appendValue(result, repeatToString(repeat));
				result = appendValue(result, position);
				result = appendValue(result, attachmentToString(attachment));
				return result;
			}

						/// <summary>
						/// Unrecognised tokens are dropped. An x position with no following y
						/// position is discarded. Parts the new value does not mention keep their
						/// earlier values.
						/// </summary>
						private void splitValues(string line)
						{
							// splitLine drops comments and keeps text inside brackets or quotes as
							// one token, so "url(a b.png)" stays a single entry.
							string[] splited = splitLine(line);
							// isX and xBuffer hold a pending horizontal position until a vertical
							// one follows. Colour and URL tokens do not clear them, so "left red
							// top" gives position "left top" and colour red.
							bool isX = false;
							string xBuffer = string.Empty;
							for (int i = 0; i < splited.Length; i++)
							{
								string single = splited[i];
								// The colour test runs first, and isColor accepts any name
								// Color.FromName knows.
								if (ColorCssValue.isColor(single)) ColorValue = single;
								else if (isUrl(single))
								{
									ImageUrl = getUrl(single);
								}
								else if (!isX && isXPosition(single)){
									isX = true;
									xBuffer = single;
								}
								else if (isX && isYPosition(single))
								{
									Position = xBuffer + " " + single;
									isX = false;
									xBuffer = string.Empty;
								}
								else if (isRepeat(single))
								{
									repeat = repeatFromString(single);
									isX = false;
								}
								else if (isAttachment(single))
								{
									attachment = attachmentFromString(single);
									isX = false;
								}

							}
						}

			/// <summary>
			/// vraci true pokud tato hodnota je stejna jako hodnota obj
			/// </summary>
			/// <param name="obj"></param>
			/// <returns></returns>
			public override bool EqualsValue(BaseElement obj)
			{
				BackgroundElement other = (obj as BackgroundElement);
				if (other == null) return false;

				// RawValue is the rebuilt text, so values that differ only in order or defaults
				// already match here. Image URL is also compared below.
				if (this.RawValue == other.RawValue) return true;

				// The ColorCssValue constructors and comparisons run inside this try, and any
				// exception there counts as not equal.
				try
				{
					ColorCssValue c = new ColorCssValue(this.colorValue);
					ColorCssValue c2 = new ColorCssValue(other.colorValue);
					// Both colours empty counts as a match.
					if (!c.EqualsValue(c2)) return false;

					if (this.attachment != other.attachment) return false;
					// Position and image URL are compared as exact text, so letter case matters
					// for them. Colours can match across notations, such as "#fff" and "white".
					if (this.position != other.position || this.repeat != other.repeat) return false;
					if (this.imageUrl != other.imageUrl) return false;

					return true;
				}
				catch (Exception) { return false; }
			}

						private bool isUrl(string value)
						{
							// Only the "url(" prefix ignores case, and the closing bracket must be
							// the last character.
							return value.ToLower().StartsWith("url(") && value.EndsWith(")");
						}

						private string getUrl(string value)
						{
							// Cuts the four-character prefix and the last character, then removes
							// a matching pair of quotes. Example: "url('a.png')" gives "'a.png'"
							// and then "a.png". Mismatched quotes are kept.
							string res = value.Substring(4);
							res = res.Substring(0, res.Length - 1).Trim();
							if (!string.IsNullOrEmpty(res))
							{
								char firstChar = res[0];
								if (firstChar == '\'' || firstChar == '"')
								{
									if (res.EndsWith(firstChar + "")){
										res = res.Substring(1, res.Length - 2);
									}
								}
							}
							return res;
						}

						private bool isXPosition(string value)
						{
							// Percent and pixel offsets must be whole numbers, so "1.5px" or
							// "50.5%" is not a position.
							string v = value.ToLower();
							if (v == "left" || v == "center" || v == "right") return true;
							else if (isPercentValue(v))
							{
								return true;
							}
							else if (isPixelValue(v))
							{
								return true;
							}
							else return false;
						}

						private bool isYPosition(string value)
						{
							string v = value.ToLower();
							if (v == "top" || v == "center" || v == "bottom") return true;
							else if (isPercentValue(v))
							{
								return true;
							}
							else if (isPixelValue(v))
							{
								return true;
							}
							else return false;
						}

						private bool isPercentValue(string value)
						{
							if (value.EndsWith("%"))
							{
								string v2 = value.Substring(0, value.Length - 1);
								int i = 0;
								if (int.TryParse(v2, out i)) return true;
							}
							return false;
						}

						private bool isPixelValue(string value)
						{
							// The px suffix is optional, so a bare integer such as "10" also
							// counts. int.TryParse accepts a sign, so "-5px" counts too.
							string v2 = value;
							if (value.EndsWith("px")){
								v2 = v2.Substring(0, v2.Length - 2);
							}
							v2 = v2.Trim();
							int i = 0;
							if (int.TryParse(v2, out i)) return true;
							return false;
						}

			private bool isAttachment(string value)
			{
				string v = value.ToLower();
				if (v == "scroll" || v == "fixed" || v == "inherit") return true;
				else return false;
			}

			/// <summary>
			/// Prevede string na AttachmentEnum
			/// </summary>
			/// <param name="value"></param>
			/// <returns></returns>
			public static AttachmentEnum attachmentFromString(string value)
			{
				// Matching ignores case, and unknown text falls back to scroll. splitValues checks
				// isAttachment first, so it never relies on that fallback.
				string v = value.ToLower();
				if (v == "scroll") return AttachmentEnum.scroll;
				else if (v == "fixed") return AttachmentEnum.fixed_;
				else if (v == "inherit") return AttachmentEnum.inherit;
				else return AttachmentEnum.scroll;
			}

			private bool isRepeat(string value)
			{
				string v = value.ToLower();
				if (v == "repeat" || v == "repeat-x" || v == "repeat-y" || v == "no-repeat" || 
					v == "inherit") return true;
				else return false;
			}

			public static RepeatEnum repeatFromString(string value)
			{
				// Matching ignores case, and unknown text falls back to repeat, the same default
				// that getRawValue emits when repeat was never set.
				string v = value.ToLower();
				if (v=="repeat") return RepeatEnum.repeat;
				else if (v == "repeat-x") return RepeatEnum.repeatX;
				else if (v == "repeat-y") return RepeatEnum.repeatY;
				else if (v == "no-repeat") return RepeatEnum.norepeat;
				else if (v == "inherit") return RepeatEnum.inherit;
				else return RepeatEnum.repeat;
			}

				/// <summary>
				/// repeat = 0 and scroll = 0 are the defaults when a value is absent.
				/// </summary>
				public enum RepeatEnum { repeat = 0, repeatX = 1, repeatY = 2, norepeat = 3, inherit = 4 }
					public enum AttachmentEnum { scroll=0, fixed_=1, inherit=2 }
	}
}
