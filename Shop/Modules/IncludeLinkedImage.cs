using System.Web;
using System.Web.UI;

namespace Quaretix.InShop.Modules
{
	/// <summary>
	/// An image that links to NavigateUrl (e.g. a pager's Next); SuccImg is its image while it
	/// works, AltImg while it is disabled (UseAlt), unless ImageUrl is set ("~/…" is the site's
	/// path). Disabled: the image without the link. Neither disabled nor with a link (e.g. a
	/// pager's Up where the list has no parent): nothing.
	/// </summary>
	public class IncludeLinkedImage : Control
	{
		public string NavigateUrl { get; set; }

		public string ImageUrl { get; set; }

		public string SuccImg { get; set; }

		public string AltImg { get; set; }

		public string AlternateText { get; set; }

		public bool Disabled { get; set; }

		public bool UseAlt { get; set; }

		protected override void Render(HtmlTextWriter writer)
		{
			string image = Quaretix.InShop.ShopManager.UrlPath.MakeVirtualPathAppAbsolute(string.IsNullOrEmpty(ImageUrl) ? (UseAlt ? AltImg : SuccImg) : ImageUrl);
			bool link = !Disabled && !string.IsNullOrEmpty(NavigateUrl);
			if (!link && !Disabled) return;
			if (link) writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(NavigateUrl) + "\">");
			if (!string.IsNullOrEmpty(image))
				writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(image) + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(AlternateText ?? ID ?? string.Empty) + "\" />");
			else writer.Write(HttpUtility.HtmlEncode(AlternateText ?? ID ?? string.Empty));
			if (link) writer.Write("</a>");
		}
	}
}
