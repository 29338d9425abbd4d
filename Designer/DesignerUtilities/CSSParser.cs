/*
 * Parses CSS text into a flat list of rules and root comments plus a separate list of at-rules,
 * lets callers look up and edit them, and writes them back out as text. Parse runs the tokens of a
 * StringTokenizer through a phase state machine. Token text is collected in a stack of string
 * buffers, and the buffers are flushed into selectors, property names, values, comments and
 * at-rule parts. After the token loop, comma-separated selectors are split into separate rules and
 * each root comment takes the name of the next rule. GetInnerText moves a configuration comment to
 * the top, places at-rules right after it, sorts each rule's declarations and pads comment blocks.
 * GoogleImportRule reads the family list of a Google Fonts @import URL, merges families from
 * another rule, and rebuilds its URL and raw data.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Quaretix.InShop.Designer.DesignerUtilities
{
    /// <summary>
    /// Setting InnerText replaces both lists with a fresh parse, and reading it serializes them.
    /// The token buffers exist only while Parse runs.
    /// </summary>
    public class CSSParser
    {
        private enum ParserPhase
        {
            None,
            Comment,
            StyleElementName,
            StyleElementData,
            StyleAtRule,
            StyleAtRuleData,
            StyleAtRuleBlock
        }

        /// <summary>
        /// Holds Style and Comment entries together, in document order after parsing. Code that
        /// walks it must check ElementType.
        /// </summary>
        private List<BaseStyle> styles;
        private List<BaseAtRule> atRules;
        private List<List<string>> stacks;
        private List<string> stack;
        /// <summary>
        /// Tag name used to recognise the configuration comment. That is a root comment containing
        /// both "&lt;css&gt;" and "&lt;/css&gt;" with the default value.
        /// </summary>
        private string configXMLElementName = "css";
        /// <summary>
        /// Orders declarations by name. For two declarations with the same name containing "color"
        /// (color, background-color, …), one whose parsed alpha is 255 comes before one whose alpha
        /// is below 255. A translucent value is therefore written after its opaque counterpart.
        /// </summary>
        internal class BaseElementComparer : IComparer<BaseElement>
        {
            public int Compare(BaseElement x, BaseElement y)
            {
                int res = x.Name.CompareTo(y.Name);
                if (res == 0 && x.Name.Contains("color"))
                {
                    ColorCssValue o1 = new ColorCssValue(x.RawValue);
                    ColorCssValue o2 = new ColorCssValue(y.RawValue);

                    // Only fires when exactly one of the two is translucent. When both are opaque
                    // or both are translucent, the name comparison result of 0 stands.
                    if (o1.Color.A < 255 && o2.Color.A == 255) return 1; 
                    if (o1.Color.A == 255 && o2.Color.A < 255) return -1;
                }
                return res;
            }
        }
        /// <summary>
        /// Orders entries by name, with a Comment ranked just ahead of a Style carrying the same
        /// name. Root comments take the name of the style below them during Parse.
        /// </summary>
        internal class BaseStyleComparer : IComparer<BaseStyle>
        {
            public int Compare(BaseStyle x, BaseStyle y)
            {

                // Appending "*" makes equal names unequal. A comment "h1" against the style "h1"
                // compares "h1" with "h1*" and gives a negative result, so the comment sorts
                // first.
                if (x.ElementType == y.ElementType) return x.Name.CompareTo(y.Name);
                else if (x.ElementType == StyleType.Comment) return x.Name.CompareTo(y.Name + "*");
                else return (x.Name + "*").CompareTo(y.Name);
            }
        }


        public string ConfigXMLElementName
        {
            get { return configXMLElementName; }
            set { configXMLElementName = value; }
        }

        /// <summary>
        /// Reading has side effects: GetInnerText reorders `styles` and sorts every rule's
        /// Elements.
        /// </summary>
        public string InnerText
        {
            get { return GetInnerText(); }
            set { Parse(value); }
        }

        /// <summary>
        /// Returns the live list, so callers' changes go straight into the next serialization.
        /// </summary>
        public List<BaseStyle> Styles { get { return styles; } }

        public List<BaseAtRule> AtRules { get { return atRules; } }

        /// <summary>
        /// Finds the first Comment entry whose raw text contains both the opening and closing
        /// configXMLElementName tags.
        /// </summary>
        public string ConfigXMLInnerText
        {
            get {
                for (int i = 0; i <= styles.Count - 1; i++)
                {
                    if (styles[i].ElementType == StyleType.Comment)
                    {
                        if (styles[i].RawData.IndexOf("<" + configXMLElementName + ">") > -1 &&
                            styles[i].RawData.IndexOf("</" + configXMLElementName + ">") > -1)
                        {
                            return styles[i].RawData;
                        }
                    }
                }
                // Empty string, not null, when no comment carries both tags.
                return string.Empty;
            }
            // Overwrites the first matching comment's text. When none matches, the setter returns
            // without changing anything.
            set
            {
                for (int i = 0; i <= styles.Count - 1; i++)
                {
                    if (styles[i].ElementType == StyleType.Comment)
                    {
                        if (styles[i].RawData.IndexOf("<" + configXMLElementName + ">") > -1 &&
                            styles[i].RawData.IndexOf("</" + configXMLElementName + ">") > -1)
                        {
                            styles[i].RawData = value;
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lookup as ConfigXMLInnerText but with the fixed tags "&lt;OPTIONS&gt;" and
        /// "&lt;/OPTIONS&gt;".
        /// </summary>
        public string OptionsXMLInnerText
        {
            get
            {
                for (int i = 0; i <= styles.Count - 1; i++)
                {
                    if (styles[i].ElementType == StyleType.Comment)
                    {
                        if (styles[i].RawData.IndexOf("<OPTIONS>") > -1 &&
                            styles[i].RawData.IndexOf("</OPTIONS>") > -1)
                        {
                            return styles[i].RawData;
                        }
                    }
                }
                return string.Empty;
            }
            set
            {
                bool found = false;

                for (int i = 0; i <= styles.Count - 1; i++)
                {
                    if (styles[i].ElementType == StyleType.Comment)
                    {
                        if (styles[i].RawData.IndexOf("<OPTIONS>") > -1 &&
                            styles[i].RawData.IndexOf("</OPTIONS>") > -1)
                        {
                            styles[i].RawData = value;
                            found = true;
                            break;
                        }
                    }
                }

                // Unlike the configuration setter, a missing options comment is created and
                // inserted at index 0, ahead of every other entry.
                if (!found)
                {
                    BaseStyle s = new BaseStyle();
                    s.ElementType = StyleType.Comment;
                    s.RawData = value;
                    styles.Insert(0, s);
                }
            }
        }

        public CSSParser()
        {
            styles = new List<BaseStyle>();
            atRules = new List<BaseAtRule>();
        }

        /// <summary>
        /// Output order is as follows. With a configuration comment, that comment comes first, then
        /// the at-rules, then the remaining entries. Without one, the at-rules come first and then
        /// all entries in list order.
        /// </summary>
        private string GetInnerText()
        {
            StringBuilder res = new StringBuilder();
            // find the configuration comment and move it to the top
            int configElementIndex = -1;
            for(int i = 0; i <= styles.Count - 1; i++)
            {
                if (styles[i].ElementType == StyleType.Comment)
                {
                    if (styles[i].RawData.IndexOf("<" + configXMLElementName + ">") > -1 &&
                        styles[i].RawData.IndexOf("</" + configXMLElementName + ">") > -1)
                    {
                        configElementIndex = i;
                        break;
                    }
                }
            }
            // Moving the comment to index 0 is permanent: `styles` stays reordered after the call.
            if (configElementIndex > -1)
            {
                BaseStyle s = styles[configElementIndex];
                styles.Remove(s);
                styles.Insert(0, s);
            }

            if (configElementIndex == -1)
            {
                if (atRules != null)
                {
                    WriteAtRules(atRules, res);
                }
            }

            // The loop writes the at-rules just before index 1, so they land directly after the
            // configuration comment.
            for (int i = 0; i <= styles.Count - 1; i++)
            {
                if (configElementIndex >= 0 && i == 1 && atRules != null)
                {
                    WriteAtRules(atRules, res);
                }

                if (styles[i].ElementType == StyleType.Comment)
                {
                    // Comment text is split on CRLF with empty entries removed, so blank lines
                    // inside a comment are not written back.
                    WriteComments(res, true, styles[i].RawData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
                }
                else
                {
                    // The selector is lowercased on output, so "#MainBox" is written as
                    // "#mainbox". Declaration values keep their case.
                    res.AppendLine(styles[i].Name.ToLower());
                    res.AppendLine("{");

                    /*
                     * to support css comments, it has to be sorted in the file, not by the Document Editor
                     */
                    styles[i].Elements.Sort(new BaseElementComparer());

                    // Each declaration's stored comment is written indented on the line or lines
                    // above it.
                    for (int j = 0; j <= styles[i].Elements.Count - 1; j++)
                    {
                        if (styles[i].Elements[j].Comment != string.Empty)
                        {
                            WriteComments(res, false, styles[i].Elements[j].Comment.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries) );                   
                        }
                        // Written as a tab, the lowercased property name, ": ", the raw value and
                        // ";".
                        res.AppendLine("\t" + styles[i].Elements[j].Name.ToLower() + ": " + styles[i].Elements[j].RawValue + ";");
                    }
                    // The closing brace is followed by a blank line to separate rules.
                    res.AppendLine("}\r\n");
                }
            }

            // With the configuration comment as the only entry, the loop never reaches index 1, so
            // the at-rules are written here after it.
            if (configElementIndex >= 0 && styles.Count == 1 && atRules != null)
            {
                WriteAtRules(atRules, res);
            }

            return res.ToString();
        }

        private static void WriteAtRules(List<BaseAtRule> newAtRules, System.Text.StringBuilder result)
        {
            for (int i = 0; i < newAtRules.Count; i++)
            {
                BaseAtRule rule = newAtRules[i];

                result.Append(rule.Name);
                result.Append(" ");
                result.Append(rule.RawData);
                if (string.IsNullOrEmpty(rule.BlockData))
                    result.AppendLine(";");
                else
                {
                    result.AppendLine("{");
                    result.AppendLine("\t" + rule.BlockData);
                    result.AppendLine("}");
                }
            }
        }

        private void WriteComments(StringBuilder sb, bool isRoot, string[] comments)
        {
            int chars = 0;
            if (comments.Length > 0)
            {
                string startOfLine;
                string endOfLine;
                string comment;

                // The raw XML case applies when the first line starts with "<?xml" and "<css>"
                // either begins the second line or appears on the first. The literal "<css>" is
                // checked here, not configXMLElementName. The Length check guards the access to
                // comments[1].
                bool rawCommentText = comments[0].TrimStart().StartsWith("<?xml") &&
                    (comments.Length > 1 && comments[1].Trim().StartsWith("<css>") || comments[0].Contains("<css>"));

                if (!isRoot)
                {
                    startOfLine = "\t/* ";
                    endOfLine = string.Empty;
                }
                else
                {
                    startOfLine = "/* ";
                    endOfLine = string.Empty;
                }

                // The first pass measures the widest trimmed line. That width drives the padding
                // in the second pass.
                for (int i = 0; i <= comments.Length - 1; i++)
                {
                    comment = comments[i].Trim();
                    if (comment.Length > chars) chars = comment.Length;
                }
                for (int i = 0; i <= comments.Length - 1; i++)
                {
                    if (!rawCommentText)
                    {
                        if (i >= 1)
                        {
                            if (!isRoot) startOfLine = "\t   ";
                            else startOfLine = "   ";
                        }
                    }
                    else if (i >= 1) startOfLine = string.Empty;
                    if (i == comments.Length - 1) endOfLine = " */";

                    if (!rawCommentText)
                    {
                        comment = comments[i].Trim();
                        sb.AppendLine(startOfLine + comment + new string(' ', chars - comment.Length) + endOfLine);
                    }
                    else
                    {
                        // Raw lines are only trimmed at the end, which keeps XML indentation, and
                        // they are not padded.
                        comment = comments[i].TrimEnd();
                        sb.AppendLine(startOfLine + comment + endOfLine);
                    }
                }
            }
        }

        /// <summary>
        /// Each token is first appended to the current buffer. A delimiter token ("{", ":", ";",
        /// "}" or the comment markers) then removes itself from the buffer before the buffer is
        /// flushed, so only the text between delimiters is stored.
        /// </summary>
        private void Parse(string innerText)
        {
            // Both lists are cleared before anything is parsed, so the previous content is lost
            // even if parsing later throws.
            StringTokenizer tokenizer = new StringTokenizer(innerText);
            styles.Clear();
            atRules.Clear();

            // Whitespace tokens are kept so that inner spacing survives in values such as "1px
            // solid red". Only the outer ends are trimmed on flush.
            tokenizer.IgnoreWhiteSpace = false;

            ClearStack();

            ParserPhase phase = ParserPhase.None;
            ParserPhase lastPhase = ParserPhase.None;

            Token token = tokenizer.Next();
            // Value of the previous token. It is used to detect the two-token sequences "/" "*"
            // and "*" "/".
            string parsedText = string.Empty;
            BaseStyle currentStyle = null;
            BaseElement currentElement = null; 
            BaseAtRule currentAtRule = null;
            string currentComment = string.Empty;

            // Brace depth inside an at-rule block, so nested rule braces do not end the block
            // early.
            int blockLevel = 0;
            // Quote state is only tracked while reading a declaration value. The opening quote
            // character is remembered so that the other kind of quote inside the string does not
            // close it.
            bool insideString = false;
            char stringOpeningChar = '\0';

            //********************
            // parse styl file
            //********************
            while (token != null && token.Kind != TokenKind.EOF)
            {
                AddItemToStack(token.Value);
                // An end of line inside an open string closes the string. The line-break token is
                // replaced by the opening quote character plus CRLF, so `content: "abc` followed
                // by a newline yields `"abc"` and a line break in the buffer.
                if (token.Kind == TokenKind.EOL && phase == ParserPhase.StyleElementData)
                {
                    if (insideString)
                    {
                        DeleteLastItemInStack();
                        stack.Add(String.Empty + stringOpeningChar);
                        stack.Add("\r\n");
                        insideString = false;
                    }
                }

                /*
                 * Symbol Word, Number, String
                 * EOF Operator WhiteSpace EOL
                 */
                if (token.Kind == TokenKind.Symbol && phase != ParserPhase.Comment)
                {
                    // scope describing phase
                    if ((token.Value == "\"" || token.Value == "'") && phase == ParserPhase.StyleElementData)
                    {
                        // In "it's", read inside a double-quoted value, the apostrophe leaves the
                        // string open because it does not match the opening character.
                        if (!insideString)
                        {
                            insideString = true;
                            stringOpeningChar = token.Value[0];
                        }
                        else if (token.Value[0] == stringOpeningChar) insideString = false;
                    }

                    // Both "/" and "*" are already in the buffer, so two items are removed. A new
                    // buffer is then pushed to collect the comment text, and the interrupted phase
                    // is saved.
                    if (token.Value == "*" && parsedText == "/")
                    {
                        DeleteLastItemInStack(2);
                        ClearStack();
                        lastPhase = phase;
                        phase = ParserPhase.Comment;
                    }

                    // At-rules are only recognised at root level. The "@" stays in the buffer and
                    // becomes part of the rule name.
                    if (token.Value == "@" && phase == ParserPhase.None)
                    {
                        if (phase == ParserPhase.None) phase = ParserPhase.StyleAtRule;
                    }

                    // A "{" at root opens a rule. Everything gathered since the last flush, minus
                    // the brace, is trimmed to form the selector, so "a:hover, a:focus" is stored
                    // whole here and split later.
                    if (token.Value == "{" && phase == ParserPhase.None)
                    {
                        if (phase != ParserPhase.None) stack.RemoveAt(stack.Count - 1);
                        
                        BaseStyle style = new BaseStyle();
                        style.ElementType = StyleType.Style;
                        
                        DeleteLastItemInStack();
                        style.Name = FlushStack().Trim();

                        styles.Add(style);
                        currentStyle = style;
                        phase = ParserPhase.StyleElementName;
                        currentElement = null;
                    }

                    // A "}" closes a rule everywhere except inside an at-rule block, whose braces
                    // are counted in the switch below.
                    if (token.Value == "}" && phase != ParserPhase.StyleAtRuleBlock)
                    {
                        // A last declaration without a trailing ";" is still stored here, together
                        // with any pending comment.
                        if (phase == ParserPhase.StyleElementData)
                        {
                            DeleteLastItemInStack();

                            if (currentElement != null)
                            {
                                currentElement.RawValue = FlushStack().Trim();
                                currentElement.Comment = currentComment;
                            }
                            currentComment = string.Empty;
                        }
                        else
                        {
                            if (phase != ParserPhase.StyleElementName) stack.RemoveAt(stack.Count - 1);
                        }
                        // ClearStack then starts a fresh buffer, so leftover whitespace from
                        // inside the rule does not leak into the next selector.
                        DeleteLastItemInStack();
                        ClearStack();
                        phase = ParserPhase.None;
                    }
                }

                // parse token in scope except comment
                switch (phase)
                {
                    case ParserPhase.Comment:

                        if (token.Kind == TokenKind.Symbol)
                        {
                            // insert into comment buffer
                            if (token.Value == "/" && parsedText == "*")
                            {
                                DeleteLastItemInStack(2);
                                string comment = FlushStack();
                                phase = lastPhase;

                                // A comment at root becomes its own Comment entry. In any other
                                // phase, at-rule phases included, it is appended with CRLF to
                                // currentComment. That text is attached to the next declaration
                                // ended by ";" or "}".
                                if (phase == ParserPhase.None)
                                {
                                    // in root
                                    BaseStyle style = new BaseStyle();
                                    style.ElementType = StyleType.Comment;
                                    style.RawData = comment;
                                    styles.Add(style);
                                }
                                else
                                {
                                    // in any style
                                    if (currentComment != string.Empty) currentComment = currentComment + "\r\n" + comment;
                                    else currentComment = comment;
                                }
                            }
                        }
                        break;
                    //***********************
                    case ParserPhase.StyleElementName:

                        // The text before ":" is the property name. A ":" met while reading the
                        // value does not start a new name.
                        if (token.Kind == TokenKind.Symbol)
                        {
                            if (token.Value == ":")
                            {
                                DeleteLastItemInStack();

                                currentElement = new BaseElement();
                                currentElement.Name = FlushStack().Trim();
                                // An empty name is never added to the rule, so the value that
                                // follows is parsed into the unattached element and dropped.
                                // RemoveAt acts on the buffer that FlushStack switched to. When
                                // that buffer is empty it throws, and the parse fails with
                                // MissingElementNameException carrying the colon's line and
                                // column.
                                if (currentElement.Name == string.Empty)
                                {
                                    try
                                    {
                                        stack.RemoveAt(stack.Count - 1);
                                    }
                                    catch
                                    {
                                        throw new MissingElementNameException(token.Line, token.Column);
                                    }
                                }
                                else currentStyle.Elements.Add(currentElement);
                                phase = ParserPhase.StyleElementData;
                            }
                        }
                        break;
                    //************************
                    case ParserPhase.StyleElementData:

                        // The ";" check does not look at insideString, so a ";" inside a quoted
                        // value still ends the declaration.
                        if (token.Kind == TokenKind.Symbol)
                        {
                            // A ':' inside a value (for example "url(http:...)") stays part of it.
                            if (token.Value == ";")
                            {
                                // The ";" is removed before flushing. The pending comment moves
                                // onto this declaration and is then cleared for the next one.
                                DeleteLastItemInStack();

                                if (currentElement != null)
                                {
                                    currentElement.RawValue = FlushStack().Trim();
                                    currentElement.Comment = currentComment;
                                }

                                phase = ParserPhase.StyleElementName;
                                currentComment = string.Empty;
                            }
                        }
                        break;
                    //********************
                    case ParserPhase.StyleAtRule:

                        // The rule name runs from "@" to the first whitespace, line break or "{".
                        // So "@import url(x);" gives the name "@import", and "@font-face{" goes
                        // straight to block mode.
                        if (token.Kind == TokenKind.WhiteSpace || token.Kind == TokenKind.EOL ||
                            (token.Kind == TokenKind.Symbol && token.Value == "{"))
                        {
                            DeleteLastItemInStack();
                            BaseAtRule rule = new BaseAtRule();
                            rule.Name = FlushStack().Trim();
                            atRules.Add(rule);
                            currentAtRule = rule;
                            // When the rule goes straight to its block, RawData is never assigned
                            // and stays null.
                            if (token.Kind == TokenKind.Symbol && token.Value == "{") phase = ParserPhase.StyleAtRuleBlock;
                            else phase = ParserPhase.StyleAtRuleData;
                        }

                        break;
                    //************************
                    case ParserPhase.StyleAtRuleData:

                        // The prelude runs up to ";" for a statement rule such as @import, or up
                        // to "{" for a block rule such as "@media screen {", whose prelude is
                        // "screen".
                        if (currentAtRule != null)
                        {
                            if (token.Kind == TokenKind.Symbol)
                            {
                                if (token.Value == ";" && !insideString)
                                {
                                    DeleteLastItemInStack();
                                    currentAtRule.RawData = FlushStack().Trim();
                                    currentAtRule = null;
                                    phase = ParserPhase.None;
                                }
                                else if (token.Value == "{" && !insideString)
                                {
                                    // The "{" is dropped and the depth counter is reset, so the
                                    // matching "}" at depth 0 ends the block.
                                    DeleteLastItemInStack();
                                    currentAtRule.RawData = FlushStack().Trim();
                                    phase = ParserPhase.StyleAtRuleBlock;
                                    blockLevel = 0;
                                }
                            }
                        }

                        break;
                    //*************************
                    case ParserPhase.StyleAtRuleBlock:

                        // The block body is kept as raw text and is not parsed into styles. For
                        // "@media screen { h1 { color: red; } }", the inner "{" raises the depth
                        // to 1, its "}" lowers it to 0, and the last "}" stores "h1 { color: red;
                        // }" as BlockData.
                        if (currentAtRule != null)
                        {
                            if (token.Kind == TokenKind.Symbol)
                            {
                                if (token.Value == "}")
                                {
                                    if (blockLevel == 0)
                                    {
                                        DeleteLastItemInStack();
                                        currentAtRule.BlockData = FlushStack().Trim();
                                        currentAtRule = null;
                                        phase = ParserPhase.None;
                                    }
                                    else
                                    {
                                        blockLevel--;
                                    }
                                }
                                else if (token.Value == "{")
                                {
                                    blockLevel++;
                                }
                            }
                        }

                        break;
                }

                // Updated only after the token has been processed, so the comment checks above see
                // the previous token's value.
                parsedText = token.Value;
                token = tokenizer.Next();
            }

            // The buffers are released. AddItemToStack and FlushStack only work again after the
            // next Parse calls ClearStack.
            stack = null;
            stacks = null;
            // Iterates backwards so that RemoveAt(i) does not shift entries still to be visited.
            // Rules appended at the end by SetElementData lie beyond i and are not revisited.
            for (int i = styles.Count - 1; i >= 0; i --)
            {
                /* 
                 * Convert multiple style definitions into multiple single style definitions,
                 * e.g. "h1,#otherH1,.yetAnotherH1 {" to "h1 {...} #otherH1 {...} .yetAnotherH1 {...}"
                 * */
                if (styles[i].Name.IndexOf(',') > -1)
                {
                    // For "h1, h2 { color: red }", the names are "h1" and " h2". Each is trimmed
                    // and gets its own rule holding the declaration.
                    string[] names = styles[i].Name.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j <= names.Length - 1; j++)
                    {
                        // A declaration already present in an existing rule with that selector is
                        // not overwritten, so the existing value wins. Declaration comments are
                        // not copied to the split rules.
                        for (int k = 0; k <= styles[i].Elements.Count - 1; k++)
                            if (!ElementExists(names[j].Trim(), styles[i].Elements[k].Name))
                                SetElementData(names[j].Trim(), styles[i].Elements[k].Name, styles[i].Elements[k].RawValue);
                    }

                    // The combined rule is dropped. The split rules created by SetElementData were
                    // appended at the end of the list, not at this position.
                    styles.RemoveAt(i);
                }
            }


            /*
             * Associate comments with a style below
             * */
            for (int j = 0; j <= styles.Count - 1; j++)
            {
                // A root comment takes the Name of the next Style entry after it. This runs after
                // the split, so a comment that stood above a comma rule takes the name of
                // whichever rule now follows it. A comment with no rule after it keeps an empty
                // name.
                if (styles[j].ElementType == StyleType.Comment)
                {
                    for (int k = j + 1; k <= styles.Count - 1; k++)
                    {
                        if (styles[k].ElementType == StyleType.Style)
                        {
                            styles[j].Name = styles[k].Name;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The comparison ignores case and, unlike GetStyle, also matches Comment entries, which
        /// carry the name of the rule below them.
        /// </summary>
        public bool StyleExists(string name)
        {
            bool res = false;
            foreach (BaseStyle style in styles)
            {
                if (style.Name.ToLower().CompareTo(name.ToLower()) == 0)
                {
                    res = true;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Matching is case-sensitive and only considers Style entries. The first match is
        /// returned, or null.
        /// </summary>
        public BaseStyle GetStyle(string name)
        {
            BaseStyle res = null;
            foreach (BaseStyle style in styles)
            {
                if (string.Compare(style.Name, name) == 0 && style.ElementType == StyleType.Style)
                {
                    res = style;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// The rule lookup is case-sensitive but the property name comparison ignores case. This
        /// method can return true for "Color" while GetElement with the same name returns null.
        /// </summary>
        public bool ElementExists(string styleName, string elementName)
        {
            bool res = false;
            BaseStyle style = GetStyle(styleName);
            if (style != null)
            {
                foreach (BaseElement element in style.Elements)
                {
                    if (element.Name.ToLower().CompareTo(elementName.ToLower()) == 0)
                    {
                        res = true;
                        break;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Returns the first declaration whose name matches exactly, including case. It returns
        /// null when either the rule or the declaration is missing.
        /// </summary>
        public BaseElement GetElement(string styleName, string elementName)
        {
            BaseElement res = null;
            BaseStyle style = GetStyle(styleName);
            if (style != null)
            {
                foreach (BaseElement element in style.Elements)
                {
                    if (string.Compare(element.Name, elementName) == 0)
                    {
                        res = element;
                        break;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Returns an existing Style entry with that exact name, or appends a new one with the
        /// default type Style at the end of the list.
        /// </summary>
        public BaseStyle CreateStyle(string styleName)
        {
            BaseStyle style = GetStyle(styleName);
            if (style == null)
            {
                style = new BaseStyle();
                style.Name = styleName;
                styles.Add(style);
            }

            return style;
        }

        /// <summary>
        /// Creates the rule as well if needed. When a declaration already exists, the first exact
        /// match is returned and its value is left as it is.
        /// </summary>
        public BaseElement CreateElement(string styleName, string elementName)
        {
            BaseElement element = GetElement(styleName, elementName);
            if (element == null)
            {
                BaseStyle style = CreateStyle(styleName);

                element = new BaseElement();
                element.Name = elementName;
                style.Elements.Add(element);
            }
            return element;
        }

        /// <summary>
        /// Only the first matching rule is removed. Comment entries named after it remain.
        /// </summary>
        public void DeleteStyle(string styleName)
        {
            BaseStyle style = GetStyle(styleName);
            if (style != null) styles.Remove(style);
        }

        /// <summary>
        /// Only the first exactly matching declaration is removed, even if the rule holds
        /// duplicates.
        /// </summary>
        public void DeleteElement(string styleName, string elementName)
        {
            BaseStyle style = GetStyle(styleName);
            if (style != null)
            {
                BaseElement element = GetElement(styleName, elementName);
                if (element != null) style.Elements.Remove(element);
            }
        }

        /*
         * Deprecated - use BaseStyle class functions instead
         * */
        public string GetElementData(string styleName, string elementName)
        {
            // Returns an empty string rather than null when the rule or the declaration is absent.
            string res = string.Empty;
            BaseElement element = GetElement(styleName, elementName);
            if (element != null) res = element.RawValue;

            return res;
        }

        /*
         * Deprecated - use BaseStyle class functions instead
         * */
        public void SetElementData(string styleName, string elementName, string value)
        {
            // Creates the rule and the declaration when absent, then overwrites the value of the
            // first exact match. Parse relies on this to build the split rules.
            BaseElement element = CreateElement(styleName, elementName);
            if (element != null) element.RawValue = value;
        }

        /// <summary>
        /// Returns an empty string for an empty buffer.
        /// </summary>
        private string GetLastItemFromStack()
        {
            if (stack.Count > 0) return stack[stack.Count - 1];

            return string.Empty;
        }

        /// <summary>
        /// Requires a buffer created by ClearStack, so it only works while Parse is running.
        /// </summary>
        private void AddItemToStack(string value)
        {
            stack.Add(value);
        }

        private void DeleteLastItemInStack()
        {
            if (stack.Count > 0) stack.RemoveAt(stack.Count - 1);
        }

        /// <summary>
        /// Removes up to the given number of tokens and stops without error when the buffer runs
        /// out.
        /// </summary>
        private void DeleteLastItemInStack(int itemsToDelete)
        {
            for (int i = 1; i <= itemsToDelete; i++)
                if (stack.Count > 0) stack.RemoveAt(stack.Count - 1);
        }

        /// <summary>
        /// Joins the current buffer's tokens into one string. The buffer is then removed and the
        /// one below it becomes current, or a fresh buffer is started when none remains.
        /// </summary>
        private string FlushStack()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i <= stack.Count - 1; i++)
                sb.Append(stack[i]);

            stacks.Remove(stack);
            if (stacks.Count == 0) ClearStack();
            else stack = stacks[stacks.Count - 1];

            return sb.ToString();
        }

        /// <summary>
        /// Pushes a new empty buffer on top without discarding the ones below. The stack list is
        /// created on first use.
        /// </summary>
        private void ClearStack()
        {
            if (stacks == null) stacks = new List<List<string>>();
            stack = new List<string>();
            stacks.Add(stack);
        }
    }

    /// <summary>
    /// One entry of the parsed sheet. It is either a rule, holding a selector in Name and its
    /// declarations in Elements, or a root comment, holding its text in RawData. Elements may
    /// contain several declarations with the same name.
    /// </summary>
    public class BaseStyle
    {
        private string name = String.Empty;
        private string rawData = string.Empty;
        private StyleType elementType = StyleType.Style;
        private List<BaseElement> elements = new List<BaseElement>();

        public string Name { get { return this.name; } set { this.name = value; } }
        public string RawData { get { return this.rawData; } set { this.rawData = value; } }
        public StyleType ElementType { get { return this.elementType; } set { this.elementType = value; } }

        public List<BaseElement> Elements { get { return this.elements; } }

        /// <summary>
        /// Returns the first declaration whose name matches exactly, including case, or null.
        /// </summary>
        public BaseElement GetElement(string elementName)
        {
            BaseElement result = null;
            foreach (BaseElement element in this.Elements)
            {
                if (String.Compare(element.Name, elementName) == 0)
                {
                    result = element;
                    break;
                }
            }
            return result;

        }

        /// <summary>
        /// Short form for display. A comment returns its text, and a rule lists at most its first
        /// two declarations separated by "; ". With three or more declarations, "..." is appended.
        /// </summary>
        public override String ToString()
        {
            if (ElementType == StyleType.Comment)
            {
                return RawData;
            }

            String elements = String.Empty;
            for (int i = 0; i < Math.Min(Elements.Count, 2); i++)
            {
                BaseElement element = Elements[i];
                if (elements != String.Empty) elements += "; ";
                elements += element.ToString();
            }

            if (Elements.Count > 2) elements += "...";

            return Name + " {" + elements + "}";
        }

        /// <summary>
        /// Returns all exact-name matches in list order, an empty list when there are none.
        /// </summary>
        public List<BaseElement> GetElements(string elementName)
        {
            List<BaseElement> result = new List<BaseElement>();
            foreach (BaseElement element in Elements)
            {
                if (String.Compare(element.Name, elementName) == 0)
                {
                    result.Add(element);
                }
            }

            return result;
        }

        /// <summary>
        /// With a non-empty fallBackValue, the rule ends with two declarations of that name: the
        /// first holds the fallback and the second the value, as in an opaque colour followed by a
        /// translucent one. Without a fallback, exactly one remains. Surplus duplicates are removed
        /// in both cases.
        /// </summary>
        public void SetElementValue(string elementName, string value, string fallBackValue)
        {
            List<BaseElement> matchingElements = GetElements(elementName);
            if (!string.IsNullOrEmpty(fallBackValue))
            {
                // No existing declaration: the fallback and the value are both appended, and both
                // are flagged IsAdded.
                if (matchingElements.Count == 0)
                {
                    BaseElement fallBack = new BaseElement();
                    fallBack.Name = elementName;
                    fallBack.RawValue = fallBackValue;
                    fallBack.IsAdded = true;
                    this.elements.Add(fallBack);

                    BaseElement element = new BaseElement();
                    element.Name = elementName;
                    element.RawValue = value;
                    element.IsAdded = true;
                    this.elements.Add(element);
                }
                else if (matchingElements.Count == 1)
                {
                    // One existing declaration: it becomes the fallback in place. The new value is
                    // appended at the end of Elements, not necessarily right after the fallback.
                    BaseElement fallBack = matchingElements[0];
                    fallBack.RawValue = fallBackValue;

                    BaseElement element = new BaseElement();
                    element.Name = elementName;
                    element.RawValue = value;
                    element.IsAdded = true;
                    this.elements.Add(element);
                }
                else if (matchingElements.Count > 1)
                {
                    // For three matches, the first takes the fallback, the second takes the value
                    // and the third is removed.
                    BaseElement fallBack = matchingElements[0];
                    fallBack.RawValue = fallBackValue;

                    BaseElement element = matchingElements[1];
                    element.RawValue = value;

                    // Removal runs from the end of the match list backwards, so the first two
                    // matches are never touched.
                    for (int j = matchingElements.Count - 1; j >= 2; j--)
                    {
                        this.elements.Remove(matchingElements[j]);
                    }
                }
            }
            else
            {
                // No fallback and no match: a single new declaration is appended and flagged
                // IsAdded.
                if (matchingElements.Count == 0)
                {
                    BaseElement element = new BaseElement();
                    element.Name = elementName;
                    element.RawValue = value;
                    element.IsAdded = true;
                    this.elements.Add(element);
                }
                else
                {
                    // The first match takes the value and every later duplicate is removed. Only
                    // newly created declarations are flagged IsAdded.
                    BaseElement element = matchingElements[0];
                    element.RawValue = value;

                    for (int j = matchingElements.Count - 1; j >= 1; j--)
                    {
                        this.elements.Remove(matchingElements[j]);
                    }
                }
            }
        }
    }

    public class BaseAtRule
    {
        private string name;
        private string rawData;
        private string blockData;

        /// <summary>
        /// Copies the three strings from another rule, which lets a subclass be built from a parsed
        /// rule.
        /// </summary>
        public BaseAtRule(BaseAtRule rule)
        {
            this.Name = rule.Name;
            this.RawData = rule.RawData;
            this.BlockData = rule.BlockData;
        }
        public BaseAtRule() : base() { }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string RawData
        {
            get { return this.rawData; }
            set { this.rawData = value; }
        }

        public string BlockData
        {
            get { return this.blockData; }
            set { this.blockData = value; }
        }
    }

    public class GoogleImportRule : BaseAtRule
    {
        public string Url { get; private set; }

        public List<string> Families { get; private set; }

        public string OtherQueryParts { get; private set; }

        //----
        public GoogleImportRule(BaseAtRule source)
        {
            // The name check is exact, so "@IMPORT" is rejected with ArgumentException.
            if (source.Name != "@import")
                throw new ArgumentException("Source @rule is not import");

            this.Name = source.Name;
            this.RawData = source.RawData;
            this.BlockData = source.BlockData;

            // The URL is extracted from RawData and then stripped of a stray trailing ")" or
            // quote.
            this.Url = repairUrl(parseUrl(this.RawData));

            string otherQueryParts;
            // Families always receives a list, empty when the URL has no "family=" part.
            this.Families = parseFamilies(this.Url, out otherQueryParts);
            this.OtherQueryParts = otherQueryParts;
        }

        //----
        private static string parseUrl(string data)
        {
            // Either a url(...) form or a bare string. A bare string is returned without its
            // surrounding matching quotes.
            string result = data.Trim();

            // Walks the tokens of "url(...)". The first token, presumably the word "url", is
            // skipped. "(" clears the collected text and ")" returns what was gathered. So
            // "url(x)" yields "x".
            if (result.StartsWith("url("))
            {
                StringTokenizer tokenizer = new StringTokenizer(result);
                Token token = tokenizer.Next();

                string inUrl = string.Empty;
                bool isFirst = true;

                while (token != null && token.Kind != TokenKind.EOF)
                {
                    if (token.Kind == TokenKind.Symbol)
                    {
                        if (token.Value == "(")
                        {
                            inUrl = string.Empty;
                        }
                        else
                        {
                            if (token.Value == ")")
                            {
                                return removeQuotes(inUrl.Trim());
                            }
                            else
                            {
                                if (token.Kind == TokenKind.QuotedString)
                                    return removeQuotes(token.Value);

                                inUrl += token.Value;
                            }
                        }
                    }
                    else
                    {
                        // Non-symbol tokens, such as words, numbers and whitespace, are collected,
                        // except the first token.
                        if (!isFirst)
                            inUrl += token.Value;
                    }

                    token = tokenizer.Next();
                    isFirst = false;
                }

                // Reached only when no ")" was found. The collected text is returned after quote
                // removal.
                return removeQuotes(inUrl);
            }
            else
            {
                result = removeQuotes(result);
                return result;
            }
        }

        /// <summary>
        /// Cuts one trailing ")" unless the string starts with "(", and then one trailing double
        /// quote. For example, `abc")` becomes `abc"` and then `abc`.
        /// </summary>
        private static string repairUrl(string url)
        {
            string result = url;
            if (result.EndsWith(")") && !result.StartsWith("("))
                result = result.Substring(0, result.Length - 1);
            
            if (result.EndsWith("\""))
                result = result.Substring(0, result.Length - 1);

            return result;
        }

        /// <summary>
        /// Strips only a matching pair of quotes at both ends, and only for strings longer than two
        /// characters. `"ab"` becomes `ab`, while `""` is returned unchanged.
        /// </summary>
        private static string removeQuotes(string value)
        {
            if (value != null)
            {
                if (value.Length > 2)
                {
                    char first = value[0];
                    char last = value[value.Length - 1];
                    if (first == last && (first == '\'' || first == '"'))
                        value = value.Substring(1, value.Length - 2);
                }
            }

            return value;
        }

        /// <summary>
        /// For "…/css?family=Open+Sans:400,700|Lato&amp;subset=latin", Families becomes ["Open
        /// Sans:400,700", "Lato"] and OtherQueryParts becomes "subset=latin".
        /// </summary>
        private static List<string> parseFamilies(string url, out string otherQueryParts)
        {
            otherQueryParts = string.Empty;

            if (string.IsNullOrEmpty(url))
                return new List<string>();

            List<string> result = new List<string>();

            string parsedUrl = url;
            int familyIndex = parsedUrl.IndexOf("family=");
            // A URL that begins with "family=" (index 0) yields no families. Only a later
            // occurrence is parsed.
            if (familyIndex > 0)
            {
                // Skips the seven characters of "family=".
                parsedUrl = parsedUrl.Substring(familyIndex + 7);

                string[] args = parsedUrl.Split('&');
                if (args.Length > 1)
                {
                    // Everything after the first "&" is rejoined unchanged, so the additional
                    // query parameters keep their original order.
                    otherQueryParts = string.Join("&", args, 1, args.Length - 1);
                }

                string[] names = args[0].Split('|');

                // "+" is turned into a space. Percent-encoded characters are not decoded.
                foreach (string name in names)
                    result.Add(name.Replace('+', ' '));
            }

            return result;
        }

        /// <summary>
        /// Splits "Open Sans:400,700" into the name "Open Sans" and the forms ["400", "700"].
        /// Without a ":", forms stay null. With several colons, only the text between the first and
        /// second colon is used as forms.
        /// </summary>
        private static string splitFamilyNameForms(string family, out string[] forms)
        {
            string result = family;
            forms = null;

            if (result.Contains(":"))
            {
                string[] parts = result.Split(':');
                result = parts[0];

                if (parts.Length > 1)
                {
                    forms = parts[1].Split(',');
                }
            }

            return result;
        }

        /// <summary>
        /// Compares family names only, exactly and with case, ignoring forms. Returns the index of
        /// the first match or -1.
        /// </summary>
        private int findFamily(string family)
        {
            if (this.Families != null)
            {
                string[] forms = null;
                string familyName = splitFamilyNameForms(family, out forms);

                for (int i = 0; i < this.Families.Count; i++)
                {
                    string currentFamily = this.Families[i];
                    string[] currentForms;
                    string currentFamilyName = splitFamilyNameForms(currentFamily, out currentForms);

                    if (currentFamilyName == familyName)
                        return i;

                }
            }

            return -1;
        }

        /// <summary>
        /// Keeps the name of family1 and all of its forms, then adds the forms from family2 that
        /// family1 lacks. "Lato:400" merged with "Lato:700,400" gives "Lato:400,700". If neither
        /// has forms, family1 is returned unchanged.
        /// </summary>
        private string mergeFamilyForms(string family1, string family2)
        {
            string[] forms1, forms2;
            string familyName1 = splitFamilyNameForms(family1, out forms1);
            string familyName2 = splitFamilyNameForms(family2, out forms2);

            if ((forms1 == null || forms1.Length == 0) && (forms2 == null || forms2.Length == 0))
                return family1;

            if (forms1 == null)
                forms1 = new string[0];

            if (forms2 == null)
                forms2 = new string[0];

            List<string> result = new List<string>(forms1);
            foreach (string form2 in forms2)
            {
                int foundIndex = Array.IndexOf(forms1, form2);
                if (foundIndex == -1)
                    result.Add(form2);
            }

            // Reached when only empty form lists were present. The bare name is returned without a
            // colon.
            if (result.Count == 0)
                return familyName1;

            return familyName1 + ":" + string.Join(",", result.ToArray());
        }

        /// <summary>
        /// Rebuilds the prelude as url("…") from the current Url. Any other form of the original
        /// RawData is replaced.
        /// </summary>
        private void updateRawData()
        {
            this.RawData = "url(\"" + this.Url + "\")";
        }

        /// <summary>
        /// Joins the families with "|", turning spaces back into "+", and appends the remaining
        /// query parts after "&amp;". Scheme and host are always set to the fixed Google Fonts
        /// address shown.
        /// </summary>
        private void updateUrl()
        {
            if (this.Families != null)
            {
                string forms = string.Empty;
                foreach (string family in this.Families)
                {

                    if (!String.IsNullOrEmpty(forms))
                        forms += "|";

                    forms += family.Replace(' ', '+');
                }

                if (!String.IsNullOrEmpty(this.OtherQueryParts))
                    forms += "&" + this.OtherQueryParts;

                this.Url = "http://fonts.googleapis.com/css?family=" + forms;
            }
        }
        //----
        public void Merge(GoogleImportRule source)
        {
            // The families of the source rule are merged one by one. A known name has its forms
            // merged, with the incoming family's forms listed first, and a new name is appended at
            // the end.
            foreach (string newFamily in source.Families)
            {
                int sameFamilyIndex = findFamily(newFamily);
                if (sameFamilyIndex >= 0)
                {
                    string currentFamily = this.Families[sameFamilyIndex];
                    this.Families[sameFamilyIndex] = mergeFamilyForms(newFamily, currentFamily);
                }
                else
                {
                    this.Families.Add(newFamily);
                }
            }

            // The URL must be rebuilt before RawData, because updateRawData reads Url. BlockData
            // is left untouched.
            this.updateUrl();
            this.updateRawData();
        }

    }
}
