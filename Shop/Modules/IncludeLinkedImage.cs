using System.Web;
using System.Web.UI;

namespace Quaretix.InShop.Modules
{
	/// <summary>
	/// An image that links to NavigateUrl (e.g. a pager's Next); SuccImg is its image while it
	/// works, AltImg while it is disabled (UseAlt). Disabled: the image without the link.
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
			string image = ImageUrl ?? (UseAlt ? AltImg : SuccImg);
			bool link = !Disabled && !string.IsNullOrEmpty(NavigateUrl);
			if (link) writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(NavigateUrl) + "\">");
			if (!string.IsNullOrEmpty(image))
				writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(image) + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(AlternateText ?? ID ?? string.Empty) + "\" />");
			else writer.Write(HttpUtility.HtmlEncode(AlternateText ?? ID ?? string.Empty));
			if (link) writer.Write("</a>");
		}
	}
}
