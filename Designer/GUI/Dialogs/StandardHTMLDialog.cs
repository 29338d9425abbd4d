/*
 * Turns a text in HTML into plain text and shows it in a standard MessageBox. Every Show overload
 * leads to the one with an icon, and the overload taking a LanguageManager does not use it.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Languages;

namespace Quaretix.InShop.Designer.GUI.Dialogs
{
    /// <summary>
    /// The designer's message box for a text in HTML: line breaks and paragraphs become new lines,
    /// other tags are left out.
    /// </summary>
    public static class StandardHTMLDialog
    {
        public static DialogResult Show(string caption, string html, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(ToText(html), caption, buttons, icon);
        }

        public static DialogResult Show(string caption, string html, MessageBoxButtons buttons)
        {
            return Show(caption, html, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string caption, string html, MessageBoxButtons buttons, MessageBoxIcon icon, LanguageManager languageManager)
        {
            return Show(caption, html, buttons, icon);
        }

        public static string ToText(string html)
        {
            // Each br and each closing p, div or li tag first becomes a line break. All other tags
            // are then dropped and entities decoded, so "a<br/>b &amp; c" gives a, a new line,
            // then "b & c".
            string text = Regex.Replace(html ?? string.Empty, @"<\s*(br|/p|/div|/li)\s*/?>", "\n", RegexOptions.IgnoreCase);
            return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty)).Trim();
        }
    }
}
