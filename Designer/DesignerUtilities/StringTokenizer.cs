namespace Quaretix.InShop.Designer.DesignerUtilities
{
    /// <summary>
    /// One piece of scanned text with the place where it starts (line and column from 1).
    /// </summary>
    public class Token
    {
        public Token(TokenKind kind, string value, int line, int column)
        {
            Kind = kind;
            Value = value;
            Line = line;
            Column = column;
        }

        public TokenKind Kind { get; private set; }

        public string Value { get; private set; }

        public int Line { get; private set; }

        public int Column { get; private set; }
    }

    /// <summary>
    /// Splits stylesheet text into tokens: a Word is a run of letters, digits, '_' and '-' that
    /// starts with no digit; a Number a run of digits and '.'; WhiteSpace a run of spaces and tabs;
    /// EOL one line break ("\r\n", "\n" or "\r"); every other character, quotes and ':' among them,
    /// a Symbol of its own. The parser tracks strings itself, so no QuotedString is produced. The
    /// last token is EOF.
    /// </summary>
    public class StringTokenizer
    {
        private readonly string text;
        private int position;
        private int line = 1;
        private int column = 1;

        public StringTokenizer(string text)
        {
            this.text = text ?? string.Empty;
            IgnoreWhiteSpace = true;
        }

        /// <summary>
        /// When true, WhiteSpace tokens are skipped.
        /// </summary>
        public bool IgnoreWhiteSpace { get; set; }

        public Token Next()
        {
            Token token = Read();
            while (IgnoreWhiteSpace && token.Kind == TokenKind.WhiteSpace) token = Read();
            return token;
        }

        private Token Read()
        {
            int startLine = line, startColumn = column, start = position;
            if (position >= text.Length) return new Token(TokenKind.EOF, string.Empty, line, column);

            char c = text[position];
            TokenKind kind;
            if (c == '\r' || c == '\n')
            {
                position += (c == '\r' && position + 1 < text.Length && text[position + 1] == '\n') ? 2 : 1;
                line++;
                column = 1;
                return new Token(TokenKind.EOL, text.Substring(start, position - start), startLine, startColumn);
            }
            if (c == ' ' || c == '\t')
            {
                kind = TokenKind.WhiteSpace;
                while (position < text.Length && (text[position] == ' ' || text[position] == '\t')) position++;
            }
            else if (char.IsDigit(c))
            {
                kind = TokenKind.Number;
                while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.')) position++;
            }
            else if (char.IsLetter(c) || c == '_' || c == '-')
            {
                kind = TokenKind.Word;
                while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_' || text[position] == '-')) position++;
            }
            else
            {
                kind = TokenKind.Symbol;
                position++;
            }
            column += position - start;
            return new Token(kind, text.Substring(start, position - start), startLine, startColumn);
        }
    }
}
