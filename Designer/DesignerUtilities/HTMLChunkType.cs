/*
 * Lists the kinds of HTML fragment: text, opening tags, closing tags and comments.
 */
namespace Quaretix.InShop.Designer.DesignerUtilities {
    public enum HTMLChunkType {
        Text,
        OpenTag,
        CloseTag,
        Comment
    }
}
