using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Quaretix.InShop.Designer.GUI.Components
{
    /// <summary>
    /// Edits a text in HTML (Html), such as a product's description, as its source. When the text
    /// is set and when the user leaves the editor, it checks what the text does to the shop's page
    /// and raises OnWarning: STRONG_WARNING for tags that are not closed or closed in the wrong
    /// order (they break the page), WARNING for formatting of its own (a style attribute or a font
    /// tag) that overrides the shop's skin.
    /// </summary>
    public class WYSIWYGEditor : UserControl
    {
        /// <summary>
        /// How serious a warning is.
        /// </summary>
        public enum WarningEnum
        {
            STRONG_WARNING,
            WARNING
        }

        public class WarningEventArgs : EventArgs
        {
            public readonly WarningEnum warning;

            public WarningEventArgs(WarningEnum warning)
            {
                this.warning = warning;
            }
        }

        /// <summary>
        /// Elements that have no closing tag.
        /// </summary>
        private static readonly HashSet<string> VOID_ELEMENTS = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "wbr" };

        private static readonly Regex TAG = new Regex(@"<(/?)([a-zA-Z][a-zA-Z0-9]*)\b[^>]*?(/?)>");
        private static readonly Regex OWN_FORMATTING = new Regex(@"<[^>]*\sstyle\s*=|<font\b", RegexOptions.IgnoreCase);

        private readonly TextBox tbHtml;

        public event EventHandler<WarningEventArgs> OnWarning;

        /// <summary>
        /// The user changed the text.
        /// </summary>
        public event EventHandler HtmlChanged;

        public WYSIWYGEditor()
        {
            tbHtml = new TextBox();
            tbHtml.Multiline = true;
            tbHtml.ScrollBars = ScrollBars.Both;
            tbHtml.WordWrap = true;
            tbHtml.AcceptsReturn = true;
            tbHtml.AcceptsTab = true;
            tbHtml.Dock = DockStyle.Fill;
            tbHtml.Font = new Font(FontFamily.GenericMonospace, 9F);
            tbHtml.TextChanged += delegate(object sender, EventArgs e)
            {
                if (HtmlChanged != null) HtmlChanged(this, EventArgs.Empty);
            };
            tbHtml.Leave += delegate(object sender, EventArgs e) { CheckHtml(); };
            Controls.Add(tbHtml);
        }

        /// <summary>
        /// Setting it checks the text and raises no HtmlChanged.
        /// </summary>
        public string Html
        {
            get { return tbHtml.Text; }
            set
            {
                EventHandler changed = HtmlChanged;
                HtmlChanged = null;
                try
                {
                    tbHtml.Text = value ?? string.Empty;
                }
                finally
                {
                    HtmlChanged = changed;
                }
                CheckHtml();
            }
        }

        /// <summary>
        /// Raises OnWarning for each kind of trouble the text has.
        /// </summary>
        public void CheckHtml()
        {
            if (OnWarning == null) return;
            string html = tbHtml.Text;
            if (!TagsBalanced(html)) OnWarning(this, new WarningEventArgs(WarningEnum.STRONG_WARNING));
            if (OWN_FORMATTING.IsMatch(html)) OnWarning(this, new WarningEventArgs(WarningEnum.WARNING));
        }

        /// <summary>
        /// Every tag opened is closed, in the order opposite to the opening.
        /// </summary>
        private static bool TagsBalanced(string html)
        {
            Stack<string> open = new Stack<string>();
            foreach (Match tag in TAG.Matches(Regex.Replace(html, "<!--.*?-->", string.Empty, RegexOptions.Singleline)))
            {
                string name = tag.Groups[2].Value.ToLowerInvariant();
                if (VOID_ELEMENTS.Contains(name) || tag.Groups[3].Value == "/") continue;
                if (tag.Groups[1].Value == "/")
                {
                    if (open.Count == 0 || open.Pop() != name) return false;
                }
                else
                    open.Push(name);
            }
            return open.Count == 0;
        }
    }
}
