/*
 * Enumerations used by the CSS parsing code. StyleType tells comment entries from rule entries in
 * a parsed style list.
 */
namespace Quaretix.InShop.Designer.DesignerUtilities {
    public enum ElementStateEnum {
        inherited,
        modified,
        unsaved
    }

    public enum TokenKind {
        Unknown,
        Word,
        Number,
        QuotedString,
        WhiteSpace,
        Symbol,
        EOL,
        EOF
    }

    public enum StyleType {
        Comment,
        Style
    }

}
