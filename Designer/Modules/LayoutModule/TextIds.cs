/*
 * Integer ids for the designer's text table, grouped by the agenda or editor that shows them. The
 * blocks 4001–4017, 4020–4031 and 4040–4051 do not overlap, so keep a new id off the numbers
 * already taken.
 */
namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    /// <summary>
    /// Ids of the layout agenda's texts in the designer's text table.
    /// </summary>
    public static class LanguageHelper
    {
        /// <summary>
        /// The block runs from StylesTreeItem at 4001 to Inherit at 4017.
        /// </summary>
        public enum LocalizationStringsEnum
        {
            StylesTreeItem = 4001,
            FontStyle = 4002,
            // normal, italic, oblique, inherit: four ids in a row
            NormalFontStyle = 4003,
            InheritFontStyle = 4006,
            ExampleText = 4007,
            VerticalAlignment = 4008,
            BaseLine = 4009,
            SubIndex = 4010,
            SuperIndex = 4011,
            TopIndex = 4012,
            TextTopIndex = 4013,
            MiddleIndex = 4014,
            BottomIndex = 4015,
            TextBottomIndex = 4016,
            Inherit = 4017
        }
    }

    /// <summary>
    /// Ids per designer module, each nested class a consecutive block: skin cloning 4040–4044,
    /// schema cloning 4045–4049.
    /// </summary>
    public static class ResourcesText
    {
        public static class SkinSettingsModule
        {
            public const int StrCloningSkinQueryTitle = 4040;
            public const int StrCloningSkinQuery = 4041;
            public const int StrCloningSkinQueryInfoText = 4042;
            public const int StrCloningSkinQueryCaption = 4043;
            public const int StrCloningSkinQueryCaptionInvalidName = 4044;
        }

        public static class SchemataModule
        {
            public const int StrCloningSchemaQueryTitle = 4045;
            public const int StrCloningSchemaQuery = 4046;
            public const int StrQueryNewSchemaStrIDTitle = 4047;
            public const int StrClonedSchemaStrIDInfoText = 4048;
            public const int StrClonedSchemaStrIDCaption = 4049;
        }
    }

    public static class StringId
    {
        /// <summary>
        /// These follow the schema block directly, continuing at 4050.
        /// </summary>
        public const int NoImageAssigned = 4050;
        public const int Pixels = 4051;
    }
}

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// Ids of the CSS editors' texts in the designer's text table.
    /// </summary>
    public enum StringResources
    {
        /// <summary>
        /// Twelve consecutive ids, 4020 to 4031: the first five, then three HorizontalValue and
        /// four VerticalValue ids.
        /// </summary>
        cCssBackgroundPosition_Position = 4020,
        cCssBackgroundPosition_Keywords = 4021,
        cCssBackgroundPosition_Values = 4022,
        cCssBackgroundPosition_Horizontal = 4023,
        cCssBackgroundPosition_Vertical = 4024,
        cCssBackgroundPosition_HorizontalValue1 = 4025,
        cCssBackgroundPosition_HorizontalValue2 = 4026,
        cCssBackgroundPosition_HorizontalValue3 = 4027,
        cCssBackgroundPosition_VerticalValue1 = 4028,
        cCssBackgroundPosition_VerticalValue2 = 4029,
        cCssBackgroundPosition_VerticalValue3 = 4030,
        cCssBackgroundPosition_VerticalValue4 = 4031
    }
}
