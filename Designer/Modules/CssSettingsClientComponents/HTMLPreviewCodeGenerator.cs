    /*
     * Builds small, complete HTML documents as strings, each previewing one CSS setting. Every
     * method starts a StringBuilder with a fixed head and body, splices the caller's strings in
     * verbatim as CSS values, style declarations, attribute values or inner markup, and returns
     * the text. The methods are static and share no state, so they can be called in any order.
     * Most of them wrap the sample in a full-size table with one centered cell so it sits in the
     * middle of the preview area. The overloads with fewer parameters forward an empty string for
     * the part they omit.
     */
    using System;
    using System.Linq;
    using System.Text;

    namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
    {
        /// <summary>
        /// Slouží k vytvoření kódu pro HTML náhled.
        /// </summary>
        public class HTMLPreviewCodeGenerator
        {
            /// <summary>
            /// Passes an empty links string, so nothing is inserted between the title and the style
            /// element.
            /// </summary>
            public static string GenerateCode(string cssElements, string htmlPreviewValue)
            {

                return GenerateCode(cssElements, htmlPreviewValue, string.Empty);
            }
            /// <summary>
            /// Vytvoří kód pro náhled stylu
            /// </summary>
            /// <param name="cssElements">dodatečný css kód</param>
            /// <param name="htmlPreviewValue">náhledová věc</param>
            /// <returns>HTML kód</returns>
            public static string GenerateCode(string cssElements, string htmlPreviewValue, string links)
            {
                StringBuilder code = new StringBuilder();

                code.Append("<html><head><title>Preview</title>");

                // The links markup goes into the head before the style element. With equal
                // specificity the later rules win, so the .test rules below override matching
                // rules from anything linked here.
                code.Append(links);

                code.Append("<style type=\"text/css\">");

                code.Append("body { margin: 5px }");
                // cssElements must be a bare declaration list without braces. For example, "color:
                // red; font-size: 12px" becomes ".test {color: red; font-size: 12px}".
                code.Append(".test {" + cssElements + "}");

                code.Append("</style></head><body>");

                // A full-size table with a centered cell keeps the sample in the middle of the
                // preview, horizontally and vertically.
                code.Append("<table height=\"100%\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr valign=\"center\"><td align=\"center\">");

                // htmlPreviewValue becomes the inner markup of the div, so it takes the .test
                // rules built from cssElements.
                code.Append("<div class=\"test\">" + htmlPreviewValue + "</div>");

                code.Append("</td></tr></table></body></html>");

                return code.ToString();
            }

            /// <summary>
            /// mainBackground picks the property. "url('a.png')" gives "background-image:
            /// url('a.png');", "#fff" gives "background: #fff;", and null or empty adds nothing.
            /// The check is case-sensitive, so "URL(...)" takes the background branch.
            /// </summary>
            public static string GenerateCodeForColor(string backgroundColor, string colorDesc, string mainBackground, bool withFrame)
            {
                string backColor = string.Empty;
                if (!string.IsNullOrEmpty(mainBackground))
                {
                    if (mainBackground.StartsWith("url"))
                        backColor = "background-image: " + mainBackground + ";";
                    else
                        backColor = "background: " + mainBackground + ";";
                }
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title>");

                code.Append("<style type=\"text/css\">");

                code.Append("body {margin: 10px;} \n");

                code.Append("table {\n");
                // backColor goes into the rule for every table, so it colors both the outer
                // centering table and the inner swatch table.
                code.Append("\tfont-family: tahoma; font-size: 11px; font-weight:bold; color: #000; text-align:center;" + backColor);
                code.Append("}\n");
                // With withFrame set, each cell inside a row of class frame gets a dashed gray
                // border. Only the swatch row has that class.
                if (withFrame)
                {
                    code.Append(".frame td {\n");
                    code.Append("border: 1px dashed gray;");
                    code.Append("}\n");
                }

                code.Append("</style></head><body>");

                code.Append("<table height=\"100%\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr valign=\"center\"><td align=\"center\">");

                // colorDesc is the caption row shown above the swatch row.
                code.Append("<table class=\"innerTable\" height=\"40px\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr><td>" + colorDesc + "</td></tr>");
                // The swatch cell holds &nbsp; so the empty row keeps its height and the
                // background color stays visible.
                code.Append("  <tr class=\"frame\" style=\"background-color:" + backgroundColor + "\"><td>&nbsp;");

                code.Append("</td></tr></table></td></tr></table></body></html>");

                return code.ToString();
            }

            /// <summary>
            /// The width string becomes the width attribute of the inner table, for example "200px"
            /// or "50%". A 20px-high black bar under the caption shows that width.
            /// </summary>
            public static string GenerateCodeForWidth(string width, string widthDesc)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title>");

                code.Append("<style type=\"text/css\">");

                // The top margin is zero while the other sides are 10px, so the bar sits close to
                // the top edge.
                code.Append("body {margin-left: 10px;margin-right: 10px;margin-top: 0px;margin-bottom: 10px;}");
                code.Append("table {font-family: tahoma; font-size: 11px; font-weight:bold; color: #000; text-align:center;}");
                code.Append("</style></head><body>");

                code.Append("<table height=\"100%\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr valign=\"center\"><td align=\"center\">");

                code.Append("<table width=\"" + width + "\"" + " cellpadding=\"0\" cellspacing=\"0\" border=\"0\">"
                    + "<tr><td style=\"padding-bottom:3px;\">" + widthDesc + "</td></tr>"
                    + "<tr style=\"background: #000; height: 20px;\"><td>&nbsp;");

                code.Append("</td></tr></table></td></tr></table></body></html>");

                return code.ToString();
            }

            /// <summary>
            /// The height string becomes the height attribute of the inner table. A 20px-wide black
            /// cell to the right of the caption shows that height.
            /// </summary>
            public static string GenerateCodeForHeight(string height, string heightDesc)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title>");

                code.Append("<style type=\"text/css\">");

                code.Append("body {margin: 10px;}");
                code.Append("table {font-family: tahoma; font-size: 11px; font-weight:bold; color: #000; text-align:center; vertical-align:middle;}");
                code.Append("</style></head><body>");

                code.Append("<table height=\"100%\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr valign=\"center\"><td align=\"center\">");

                code.Append("<table height=\"" + height + "\"" + " cellpadding=\"0\" cellspacing=\"0\" border=\"0\">"
                    + "<tr><td style=\"padding-right:3px;\">" + heightDesc + "</td>"
                    + "<td style=\"background: #000; width:20px\"/>");

                code.Append("</tr></table></td></tr></table></body></html>");

                return code.ToString();
            }

            /// <summary>
            /// Draws a silver reference box and a half-transparent green box offset 10px from the
            /// top, so the preview shows a box moved by the top property.
            /// </summary>
            public static string GenerateCodeForTop(string top, string heightDesc)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title>\n");

                code.Append("<style type=\"text/css\">\n");

                code.Append("\tbody {margin: 10px;}\n");

                // The fixed outer box fills the viewport, and its 30% side padding keeps the boxes
                // away from the left and right edges.
                code.Append("\t.outerBox {position:fixed; width: 100%; height: 100%; padding-left: 30%; padding-right: 30%}\n");
                // z-index -2 keeps the silver reference box behind the moved box where they
                // overlap.
                code.Append("\t.originalBox {position: absolute; z-index: -2; width: 50px; height: 50px; background-color: silver; border: 1px solid silver}\n");
                // The rgba background comes after background-color: green. A browser that accepts
                // rgba uses the half-transparent green, so the silver box shows through; one that
                // doesn't keeps solid green.
                code.Append("\t.movedBox {z-index: 0; width: 50px; height: 50px; background-color: green; position: absolute; top: 10px; border: 1px dashed black; background-color: rgba(0,255,0,0.5)}\n");

                code.Append("\ttable {font-family: tahoma; font-size: 11px; font-weight:bold; color: #000; text-align:center; vertical-align:middle;}\n");
                code.Append("</style></head><body>\n");

                code.Append("<table height=\"100%\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr valign=\"center\"><td align=\"center\">\n");

                code.Append("<div class='outerBox'>\n");
                code.Append("  <div class='originalBox'>&nbsp;</div>\n");
                code.Append("  <div class='movedBox'>&nbsp;</div>\n");
                code.Append("" +
                    "</div>\n");

                code.Append("</tr></table></td></tr></table></body></html>");

                return code.ToString();
            }

            /// <summary>
            /// The top argument is appended as-is inside the .movedBox rule, so it must hold
            /// complete declarations. For example, "left: 20px" gives ".movedBox {...
            /// background-color: gray; left: 20px}".
            /// </summary>
            public static string GenerateCodeForLeft(string top, string heightDesc)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title>");

                code.Append("<style type=\"text/css\">");

                code.Append("body {margin: 10px;}");

                code.Append(".outerBox {position:fixed; width: 100%; height: 100%; padding-left: 30%; padding-right: 30%}");
                // The transparent box with a dashed border marks the starting spot that the gray
                // box is compared against.
                code.Append(".originalBox {z-index: 2; width: 50px; height: 50px; background-color: transparent; border: 1px dashed black}");
                code.Append(".movedBox {width: 50px; height: 50px; background-color: gray; " + top + "}");

                code.Append("table {font-family: tahoma; font-size: 11px; font-weight:bold; color: #000; text-align:center; vertical-align:middle;}");
                code.Append("</style></head><body>");

                code.Append("<table height=\"100%\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr valign=\"center\"><td align=\"center\">");

                code.Append("<div class='outerBox'>");
                code.Append("  <div class='originalBox'>&nbsp;</div>");
                code.Append("  <div class='movedBox'>&nbsp;</div>");
                code.Append("" +
                    "</div>");

                code.Append("</tr></table></td></tr></table></body></html>");

                return code.ToString();
            }

            /// <summary>
            /// Renders only desc as text in a single table cell. Position.ShowPreview passes
            /// "label: value" here.
            /// </summary>
            public static string GenerateCodeForPosition(string position, string desc)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">");
                code.Append("body {margin: 10px;}</style></head><body><table height=\"100%\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr valign=\"center\">");
                code.Append("<td>" + desc);
                code.Append("</td></tr></table></body></html>");
                return code.ToString();
            }

            /// <summary>
            /// Forwards an empty borderWidth, so nothing follows the tested border declaration.
            /// </summary>
            public static string GenerateCodeForBorder(string borderName, string border)
            {
                return GenerateCodeForBorder(borderName, border, string.Empty);
            }

            public static string GenerateCodeForBorder(string borderName, string border, string borderWidth)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">");
                code.Append("body {margin: 10px;}</style></head><body><table height=\"100%\" width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr valign=\"center\">");
                code.Append("<td align=\"center\"><table height=\"60px\" width=\"50%\" cellpadding=\"0\" cellspacing=\"0\" ><tr>");
                // The dashed #eee border is declared first, so borderName:border overrides the
                // sides it names. For example, ("border-left", "2px solid red", "") gives "border:
                // 1px dashed #eee; border-left:2px solid red;". borderWidth follows the semicolon
                // as raw text, so it must be a full declaration or empty.
                code.Append("<td style=\"border: 1px dashed #eee; " + borderName + ":" + border + ";" + borderWidth + "\">&nbsp;</td></tr></table></td></tr></table></body></html>");
                return code.ToString();
            }

            /// <summary>
            /// The outer 80% by 80% div with a gray border is the reference frame. The inner gray
            /// div gets marginName:margin, so "margin-left" with "20px" shifts it right inside the
            /// frame.
            /// </summary>
            public static string GenerateCodeForMargin(string marginName, string margin)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 5px;}</style></head><body>");
                code.Append("<div style=\"border: 1px solid #aaa; background: white; height:80%; width:80%\">");
                code.Append("<div style=\"" + marginName + @":" + margin + @";border: 1px solid #000; background: #ccc; width:100%; height:100%"">");
                code.Append("</div></div></body></html>");
                return code.ToString();
            }

            /// <summary>
            /// The padding goes on the outer white div, so it shows as a white gap between that
            /// div's border and the inner gray box.
            /// </summary>
            public static string GenerateCodeForPadding(string paddingName, string padding)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 10px;}</style></head><body>");
                code.Append("<div style=\"" + paddingName + @":" + padding + @";border: 1px solid #aaa; background: white; height:100%; width:100%"">");
                code.Append("<div style=\"border: 1px solid #000; background: #ccc; width:100%; height:100%\">");
                code.Append("</div></div></body></html>");
                return code.ToString();
            }

            /// <summary>
            /// imageName becomes the img src, and the image is centered in a full-size borderless
            /// table.
            /// </summary>
            public static string GenerateCodeForVerticalAlign(string imageName)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 10px;}</style></head><body>"
                    + "<table style=\"border: none; width:100%; height: 100%;vertical-align:center;text-align: center;\"><tr><td>");
                code.Append("<img src=\"" + imageName + "\"/></tr></td></table></body></html>");
                return code.ToString();
            }

            /// <summary>
            /// The image is floated by strfloat, for example "left" or "right", inside a paragraph,
            /// so text flows around it.
            /// </summary>
            public static string GenerateCodeForFloat(string imageName, string strfloat, string text)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 10px;}</style></head><body>");
                code.Append("<p><img src=\"" + imageName + "\" style=\"float: " + strfloat + "\">" + text + "</p></body></html>");
                return code.ToString();
            }

            /// <summary>
            /// decoration is a text-decoration value such as "underline" or "line-through", applied
            /// to a span around text.
            /// </summary>
            public static string GenerateCodeForTextDecoration(string decoration, string text)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 10px;}</style></head><body>");
                code.Append("<span style=\"text-decoration:" + decoration + "\">" + text + "</span></p></body></html>");
                return code.ToString();
            }

            public static string GenerateCodeForList(string styletype)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 10px;}</style></head><body>");
                code.Append("<ol style=\"list-style-type:" + styletype + "\"><li>Položka 1</li><li>Položka 2</li></ol></p></body></html>");
                return code.ToString();
            }

            /// <summary>
            /// weight is placed after "font-weight:", so either a keyword such as "bold" or a
            /// number such as "700" works.
            /// </summary>
            public static string GenerateCodeForFontWeight(string weight, string text)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 10px;}</style></head><body>");
                code.Append("<span style=\"font-weight:" + weight + "\">" + text + "</span></p></body></html>");
                return code.ToString();
            }

            /// <summary>
            /// style is placed after "font-style:", for example "italic".
            /// </summary>
            public static string GenerateCodeForFontStyle(string style, string text)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 10px;}</style></head><body>");
                code.Append("<span style=\"font-style:" + style + "\">" + text + "</span></p></body></html>");
                return code.ToString();
            }

            /// <summary>
            /// Unlike the other background methods, the rules go in a style block for every div.
            /// imageName is wrapped in single quotes inside url(). The one div fills the body with
            /// a light border so the image area is visible.
            /// </summary>
            public static string GenerateCodeForBackgroundImage(string imageName, string backgroundPosition, string repeat, string attachment)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title>\n");
                code.Append("<style type=\"text/css\">\n");
                code.Append("body {margin: 10px;}\n");
                code.Append("div {\n");
                code.Append("     width:100%; \n");
                code.Append("     height:100%; \n");
                code.Append("     border: 1px solid #ddd; \n");
                code.Append("     background-image: url('" + imageName + "'); \n");
                code.Append("     background-position: " + backgroundPosition + "; \n");
                code.Append("     background-repeat: " + repeat + "; \n");
                code.Append("     }\n");
                code.Append("</style>\n");
                code.Append("</head>\n<body>\n");
                code.Append("<div>&nbsp;</div>");
                code.Append("</body></html>");
                return code.ToString();
            }

            /// <summary>
            /// background-repeat is fixed to no-repeat, so exactly one copy of the image appears
            /// where backgroundPosition places it. Here imageName goes into url() without quotes.
            /// </summary>
            public static string GenerateCodeForBackgroundPosition(string imageName, string backgroundPosition)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 10px;}</style></head><body>");
                code.Append("<div style=\"width:100%; height:100%; background-position: " + backgroundPosition + "; border: 1px solid #ddd; background-repeat: no-repeat; background-image: url(" + imageName + ")\"/>");
                code.Append("</body></html>");
                return code.ToString();
            }

            /// <summary>
            /// The position is fixed at top left, so only backgroundRepeat changes how the image
            /// tiles from that corner.
            /// </summary>
            public static string GenerateCodeForBackgroundRepeat(string imageName, string backgroundRepeat)
            {
                StringBuilder code = new StringBuilder();
                code.Append("<html><head><title>Preview</title><style type=\"text/css\">body {margin: 10px;}</style></head><body>");
                code.Append("<div style=\"width:100%; height:100%; background-position: top left; border: 1px solid #ddd; background-repeat: " + backgroundRepeat + "; background-image: url(" + imageName + ")\"/>");
                code.Append("</body></html>");
                return code.ToString();
            }
        }
    }
