using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quaretix.InShop.Designer.DesignerUtilities;
using System.Xml;
using Quaretix.InShop.Designer.GUI.Components;
using System.Drawing.Design;
using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;
using Padding = System.Windows.Forms.Padding;
using System.IO.Compression;

using Quaretix.InShop.Designer.Modules.WizardModule;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    /// <summary>
    /// Třída obsluhující nastavení layoutových skinů.
    /// </summary>
    public partial class ModuleControl : UserControl
    {

        /// <summary>
        /// Writes the current value of every changed element into the matching "defaultvalue"
        /// attribute of the parser's config XML. Elements still at their default value are skipped.
        /// An element whose node has no "defaultvalue" attribute is left unchanged. Any exception
        /// is swallowed, so a config that fails to parse leaves the parser untouched.
        /// </summary>
        private void setCssChangesAsDefaultValues(EnhCSSParser parser)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            int count = 0;

            try
            {
                // Whitespace is kept so that writing OuterXml back changes only the edited
                // attributes and not the formatting of the rest of the config.
                doc.PreserveWhitespace = true;
                doc.LoadXml(parser.ConfigXMLInnerText.Trim());
                foreach (BaseStyle style in this.CurrentCssParser.Styles)
                {
                    foreach (BaseElement element in style.Elements)
                    {
                        if (element.ElementState != ElementStateEnum.inherited)
                        {
                            // The union covers element nodes nested one to five levels deep under
                            // /css/levels. An element at a sixth level or deeper is not found, and
                            // its default value stays as it was. Style and element names are put
                            // straight inside single quotes, so a name containing an apostrophe
                            // makes the XPath invalid, and the outer catch then drops the whole
                            // operation.
                            string xpath = "/css/levels/level/elements/element[@stylename='" + style.Name + "' and @elementname='" + element.Name + "']" +
                                    " | /css/levels/level/levels/level/elements/element[@stylename='" + style.Name + "' and @elementname='" + element.Name + "']" +
                                    " | /css/levels/level/levels/level/levels/level/elements/element[@stylename='" + style.Name + "' and @elementname='" + element.Name + "']" +
                                    " | /css/levels/level/levels/level/levels/level/levels/level/elements/element[@stylename='" + style.Name + "' and @elementname='" + element.Name + "']" +
                                    " | /css/levels/level/levels/level/levels/level/levels/level/levels/level/elements/element[@stylename='" + style.Name + "' and @elementname='" + element.Name + "']";
                            XmlNode node = doc.SelectSingleNode(xpath);
                            if (node != null)
                            {
                                CssXmlElement cssXmlElement = new CssXmlElement(node);
                                // The attribute is rewritten only when the value really differs
                                // from the stored default, so the count reflects actual edits.
                                if (element.RawValue != cssXmlElement.DefaultValue)
                                {
                                    if (node.Attributes["defaultvalue"] != null)
                                    {
                                        XmlAttribute defaultvalue = node.Attributes["defaultvalue"];
                                        defaultvalue.InnerText = element.RawValue;
                                        count += 1;
                                    }
                                }
                            }
                        }
                    }
                }

                // The config text is replaced only when at least one attribute changed, so an
                // unchanged config is never reserialised.
                if (count > 0)
                {
                    parser.ConfigXMLInnerText = doc.OuterXml;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Z parsru zadaného css parametru vrací seznam elementů s jejich značkou, idetifikátorem resp. jménem třídy a nastavené hodnoty pro daný element.
        /// </summary>
        /// <returns></returns>
        public List<CssXmlElement> getAllCssXmlElements()
        {
            XmlDocument doc = new XmlDocument();

            // A config that fails to parse leaves the document empty, so the method then returns
            // an empty list instead of throwing.
            try
            {
                doc.LoadXml(this.CurrentCssParser.ConfigXMLInnerText.Trim());
            }
            catch
            {
            }

            List<CssXmlElement> values = new List<CssXmlElement>();
            GetElementsFromLevel(doc.SelectNodes("css/levels/level"), null, values);

            return values;
        }

        private static bool existsElement(List<CssXmlElement> list, string styleName, string elementName)
        {
            foreach (CssXmlElement element in list)
            {
                // Level entries are ignored; only a non-level entry with both the same style name
                // and the same element name counts as a match.
                if (!element.IsLevel && element.StyleName == styleName && element.ElementName == elementName)
                    return true;
            }
            return false;
        }

        private void tsAdminUpdateOtherLayouts_Click(object sender, EventArgs e)
        {
            this.updateCssInOtherLayouts(this.CurrentCssParser);
        }


        private void tsAdminRemoveChangesOfUndefined_Click(object sender, EventArgs e)
        {
            this.removeCssChangesOfUndefinedElements();
        }

        private void tsAdminSetChangesAsDefault_Click(object sender, EventArgs e)
        {
            this.setCssChangesAsDefaultValues(this.CurrentCssParser);
        }

        /// <summary>
        /// Při změně velikosti formu je formu přenastavena jeho velikost na kompaktní nebo kompletní
        /// (včetně spodních nastavení CSS). Pokud tyto dolní rámečky zmizí, lze vkládat nadpisy
        /// do nově uvolněného místa.
        /// </summary>
        private class ControlLayoutSetting
        {
            public Padding pnlRightMainPadding;
            public Padding pnlLayoutMainPadding;
            public Padding tabPage1Padding;
            public Padding panelSchemaMainPadding;
            public Padding tpColorsPadding;

            public int pnlLayoutMainHeight;
            public int pnlElementSettingsNameHeight;

        }

        /// <summary>
        /// Switches between the compact layout (small fixed paddings and heights, title tab hidden)
        /// and the full layout. The full layout's values are captured once, on the first switch to
        /// compact, and later restores read them back. Switching to full before compact has ever
        /// been set fails, because fullLayoutSetting is still null.
        /// </summary>
        private void SetCondensedLayout(bool value)
        {
            // Layout is suspended on all affected panels, so the many padding and height changes
            // cause a single relayout. The finally block resumes every panel even if a change
            // throws.
            pnlRightMain.SuspendLayout();
            pnlLayoutMain.SuspendLayout();
            tabPage1.SuspendLayout();
            panelSchemaMain.SuspendLayout();
            tpColors.SuspendLayout();
            pnlElementSettingsName.SuspendLayout();

            try
            {
                if (value)
                {
                    if (fullLayoutSetting == null)
                    {
                        //uložení výchozího nastavení layoutu
                        fullLayoutSetting = new ControlLayoutSetting();
                        fullLayoutSetting.pnlRightMainPadding = pnlRightMain.Padding;
                        fullLayoutSetting.pnlLayoutMainPadding = pnlLayoutMain.Padding;
                        fullLayoutSetting.tabPage1Padding = tabPage1.Padding;
                        fullLayoutSetting.panelSchemaMainPadding = panelSchemaMain.Padding;
                        fullLayoutSetting.tpColorsPadding = tpColors.Padding;
                        fullLayoutSetting.pnlLayoutMainHeight = pnlLayoutMain.Height;
                        fullLayoutSetting.pnlElementSettingsNameHeight = pnlElementSettingsName.Height;
                    }

                    pnlRightMain.Padding = new Padding(3);
                    pnlLayoutMain.Padding = new Padding(3);
                    pnlLayoutMain.Height = 140;
                    tabPage1.Padding = new Padding(0);
                    panelSchemaMain.Padding = new Padding(0);
                    tpColors.Padding = new Padding(0);
                    pnlElementSettingsName.Height = 20;

                    this.tpCssSettingsTitle.Visible = false;
                }
                else
                {
                    pnlRightMain.Padding = fullLayoutSetting.pnlRightMainPadding;
                    pnlLayoutMain.Padding = fullLayoutSetting.pnlLayoutMainPadding;
                    pnlLayoutMain.Height = fullLayoutSetting.pnlLayoutMainHeight;
                    tabPage1.Padding = fullLayoutSetting.tabPage1Padding;
                    panelSchemaMain.Padding = fullLayoutSetting.panelSchemaMainPadding;
                    tpColors.Padding = fullLayoutSetting.tpColorsPadding;
                    pnlElementSettingsName.Height = fullLayoutSetting.pnlElementSettingsNameHeight;

                    this.tpCssSettingsTitle.Visible = true;
                }

                isCondensedLayout = value;
            }
            finally
            {
                pnlRightMain.ResumeLayout();
                pnlLayoutMain.ResumeLayout();
                tabPage1.ResumeLayout();
                panelSchemaMain.ResumeLayout();
                tpColors.ResumeLayout();
                pnlElementSettingsName.ResumeLayout();
            }

        }

        private void avGradientPanel2_Resize(object sender, EventArgs e)
        {
            int height = this.avGradientPanel2.Height;

            // The thresholds differ (below 600 goes compact, above 650 goes full). This 50-pixel
            // gap keeps a height near the boundary from flipping the layout on every resize.
            // Between 600 and 650 the current layout is kept.
            if (!isCondensedLayout && height < 600) SetCondensedLayout(true);
            else
            if (isCondensedLayout && height > 650) SetCondensedLayout(false);

        }


        private void cssSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            int width = this.cssSplitContainer.Panel1.Width;
            int width2 = this.panelCssLevels.Width;
            // The Panel1 width is remembered as the splitter position; width2 is read but not
            // used.
            oldCssSplitterLeft = width;
        }

        public class ELayoutNotSelected : Exception
        { }


        private void infoPanel1_VisibleChanged(object sender, EventArgs e)
        {
            this.SaveUserSettings();
        }


        private void menuRemoveImportDirektives_Click(object sender, EventArgs e)
        {
            this.CurrentCssParser.RemoveGoogleImportRules(false);
        }

        private void menuRemoveOwnFonts_Click(object sender, EventArgs e)
        {
            this.OwnFontFamilies.Clear();
            this.OwnFontFamilies.HasChanges = true;
        }

        internal enum CssFilterEnum
        {
            all = 0,
            basic = 1,
            changed = 2
        }

    }
}
