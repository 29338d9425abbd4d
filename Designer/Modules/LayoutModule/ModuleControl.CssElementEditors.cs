/*
 * Builds the CSS settings tree in tvLevels from an XML description of nested levels and elements,
 * and drives the editor panel that appears when a node is selected. ProcessLevel recursively turns
 * each level and its elements into TreeNodes tagged with CssXmlElement objects, applies the
 * selected filter, and colours nodes by their saved state in CachedCssParser. GetElementsFromLevel
 * walks the same XML into a flat list without building nodes. Selecting a node finds or creates a
 * cached editor component for the element name, resolved by reflection over CssElementIdentifier
 * attributes, and loads it with values from CurrentCssParser. SaveCssValue writes the active
 * editor's values back, including group members and style-name chains, or clones the schema first
 * when the current one cannot be edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;


using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.DesignerUtilities;
using Quaretix.InShop.Designer.GUI;
using Quaretix.InShop.Designer.GUI.Components;
using Quaretix.InShop.LayoutModule;
using Quaretix.InShop.Modules.CacheManager;
using TreeNode = System.Windows.Forms.TreeNode;
using Timer = System.Windows.Forms.Timer;

using System.Reflection;
using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;


namespace Quaretix.InShop.Designer.Modules.LayoutModule
{ 
    public partial class ModuleControl
    {
        /// <summary>
        /// Recursively converts each level in levels into a tree node under parentNode, or at the
        /// root of tvLevels when parentNode is null, with its elements/element children as leaf
        /// nodes, then recurses into levels/level. hasChanges comes back true when, in an editable
        /// schema, a shown element in these levels or below has a state other than inherited. When
        /// sortNodes is set, parentNode's children are reordered by text after all levels are
        /// added.
        /// </summary>
        private void ProcessLevel(XmlNodeList levels, TreeNode parentNode, bool sortNodes, out bool hasChanges)
        {
            // Created lazily and shared by every element node built in this call, so one Font is
            // made per call rather than one per element.
            Font normalFont = null;
            hasChanges = false;
            CssFilterEnum filter = getSelectedCssFilter();
            CssXmlElement parentCSSElement = null;
            // Only a CssXmlElement tag supplies a parent path; at the top level this stays null
            // and LevelPath is not assigned.
            if (parentNode != null && parentNode.Tag != null && parentNode.Tag is CssXmlElement)
                parentCSSElement = parentNode.Tag as CssXmlElement;
            foreach (XmlNode levelNode in levels)
            {                
                CssXmlElement levelCssXmlElement = new CssXmlElement();
                levelCssXmlElement.IsLevel = true;
                if (parentCSSElement != null)
                    levelCssXmlElement.LevelPath = parentCSSElement.LevelPath + "/" + parentCSSElement.Name;
                if (levelNode.Attributes["name"] != null)
                    levelCssXmlElement.Name = levelNode.Attributes["name"].Value.ToString();
                if (levelNode.Attributes["description"] != null)
                    levelCssXmlElement.Description = levelNode.Attributes["description"].Value.ToString();

                TreeNode levelTreeNode = new TreeNode(levelCssXmlElement.Name);
                levelTreeNode.Tag = levelCssXmlElement;
                // Image index 3 marks levels and index 4 marks elements in the tree's image list.
                levelTreeNode.SelectedImageIndex = levelTreeNode.ImageIndex = 3;

                if (parentNode != null)
                {
                    // Only nested levels get an explicit regular font; top-level level nodes keep
                    // the tree's own font.
                    levelTreeNode.NodeFont = new Font(tvLevels.Font,FontStyle.Regular);
                }
                
                XmlNodeList cssElements = levelNode.SelectNodes("elements/element");

                bool levelContainsShownElement = false;
                
                foreach (XmlNode cssElementNode in cssElements)
                {
                    bool displayCssElement = false;

                    CssXmlElement cssXmlElement = new CssXmlElement();
                    cssXmlElement.IsLevel = false;
                    // The name, stylename and elementname attributes are required on every
                    // element: reading Value from a missing attribute throws, which ends the whole
                    // build.
                    cssXmlElement.Name = cssElementNode.Attributes["name"].Value.ToString();
                    if (cssElementNode.Attributes["description"] != null)
                    {
                        cssXmlElement.Description = cssElementNode.Attributes["description"].Value.ToString();
                    }
                    else
                    {
                        // Without a description the name doubles as the label text later shown in
                        // lblElementSettingsName.
                        cssXmlElement.Description = cssXmlElement.Name;
                    }
                    cssXmlElement.StyleName = cssElementNode.Attributes["stylename"].Value.ToString();
                    cssXmlElement.ElementName = cssElementNode.Attributes["elementname"].Value.ToString();
                    if (cssElementNode.Attributes["defaultvalue"] != null)
                        cssXmlElement.DefaultValue = cssElementNode.Attributes["defaultvalue"].Value.ToString();
                    if (cssElementNode.Attributes["mode"] != null)
                        cssXmlElement.Mode = cssElementNode.Attributes["mode"].Value.ToString();
                    if (cssElementNode.Attributes["allowedvalues"] != null)
                        cssXmlElement.AllowedValues = cssElementNode.Attributes["allowedvalues"].Value.ToString().Split(new char[] {',', ' '}, StringSplitOptions.RemoveEmptyEntries);
                    if (cssElementNode.Attributes["autoenabled"] != null)
                    {
                        string autoEnabled = cssElementNode.Attributes["autoenabled"].Value.ToString().ToLower();
                        // Case is ignored: "True" or "1" enables the flag, anything else such as
                        // "yes" leaves it false.
                        cssXmlElement.AutoEnabled = autoEnabled == "1" || autoEnabled == "true";
                    }
                    // The XML node is kept so the editor can later read extra attributes such as
                    // defaultvalue-<name> for group members.
                    cssXmlElement.XmlNode = cssElementNode;
                    
                    // The "changed" filter still builds every element node and only takes effect
                    // when deciding whether the level is displayed; "basic" keeps only elements
                    // whose mode is exactly "1"; any other filter value shows no elements.
                    switch (filter)
                    {
                        case CssFilterEnum.all:
                            displayCssElement = true;
                            break;
                        case CssFilterEnum.changed:
                            displayCssElement = true;
                            break;
                        case CssFilterEnum.basic:
                            if(cssXmlElement.Mode == "1")
                                displayCssElement = true;
                            break;
                    }

                    if (cssElementNode.Attributes["stylenamechain"] != null)
                    {
                        string namesChain = cssElementNode.Attributes["stylenamechain"].Value.ToString();
                        if (namesChain != null && namesChain != String.Empty)
                        {
                            // A chain such as "h1, h2" yields the trimmed names h1 and h2;
                            // SaveCssValue later copies this element's values to each of those
                            // styles as well.
                            string[] names = namesChain.Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries);
                            foreach (string name in names)
                                cssXmlElement.NamesChain.Add(name.Trim());
                        }
                    }
                    
                    if (displayCssElement)
                    {
                        TreeNode cssElementTreeNode = new TreeNode(cssXmlElement.Name);
                        cssElementTreeNode.Tag = cssXmlElement;

                        if (normalFont == null)
                            normalFont = new Font(tvLevels.Font, FontStyle.Regular);
                        cssElementTreeNode.NodeFont = normalFont;

                        cssElementTreeNode.SelectedImageIndex = cssElementTreeNode.ImageIndex = 4;

                        levelTreeNode.Nodes.Add(cssElementTreeNode);
                       
                        // background of node if element is changed or saved in cloned layout schema
                        ElementStateEnum eState = getNodeSaveState(cssElementTreeNode);
                        // The state comes from CachedCssParser; any state other than inherited
                        // counts as a change for this level and for the caller, but only when the
                        // actual schema is editable.
                        if (CanEditActualSchema() && eState != ElementStateEnum.inherited)
                        {
                            levelContainsShownElement = true;
                            hasChanges = true;
                        }

                        if (CanEditActualSchema())
                        {
                            // Colours the element node by its saved state once it belongs to its
                            // level node.
                            showNodeIsSaved(cssElementTreeNode);
                        }                       
                    }                    
                }
                
                bool sortLevelNodes = false;
                // The sort flag sits on this level's own levels child and governs its sub-levels;
                // " TRUE " or "1" both turn it on after trimming and lower-casing.
                XmlNode sortNode = levelNode.SelectSingleNode("levels/@sort");
                if(sortNode != null)
                    sortLevelNodes = (sortNode.InnerText.Trim() == "1" || sortNode.InnerText.ToLower().Trim() == "true");

                //Get Internal Levels Recursion
                XmlNodeList levelsInLevel = levelNode.SelectNodes("levels/level");
                bool levelHasChanges;
                // The recursion gets levelTreeNode as parent, so its sort step reorders this
                // level's element nodes together with its sub-level nodes, all by text.
                ProcessLevel(levelsInLevel, levelTreeNode, sortLevelNodes, out levelHasChanges);
                // Changes found anywhere below propagate upward, which keeps ancestor levels
                // visible under the "changed" filter.
                if(levelHasChanges)
                    hasChanges = true;

                //No Visible Nodes -> do not display
                if (levelTreeNode.Nodes.Count > 0)
                {
                    // A level is only added when it ended up with children, either element nodes
                    // or sub-level nodes attached by the recursion, so empty branches disappear,
                    // for example under the "basic" filter.
                    bool displayTreeLevel = true;
                    if (filter == CssFilterEnum.changed)
                    {
                        // Under the "changed" filter a level shows only if it or some descendant
                        // has a non-inherited element; otherwise the node is dropped with all its
                        // children.
                        displayTreeLevel = levelContainsShownElement || levelHasChanges; 
                    }

                    if (displayTreeLevel)
                    {
                        if (parentNode != null)
                            parentNode.Nodes.Add(levelTreeNode);
                        else
                            tvLevels.Nodes.Add(levelTreeNode);

                        if (CanEditActualSchema())
                        {
                            // For a level this walks down into its children and colours every
                            // element below it.
                            showNodeIsSaved(levelTreeNode);
                        }
                    }
                }
            }

            //Sort
            if (sortNodes && parentNode.Nodes.Count > 0)
            {
                // TreeNodeCollection has no sort, so the nodes are copied out, sorted, cleared and
                // re-added in order; this includes element nodes the caller already placed under
                // parentNode, not just the levels added here.
                TreeNode[] nodesArray = new TreeNode[parentNode.Nodes.Count];
                parentNode.Nodes.CopyTo(nodesArray,0);
                // levelTreeNodeComparer orders siblings by a culture-sensitive comparison of node
                // text.
                Array.Sort(nodesArray, levelTreeNodeComparer);
                parentNode.Nodes.Clear();
                foreach (TreeNode node in nodesArray)
                    parentNode.Nodes.Add(node);
            }
        }

        
        /// <summary>
        /// Method gets CSS elements from XML
        /// </summary>
        /// <param name="levels">XMLNodeList to Levels</param>
        /// <param name="parentCssElement"></param>
        /// <param name="list">GenericList of CssNodes</param>
        private void GetElementsFromLevel(XmlNodeList levels, CssXmlElement parentCssElement, List<CssXmlElement> list)
        {
            // Produces a flat, depth-first list with no filtering and no tree nodes: each level is
            // added first, then its elements, then its sub-levels. For example, level A holding
            // element a1 and sub-level B with b1 gives A, a1, B, b1.
            foreach (XmlNode levelNode in levels)
            {
                
                // Level entries follow the same LevelPath rule as in ProcessLevel, so paths match
                // those built for the tree.
                CssXmlElement levelCssXmlElement = new CssXmlElement();
                levelCssXmlElement.IsLevel = true;
                if (parentCssElement != null)
                    levelCssXmlElement.LevelPath = parentCssElement.LevelPath + "/" + parentCssElement.Name;
                if (levelNode.Attributes["name"] != null)
                    levelCssXmlElement.Name = levelNode.Attributes["name"].Value.ToString();
                if (levelNode.Attributes["description"] != null)
                    levelCssXmlElement.Description = levelNode.Attributes["description"].Value.ToString();

                list.Add(levelCssXmlElement);

                XmlNodeList cssElements = levelNode.SelectNodes("elements/element");

                foreach (XmlNode cssElementNode in cssElements)
                {
                    // Elements are parsed as in ProcessLevel, with the same required attributes,
                    // except that the source XmlNode is not attached to them.
                    CssXmlElement cssXmlElement = new CssXmlElement();
                    cssXmlElement.IsLevel = false;
                    cssXmlElement.Name = cssElementNode.Attributes["name"].Value.ToString();
                    if (cssElementNode.Attributes["description"] != null)
                    {
                        cssXmlElement.Description = cssElementNode.Attributes["description"].Value.ToString();
                    }
                    else
                    {
                        cssXmlElement.Description = cssXmlElement.Name;
                    }
                    cssXmlElement.StyleName = cssElementNode.Attributes["stylename"].Value.ToString();
                    cssXmlElement.ElementName = cssElementNode.Attributes["elementname"].Value.ToString();
                    if (cssElementNode.Attributes["defaultvalue"] != null)
                        cssXmlElement.DefaultValue = cssElementNode.Attributes["defaultvalue"].Value.ToString();
                    if (cssElementNode.Attributes["mode"] != null)
                        cssXmlElement.Mode = cssElementNode.Attributes["mode"].Value.ToString();
                    if (cssElementNode.Attributes["allowedvalues"] != null)
                        cssXmlElement.AllowedValues = cssElementNode.Attributes["allowedvalues"].Value.ToString().Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (cssElementNode.Attributes["autoenabled"] != null)
                    {
                        string autoEnabled = cssElementNode.Attributes["autoenabled"].Value.ToString().ToLower();
                        cssXmlElement.AutoEnabled = autoEnabled == "1" || autoEnabled == "true";
                    }
                    if (cssElementNode.Attributes["stylenamechain"] != null)
                    {
                        string namesChain = cssElementNode.Attributes["stylenamechain"].Value.ToString();
                        if (namesChain != null && namesChain != String.Empty)
                        {
                            string[] names = namesChain.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string name in names)
                                cssXmlElement.NamesChain.Add(name.Trim());
                        }
                    }
                    
                    list.Add(cssXmlElement);
                }

                //Get Internal Levels Recursion
                XmlNodeList levelsInLevel = levelNode.SelectNodes("levels/level");
                // Passing this level as parent makes the sub-levels' LevelPath extend this one's.
                GetElementsFromLevel(levelsInLevel, levelCssXmlElement, list);                                
            }
        }

        /// <summary>
        /// Comparison used by Array.Sort in ProcessLevel; since Array.Sort is not stable, nodes
        /// with equal text keep no guaranteed relative order.
        /// </summary>
        int levelTreeNodeComparer(TreeNode node1, TreeNode node2)
        {
            return node1.Text.CompareTo(node2.Text);
        }

        #region * Events *

        /// <summary>
        /// Fills the panel with a horizontal gradient (angle 0) from a very light control colour on
        /// the left to the window colour on the right; the brush is disposed after each paint.
        /// </summary>
        private void pnlElementSettings_Paint(object sender, PaintEventArgs e)
        {
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(((Panel)sender).ClientRectangle,
                ControlPaint.LightLight(SystemColors.ControlLight), SystemColors.Window, 0f))
            {
                e.Graphics.FillRectangle(gradientBrush, ((Panel)sender).ClientRectangle);
            }
        }

        /// <summary>
        /// Exceptions raised while building or loading the editor are logged through ProtocolSender
        /// instead of escaping the tree's event.
        /// </summary>
        private void tvLevels_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                ShowSelectedSettings();
               
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
        }

        /// <summary>
        /// Switches the right-hand panels to match the selected node and records the selection in
        /// selectedCssElement, which showCssClientComponentInstance reads later.
        /// </summary>
        private void ShowSelectedSettings()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (tvLevels.SelectedNode != null)
                {
                    // A tag of another type makes this cast throw; a null tag hides every settings
                    // panel and the default button.
                    CssXmlElement cssElement = (CssXmlElement)tvLevels.SelectedNode.Tag;
                    selectedCssElement = cssElement;
                    if (cssElement == null)
                    {
                        pnlElementSettings.Visible
                            = pnlElementSettingsClientArea.Visible
                            = splPreview.Visible
                            = pnlPreview.Visible
                            = btnSetDefaultCss.Visible
                            = false;
                    }
                    else
                    {
                        // A level shows only the header panel with its name; the editor area,
                        // preview and default button belong to elements.
                        if (cssElement.IsLevel)
                        {
                            pnlElementSettings.Visible = true;
                            pnlElementSettingsClientArea.Visible = false;
                            splPreview.Visible = pnlPreview.Visible = btnSetDefaultCss.Visible = false;
                        }
                        else
                        {
                            pnlElementSettings.Visible = true;
                            pnlElementSettingsClientArea.Visible = true;
                            splPreview.Visible = pnlPreview.Visible = btnSetDefaultCss.Visible = true;

                            ShowCssClientComponent(cssElement);
                        }

                        // An empty description falls back to the element's name.
                        lblElementSettingsName.Text 
                            = cssElement.Description != String.Empty ? cssElement.Description : cssElement.Name;
                    }
                }
                else
                {
                    selectedCssElement = null;
                }

                // The default button is disabled for built-in schemata; this expects cbSchemata to
                // have a Schema selected.
                btnSetDefaultCss.Enabled = !((cbSchemata.SelectedItem as Schema).ISObject.BuiltIn);
            }
            finally
            {
                // Restored in finally so an exception while loading the editor does not leave the
                // wait cursor showing.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps at most one editor per element name in cssClientComponentInstances: a matching one
        /// is reloaded and shown, all others are hidden, and a new one is created only when none
        /// matches. activeCssInstance ends up pointing at the editor that is shown.
        /// </summary>
        private void ShowCssClientComponent(CssXmlElement selectedElement)
        {
            // The counter is raised for the whole reload and lowered in finally, so it stays
            // balanced even if creating or loading the editor throws.
            eventsLock++;
            try
            {
                bool elementFoun = false;
                for (int i = 0; i <= cssClientComponentInstances.Count - 1; i++)
                {
                    // Matching is case-sensitive on the element name, and tree elements that share
                    // an elementname share one editor instance.
                    if (string.Compare(cssClientComponentInstances[i].ElementID, selectedElement.ElementName, false) == 0)
                    {
                        showCssClientComponentInstance(selectedElement, cssClientComponentInstances[i]);
                        elementFoun = true;
                        activeCssInstance = cssClientComponentInstances[i];
                    }
                    else
                    {
                        cssClientComponentInstances[i].Instance.Control.Visible = false;
                    }
                }

                if (!elementFoun)
                {
                    // The new instance is loaded and shown first and added to the cache
                    // afterwards.
                    CssClientComponentInstance instance = createClientComponentInstance(selectedElement);
                    showCssClientComponentInstance(selectedElement, instance);
                    activeCssInstance = instance;

                    cssClientComponentInstances.Add(instance);
                }
            }
            finally
            {
                eventsLock--;
            }
        }

        /// <summary>
        /// Creates the editor through its parameterless constructor, docks it to fill the client
        /// area and adds it to the panel. UpdateGUI is called last, once Infrastructure,
        /// ParentWindow and ElementName are set.
        /// </summary>
        private CssClientComponentInstance createClientComponentInstance(CssXmlElement selectedElement)
        {
            Type ctlType = GetCssClientComponentType(selectedElement.ElementName);
            if (ctlType == null)
                throw new Exception("Unsupported element: " + selectedElement.ElementName);

            CssClientComponentInstance result = new CssClientComponentInstance();
            result.Instance = (ICssSettingsClientComponent)Activator.CreateInstance(ctlType);
            result.Instance.Control.Dock = DockStyle.Fill;
            ThemeColorManager.ThemeForm(result.Instance.Control);
            // Set after ThemeForm so the editor's background matches the client panel rather than
            // the theme.
            result.Instance.Control.BackColor = pnlElementSettingsClientArea.BackColor;
            pnlElementSettingsClientArea.Controls.Add(result.Instance.Control);
            result.Instance.Control.AutoScroll= true;
            result.Instance.Infrastructure = InstanceInfo.Infrastructure;
            result.ElementID = selectedElement.ElementName;
            result.Instance.ParentWindow = this;
            result.Instance.ElementName = selectedElement.ElementName;
            result.Instance.UpdateGUI();

           return result;
        }

        /// <summary>
        /// Rebinds a cached or new editor to selectedElement: it copies the default, style and
        /// element names, loads the current value from CurrentCssParser with the XML default as
        /// fallback, fills in type-specific extras, and calls BeforeControlShow before making the
        /// control visible.
        /// </summary>
        private void showCssClientComponentInstance(CssXmlElement selectedElement, CssClientComponentInstance instance)
        {
          
            instance.XmlElement = selectedElement;

            instance.Instance.DefaultValue = selectedElement.DefaultValue;
            instance.Instance.StyleName = selectedElement.StyleName;
            instance.Instance.ElementName = selectedElement.ElementName;
            
            if (instance.Instance is ICssFontFamilySettingsClientComponent)
            {
                ICssFontFamilySettingsClientComponent component = instance.Instance as ICssFontFamilySettingsClientComponent;
                component.OwnFontFamilies = this.OwnFontFamilies;
            }

            // GetElementData receives the default, so the editor gets it when the style has no
            // value for this element.
            string elementValue = CurrentCssParser.GetElementData(selectedElement.StyleName, selectedElement.ElementName, selectedElement.DefaultValue); ;
            instance.Instance.Value = elementValue;

            if (instance.Instance is CssSettingsClientComponents.ICssGroupSettingsClientComponent)
            {
                CssSettingsClientComponents.ICssGroupSettingsClientComponent component = instance.Instance as CssSettingsClientComponents.ICssGroupSettingsClientComponent;
                // Each extra property of a group editor takes its default from an attribute named
                // "defaultvalue-" plus the property, e.g. "defaultvalue-border-style" for
                // border-style; with no such attribute or no attached XmlNode the default is
                // empty.
                string[] otherElements = component.OtherElements;
                foreach (string oe in otherElements)
                {
                    string defalutValue = string.Empty;
                    if (selectedElement.XmlNode != null && selectedElement.XmlNode.Attributes["defaultvalue-" + oe] != null)
                        defalutValue = selectedElement.XmlNode.Attributes["defaultvalue-" + oe].Value.Trim();

                    string otherValue = CurrentCssParser.GetElementData(selectedElement.StyleName, oe, defalutValue);
                    component.SetElementValue(oe, otherValue);

                    // Only non-empty defaults are passed on, so otherwise the component keeps its
                    // own default for that property.
                    if(!string.IsNullOrEmpty(defalutValue))
                        component.SetElementDefaultValue(oe, defalutValue);
                }
            }

            if (instance.Instance is Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssColorSettingComponent)
            {
                Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssColorSettingComponent component
                    = instance.Instance as Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssColorSettingComponent;

                // Only background-color offers a transparent choice.
                component.TransparentEnabled = getTransparentColorEnabled(selectedElement.ElementName);

                BaseStyle style = CurrentCssParser.GetStyle(selectedElement.StyleName);
                if (style != null)
                {
                    // When the style declares the element more than once, the editor shows the
                    // last declaration that ColorCssValue.isColor accepts, scanning from the end
                    // down to index 1; index 0 is never checked, so for entries A, B, C it tries
                    // C, then B, and otherwise keeps the parser value.
                    List<BaseElement> elementsList = style.GetElements(selectedElement.ElementName);
                    if (elementsList.Count > 1)
                    {
                        for (int i = elementsList.Count - 1; i > 0; i--)
                        {
                            if (ColorCssValue.isColor(elementsList[i].RawValue))
                            {
                                instance.Instance.Value = elementsList[i].RawValue;
                                break;
                            }
                        }
                    }
                }
                component.AutoEnabled = selectedElement.AutoEnabled;
                // This reads the selectedCssElement field, which ShowSelectedSettings set to the
                // selected element; with auto enabled and no stored value, the editor's value is
                // set back to that empty string, replacing any colour taken from the declarations
                // above.
                if (selectedCssElement.AutoEnabled && String.IsNullOrEmpty(elementValue))
                    instance.Instance.Value = elementValue;

            }

            if (instance.Instance is Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssEnumerationSettingComponent)
            {
                ICssEnumerationSettingComponent component = instance.Instance as ICssEnumerationSettingComponent;
                // The enumeration editor gets the list parsed from allowedvalues, or whatever
                // AllowedValues holds when that attribute is absent.
                component.AllowedValues = selectedElement.AllowedValues;
            }
            
            // Called after all values are set, so the editor can prepare its display from them.
            instance.Instance.BeforeControlShow();
            instance.Instance.Control.Visible = true;
        }

        /// <summary>
        /// Returns true only for the exact, case-sensitive name "background-color".
        /// </summary>
        bool getTransparentColorEnabled(string elementName)
        {
            if (elementName == "background-color")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans every type in this assembly on each call for a public, non-abstract class
        /// implementing ICssSettingsClientComponent whose CssElementIdentifier lists elementName.
        /// ComponentID is a comma list compared trimmed and case-insensitively, so "color,
        /// Background-Color" matches "background-color". The first match in GetTypes order wins,
        /// and null means no editor exists.
        /// </summary>
        private Type GetCssClientComponentType(string elementName)
        {
            Type[] types = this.GetType().Assembly.GetTypes();

            foreach (Type t in types)
            {
                if (t.IsPublic && !t.IsAbstract)
                {
                    // The interface is looked up by its full name.
                    if (t.GetInterface(typeof(ICssSettingsClientComponent).FullName) != null)
                    {
                        object[] attributes = t.GetCustomAttributes(typeof(CssElementIdentifier), false);
                        foreach (CssElementIdentifier atr in attributes)
                        {
                            string[] names = atr.ComponentID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string name in names)
                            {
                                if (String.Compare(name.Trim(), elementName, true) == 0)
                                    return t;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resets the active editor to its default, saves it through the component and enables the
        /// main Save button; does nothing before any editor has been shown.
        /// </summary>
        private void btnSetDefaultCss_Click(object sender, EventArgs e)
        {
            if (activeCssInstance != null && activeCssInstance.Instance != null)
            {
                activeCssInstance.Instance.SetDefaultValue();
                activeCssInstance.Instance.SaveData();
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// When the schema is editable, writes the active editor's value and any group members to
        /// CurrentCssParser under the editor's style name, copies them to chained styles and
        /// recolours the node. Otherwise it clones the schema and resets the editor to its default
        /// instead of saving.
        /// </summary>
        public void SaveCssValue()
        {
            if (CanEditActualSchema())
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                try
                {
                    if (activeCssInstance != null)
                    {
                        // The names chain used at the end comes from the element the editor was
                        // last loaded with.
                        CssXmlElement cssElement = activeCssInstance.XmlElement;

                        //save director's elements
                        CurrentCssParser.SetElementData(activeCssInstance.Instance.StyleName, activeCssInstance.ElementID, activeCssInstance.Instance.Value);
                        // Group editors store their extra properties as separate elements of the
                        // same style.
                        if (activeCssInstance.Instance is CssSettingsClientComponents.ICssGroupSettingsClientComponent)
                        {
                            CssSettingsClientComponents.ICssGroupSettingsClientComponent component = activeCssInstance.Instance as CssSettingsClientComponents.ICssGroupSettingsClientComponent;
                            string[] otherElements = component.OtherElements;
                            foreach (string oe in otherElements)
                            {
                                string value = component.GetElementValue(oe);
                                CurrentCssParser.SetElementData(activeCssInstance.Instance.StyleName, oe, value);
                            }
                        }
                        if (activeCssInstance.Instance is Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssColorSettingComponent)
                        {
                            Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssColorSettingComponent component
                                = activeCssInstance.Instance as Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssColorSettingComponent;
                            // Colour editors also store a fallback value on the style alongside
                            // the main value.
                            BaseStyle style = CurrentCssParser.GetStyle(activeCssInstance.Instance.StyleName);
                            style.SetElementValue(activeCssInstance.Instance.ElementName, activeCssInstance.Instance.Value, component.FallBackValue);
                        }

                        if (activeCssInstance.Instance is Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssFontFamilySettingsClientComponent)
                        {
                            Quaretix.InShop.Designer.Modules.CssSettingsClientComponents.ICssFontFamilySettingsClientComponent component
                                = activeCssInstance.Instance as CssSettingsClientComponents.ICssFontFamilySettingsClientComponent;
                            // Font family editors register each of their font URLs as an import in
                            // the stylesheet.
                            if (component.FontUrls != null)
                            {
                                foreach (string fu in component.FontUrls)
                                {
                                    CurrentCssParser.AddImportUrl(fu);
                                }
                            }

                        }
                        
                        //Show node is saved in selected level
                        if (tvLevels.SelectedNode != null)
                        {
                            CssXmlElement nodeCssElement = tvLevels.SelectedNode.Tag as CssXmlElement;
                            // Reference comparison: the node is only recoloured when the tree
                            // selection still holds the very element object the editor is bound
                            // to.
                            if (nodeCssElement == cssElement)
                            {
                                if (CanEditActualSchema())
                                    showNodeIsSaved(tvLevels.SelectedNode);
                            }
                        }

                        //save director's elements in names chain
                        if (cssElement.NamesChain.Count > 0)
                        {
                            // Each chained style receives the main value and the group member
                            // values too, e.g. a chain "h1, h2" writes the same value under h1 and
                            // h2; colour fallbacks and font imports are not repeated for chained
                            // styles.
                            foreach (string name in cssElement.NamesChain)
                            {
                                CurrentCssParser.SetElementData(name, activeCssInstance.ElementID, activeCssInstance.Instance.Value);
                                if (activeCssInstance.Instance is CssSettingsClientComponents.ICssGroupSettingsClientComponent)
                                {
                                    CssSettingsClientComponents.ICssGroupSettingsClientComponent component = activeCssInstance.Instance as CssSettingsClientComponents.ICssGroupSettingsClientComponent;
                                    string[] otherElements = component.OtherElements;
                                    foreach (string oe in otherElements)
                                    {
                                        string value = component.GetElementValue(oe);
                                        CurrentCssParser.SetElementData(name, oe, value);
                                    }
                                }
                            }
                        }
                    }

                    // Enabled whenever the schema is editable, even when activeCssInstance is
                    // null.
                    btnSave.Enabled = true;
                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                // After the schema is cloned the edit is not stored; the editor shows its default
                // value again.
                DoCloneActualSchema();
                if(activeCssInstance != null)
                    activeCssInstance.Instance.Value = activeCssInstance.Instance.DefaultValue;
            }
        }

        #endregion

        #region * Save Status *

        /// <summary>
        /// Reads the state from CachedCssParser for the node's style and element. A level with no
        /// such element falls back to its fore colour: red reports modified and blue unsaved; any
        /// other colour, a non-level without a cached element, or a tag that is not a CssXmlElement
        /// reports inherited.
        /// </summary>
        private ElementStateEnum getNodeSaveState(TreeNode node)
        {
            CssXmlElement element = node.Tag as CssXmlElement;
            if (element != null)
            {                
                BaseElement baseElement = CachedCssParser.GetElement(element.StyleName, element.ElementName);
                if (baseElement != null)
                {
                    return baseElement.ElementState;
                }
                else if (element.IsLevel)
                {
                    if (node.ForeColor == Color.Red) // red level
                    {
                        return ElementStateEnum.modified;
                    }
                    else if (node.ForeColor == Color.Blue) // blue level
                        return ElementStateEnum.unsaved;
                }                
            }
            return ElementStateEnum.inherited; 
           
        }

        /// <summary>
        /// Colours an element node from its cached state, or as inherited when the cache holds no
        /// such element. For a level it recurses into every child instead, so the level node itself
        /// is not coloured here.
        /// </summary>
        private void showNodeIsSaved(TreeNode node)
        {
            if (node != null)
            {

                CssXmlElement cssElement = node.Tag as CssXmlElement;
                if (cssElement != null)
                {
                    BaseElement baseElement = null;
                    if (!cssElement.IsLevel)
                    {
                        baseElement = CachedCssParser.GetElement(cssElement.StyleName, cssElement.ElementName);
                    }
                    if (baseElement != null)
                    {
                        showNodeState(node, baseElement.ElementState);
                    }
                    else
                    {
                        if (cssElement.IsLevel)
                        {
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                showNodeIsSaved(childNode);
                            }
                        }
                        else
                        {
                            showNodeState(node, ElementStateEnum.inherited);
                        }
                    }
                }
                    
            }
        }
        #endregion
    }
}
