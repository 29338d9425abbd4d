namespace Quaretix.InShop.Misc
{
	/// <summary>
	/// Constants shared by the shop's runtime and its web controls.
	/// </summary>
	public static class GlobalConstants
	{
		/// <summary>
		/// Where ShopManager.GetTemplatePath looks for a template: Shared, the templates that every
		/// page of a template set shares (e.g. Pager.ascx), in the set's directory first, then in
		/// the site's root.
		/// </summary>
		public enum TemplatePosition { Shared }
	}
}
