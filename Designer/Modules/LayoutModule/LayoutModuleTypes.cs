/*
 * Data types for the layout designer. One pairs an image identifier with an SQLFile. CssXmlElement
 * reads one CSS setting or level from an XML node's attributes. CssClientComponentInstance ties
 * such an element and an ID to the editor component that edits it. CSSParsersForSkin maps each
 * layout to its CSS parser for one skin.
 */
using System;
using System.Collections.Generic;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    #region ImageListBoxImageHolder
    /// <summary>
    /// A plain holder; with the parameterless constructor both values stay null until set.
    /// </summary>
    public class ImageListBoxImageHolder
    {
        #region Members

        private SQLFS.SQLFile sqlFile;
        private Quaretix.InShop.LayoutModule.ImageIdentifier imageIdentifier;

        #endregion // members

        #region Constructor

        public ImageListBoxImageHolder()
        {
        }
        public ImageListBoxImageHolder(Quaretix.InShop.LayoutModule.ImageIdentifier ii, SQLFS.SQLFile file)
        {
            imageIdentifier = ii;
            sqlFile = file;
        }

        #endregion // constructor

        #region Properties

        public Quaretix.InShop.Designer.SQLFS.SQLFile SqlFile
        {
            get { return sqlFile; }
            set { sqlFile = value; }
        }
        public Quaretix.InShop.LayoutModule.ImageIdentifier ImageIdentifier
        {
            get { return imageIdentifier; }
            set { imageIdentifier = value; }
        }

        #endregion // properties
    }
    #endregion

    public class CssXmlElement
    {
        #region Members

        private bool isLevel;
        private string levelPath;
        private string name = string.Empty;
        private string description = string.Empty;
        private string styleName = string.Empty;
        private string elementName = string.Empty;
        private string defaultValue = string.Empty;

        private List<string> namesChain = new List<string>();

        /// <summary>
        /// Mode stays "0" when the node has no mode attribute.
        /// </summary>
        private string _Mode = "0";

        private bool autoEnabled = false;

        #endregion //members

        #region Constructors

        public CssXmlElement()
        {
        }

        /// <summary>
        /// The name, stylename and elementname attributes must exist. A missing attribute makes the
        /// indexer return null, and reading Value then throws a NullReferenceException. LevelPath
        /// and XmlNode are not set here.
        /// </summary>
        public CssXmlElement(System.Xml.XmlNode elementNode)
        {
            // The node name is compared case-insensitively, so "Level" also marks a level.
            isLevel = (elementNode.Name.ToLower() == "level");
            name = elementNode.Attributes["name"].Value.ToString();
            
            if (elementNode.Attributes["description"] != null)
            {
                description = elementNode.Attributes["description"].Value.ToString();
            }
            else
            {
                // Without a description attribute, the name doubles as the description.
                description = name;
            }

            styleName = elementNode.Attributes["stylename"].Value.ToString();

            elementName = elementNode.Attributes["elementname"].Value.ToString();

            if (elementNode.Attributes["defaultvalue"] != null)
                defaultValue = elementNode.Attributes["defaultvalue"].Value.ToString();

            if (elementNode.Attributes["mode"] != null)
                this.Mode = elementNode.Attributes["mode"].Value.ToString();

            if (elementNode.Attributes["allowedvalues"] != null)
                this.AllowedValues = elementNode.Attributes["allowedvalues"].Value.ToString().Split(new char[] { ',',' '}, StringSplitOptions.RemoveEmptyEntries);

            if (elementNode.Attributes["autoenabled"] != null)
            {
                string ae = elementNode.Attributes["autoenabled"].Value.ToString().ToLower();
                // Only "1" or "true", in any case, enables auto; any other value leaves it false.
                this.autoEnabled = (ae == "1" || ae == "true");
            }

            if (elementNode.Attributes["stylenamechain"] != null)
            {
                string namesCh = elementNode.Attributes["stylenamechain"].Value.ToString();
                if (namesCh != null && namesCh != string.Empty)
                {
                    // For example, "a, b" gives [a, b], trimmed after splitting.
                    string[] names = namesCh.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string chainName in names)
                    {
                        this.NamesChain.Add(chainName.Trim());
                    }
                }
            }
        }

        #endregion // constructors

        #region Properties

        /// <summary>
        /// Returns the live list, so callers add to or change it directly.
        /// </summary>
        public List<string> NamesChain
        {
            get { return namesChain; }
        }

        public string Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }

        public string ElementName
        {
            get { return elementName; }
            set { elementName = value; }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public bool IsLevel
        {
            get { return isLevel; }
            set { isLevel = value; }
        }

        public string LevelPath
        {
            get { return levelPath; }
            set { levelPath = value; }
        }

        /// <summary>
        /// Null when the node has no allowedvalues attribute.
        /// </summary>
        public string[] AllowedValues { get; set; }

        public bool AutoEnabled
        {
            get { return autoEnabled; }
            set { autoEnabled = value; }
        }

        public System.Xml.XmlNode XmlNode { get; set; }

        #endregion // properties
    }

    public class CssClientComponentInstance
    {
        private string elementID;
        private CssXmlElement xmlElement;
        private CssSettingsClientComponents.ICssSettingsClientComponent instance;

        public string ElementID
        {
            get { return elementID; }
            set { elementID = value; }
        }

        public CssSettingsClientComponents.ICssSettingsClientComponent Instance
        {
            get { return instance; }
            set { instance = value; }
        }

        public CssXmlElement XmlElement
        {
            get { return xmlElement; }
            set { xmlElement = value; }
        }
    }

    /// <summary>
    /// Hodnoty pro jednotlive layout atributy 
    /// </summary>
    public class CSSParsersForSkin : Dictionary<Quaretix.InShop.LayoutModule.Layout, DesignerUtilities.EnhCSSParser>
    {
        /// <summary>
        /// The skin is fixed by the constructor and exposed read-only, while the dictionary
        /// entries, one parser per Layout, are filled by callers.
        /// </summary>
        private Quaretix.InShop.LayoutModule.Skin skin;
        public CSSParsersForSkin(Quaretix.InShop.LayoutModule.Skin skin)
        {
            this.skin = skin;
        }

        public Quaretix.InShop.LayoutModule.Skin Skin
        {
            get { return skin; }
        }
    }
}
