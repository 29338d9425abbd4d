using System.Text.RegularExpressions;

namespace Quaretix.InShop.Misc.General
{
	/// <summary>
	/// Tells HTML from plain text and turns HTML into plain text (for text templates, e.g. the
	/// plain part of an e-mail).
	/// </summary>
	public static class SafeHtml
	{
		static readonly Regex Tag = new Regex(@"<\s*/?\s*[a-zA-Z][a-zA-Z0-9]*(\s[^<>]*)?/?\s*>|<!--.*?-->", RegexOptions.Singleline);
		static readonly Regex Entity = new Regex(@"&(#[0-9]+|#x[0-9a-fA-F]+|[a-zA-Z]+);");
		static readonly Regex LineBreak = new Regex(@"<\s*(br|/p|/div|/li|/tr|/h[1-6])\b[^>]*>", RegexOptions.IgnoreCase);
		static readonly Regex Invisible = new Regex(@"<\s*(script|style)\b[^>]*>.*?<\s*/\s*\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		/// <summary>
		/// Whether the text holds an HTML element, comment or character entity; "a < b & c" does
		/// not.
		/// </summary>
		public static bool IsHtml(string text)
		{
			return !string.IsNullOrEmpty(text) && (Tag.IsMatch(text) || Entity.IsMatch(text));
		}

		/// <summary>
		/// Drops scripts, styles and tags; line-ending elements (br, p, div, li, tr, h1-h6) become
		/// line breaks. Character entities stay encoded: the caller decodes them.
		/// </summary>
		public static string HTMLToPlainText(string html)
		{
			if (string.IsNullOrEmpty(html)) return html;
			string text = Invisible.Replace(html, string.Empty);
			text = LineBreak.Replace(text, "\n");
			text = Tag.Replace(text, string.Empty);
			return Regex.Replace(text, "[ \t]*\n[ \t]*", "\n").Trim();
		}
	}
}
