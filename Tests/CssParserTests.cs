/*
 * Unit tests of the designer's CSS utilities, run without a database. CSSParser is loaded through
 * InnerText and queried with GetElementData. One test changes a declaration and parses the written
 * text again to show that everything else survives. Others cover quoted values and at-rules,
 * colour comparison across notations, and the StringTokenizer's tokens with their line and column.
 */
using Quaretix.InShop.Designer.DesignerUtilities;
using Xunit;

namespace Tests
{
    public class CssParserTests
    {
        /// <summary>
        /// A leading comment holds the layout's configuration XML, which the parser exposes as
        /// ConfigXMLInnerText. Two rules follow: one with a quoted font name, one with a compound
        /// selector containing a space and a pseudo-class, and a url value containing colons.
        /// </summary>
        const string LayoutCss =
            "/*<?xml version=\"1.0\"?><css><levels><level name=\"basic\"><element name=\"body\" stylename=\"body\" elementname=\"color\" defaultvalue=\"#000\" /></level></levels></css>*/\r\n" +
            "body {\r\n  color: #000000;\r\n  font-family: \"Trebuchet MS\", Arial;\r\n}\r\n" +
            "#header a:hover {\r\n  background-image: url(http://example.com/a.png);\r\n  margin: 0 4px;\r\n}\r\n";

        [Fact]
        public void ChangedDeclarationIsWrittenBackAndTheRestKept()
        {
            CSSParser parser = new CSSParser();
            parser.InnerText = LayoutCss;
            Assert.Contains("<css><levels>", parser.ConfigXMLInnerText);

            parser.SetElementData("body", "color", "#ff0000");

            CSSParser written = new CSSParser();
            // The output is parsed by a second parser, so the asserts test the written text rather
            // than the first parser's in-memory state.
            written.InnerText = parser.InnerText;
            Assert.Equal("#ff0000", written.GetElementData("body", "color"));
            Assert.Equal("\"Trebuchet MS\", Arial", written.GetElementData("body", "font-family"));
            Assert.Equal("0 4px", written.GetElementData("#header a:hover", "margin"));
            Assert.Equal("url(http://example.com/a.png)", written.GetElementData("#header a:hover", "background-image"));
            // The configuration XML must come back unchanged, apart from surrounding whitespace.
            Assert.Equal(parser.ConfigXMLInnerText.Trim(), written.ConfigXMLInnerText.Trim());
        }

        [Fact]
        public void QuotedValueEndsItsStringSoLaterAtRulesAndMultiLineValuesParse()
        {
            CSSParser parser = new CSSParser();
            // If a quote from "Trebuchet MS" or 'Lato' stayed open, the @import would be swallowed
            // and the two-line margin value would carry a quote. The asserts that follow check
            // each of these.
            parser.InnerText = "body {\r\n  font-family: \"Trebuchet MS\";\r\n}\r\n" +
                "@import url(\"http://fonts.googleapis.com/css?family=Lato\");\r\n" +
                "h1 {\r\n  font-family: 'Lato';\r\n  margin: 0\r\n    4px;\r\n}\r\n";
            Assert.Single(parser.AtRules);
            Assert.Equal("url(\"http://fonts.googleapis.com/css?family=Lato\")", parser.AtRules[0].RawData);
            // RawData keeps the quotes inside url(); the import rule strips them along with url().
            Assert.Equal("http://fonts.googleapis.com/css?family=Lato", new GoogleImportRule(parser.AtRules[0]).Url);
            Assert.Equal("'Lato'", parser.GetElementData("h1", "font-family"));
            Assert.DoesNotContain("'", parser.GetElementData("h1", "margin"));
        }

        [Fact]
        public void ColoursCompareByValueWhateverTheirFormAndUnknownNamesAreInvalid()
        {
            // Colours are compared by value, not by text. Named red equals #ff0000 and rgb(100%,
            // 0%, 0%), while rgb(100, 0, 0) is a darker red and does not match.
            BaseElement color = new BaseElement { Name = "color", RawValue = "red" };
            Assert.True(color.EqualsValue("#ff0000"));
            Assert.True(color.EqualsValue("rgb(100%, 0%, 0%)"));
            Assert.False(color.EqualsValue("rgb(100, 0, 0)"));
            // A percentage is scaled to 0–255: 50% gives 127.5, which comes out as 128, or 80 in
            // hex, hence #ff8000.
            Assert.Equal("#ff8000", new ColorCssValue("rgb(100%, 50%, 0%)").HexaRGB);

            Assert.True(new ColorCssValue("nosuchcolor").IsInvalid);
            Assert.False(new ColorCssValue("transparent").IsInvalid);
            // Two unknown names are not treated as equal, even though both are invalid.
            Assert.False(new BaseElement { Name = "color", RawValue = "nosuchcolor" }.EqualsValue("othercolor"));
        }

        [Fact]
        public void TokenizerGivesQuotesAndColonsAsSymbolsWithTheirPlace()
        {
            // With IgnoreWhiteSpace off, every character class becomes a token. Each quote and
            // each colon is its own Symbol, and CRLF is a single EOL token. After EOL the line
            // becomes 2 and the column restarts at 1, so "12" sits at 2:2 and the "px" split off
            // from it at 2:4.
            StringTokenizer tokenizer = new StringTokenizer("a:\"b\"\r\n 12px");
            tokenizer.IgnoreWhiteSpace = false;
            string kinds = string.Empty;
            Token token;
            while ((token = tokenizer.Next()).Kind != TokenKind.EOF)
                kinds += token.Kind + "(" + token.Value.Replace("\r\n", "EOL") + ")" + token.Line + ":" + token.Column + " ";
            Assert.Equal("Word(a)1:1 Symbol(:)1:2 Symbol(\")1:3 Word(b)1:4 Symbol(\")1:5 EOL(EOL)1:6 WhiteSpace( )2:1 Number(12)2:2 Word(px)2:4 ", kinds);

            // A new tokenizer keeps the default, which skips whitespace, so the two spaces between
            // a and b produce no token.
            tokenizer = new StringTokenizer("a  b");
            Assert.Equal("a", tokenizer.Next().Value);
            Assert.Equal("b", tokenizer.Next().Value);
        }
    }
}
