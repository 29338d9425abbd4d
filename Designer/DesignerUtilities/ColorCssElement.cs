namespace Quaretix.InShop.Designer.DesignerUtilities
{
	/// <summary>
	/// Prvek barvy
	/// </summary>
	public class ColorCssElement : BaseElement
	{
		private ColorCssValue colorValue;

		public ColorCssElement(string rawValue)
		{
			this.RawValue = rawValue;
			colorValue = new ColorCssValue(rawValue);
		}

		/// <summary>
		/// Vraci true, pokud maji oba prvky stejnou barvu
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool EqualsValue(BaseElement obj)
		{
			ColorCssElement c = obj as ColorCssElement;
			if (c == null) return false;
			if (colorValue.EqualsValue(c.colorValue)) return true;
			return false;
		}
	}
}
