/*
 * Models font-family choices for a font combobox and stores them in XML. Each WebFontFamilyList
 * holds an ordered list of WebFontFamily entries. The first entry is the selected font and the
 * others are fallbacks, and the list renders them as a CSS font-family value with multi-word names
 * quoted. ListWebFontFamilyList clears itself and reloads from "font" elements via their @family,
 * @url and @alternatives attributes, or rewrites those elements from its contents. When loading,
 * it looks up alternatives in a dictionary of predefined fonts keyed by lower-case name.
 * WebFontFamily holds a name, descriptions and a URL, and can split a Google Fonts CSS URL into
 * its family definition and remaining query parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
    //client types for combobox with font names
    public class WebFontFamilyList
    {
        /// <summary>
        /// Title is kept apart from the family list; LoadFromXml sets it to the first family's
        /// unquoted name, and SaveToXml does not write it.
        /// </summary>
        private string name;
        private List<WebFontFamily> familyList;

        /// <summary>
        /// Starts with an empty list so Families is non-null on a new instance; the setter is
        /// private, so the list object itself cannot be swapped from outside.
        /// </summary>
        public WebFontFamilyList()
        {
            this.Families = new List<WebFontFamily>();
        }

        public string Title
        {
            get { return name; }
            set { name = value; }
        }

        //get font names in list
        public string Names {                
            // All families in order, e.g. Arial, Open Sans, serif gives Arial, "Open Sans", serif.
            get { 
                return this.getNamesList();
            }  
        }

        public string AlternativeNames
        {
            get
            {
                return this.getNamesList(1);
            }
        }

        public List<WebFontFamily> Families
        {
            get { return familyList; }
            private set { familyList = value; }
        }

        //description of main font
        public string Description
        {
            get
            {
                return getDescription();
            }
        }

        //short description of main font
        public string ShortDescription
        {
            get
            {
                return getShortDescription();
            }
        }

        //return names listed with comma as delimiter
        private string getNamesList()
        {
            return getNamesList(0);
        }
        //return names listed with comma as delimiter
        private string getNamesList(int fromIndex)
        {
            // The separator is added before every item except the first, and any name containing a
            // space is wrapped in double quotes. For example, ["Open Sans", "Arial"] from index 1
            // gives Arial. A fromIndex at or past the count gives an empty string.
            string s = string.Empty;
            for (int i = fromIndex; this.Families != null && i < this.Families.Count; i++)
            {
                WebFontFamily wf = this.Families[i];
                if (s != string.Empty) s += ", ";
                if (wf.Name.Contains(" "))
                {
                    s += "\"" + wf.Name + "\"";
                }
                else
                    s += wf.Name;
            }
            return s;
        }

        /// <summary>
        /// Walks the families in order and returns the first non-empty Description. A family
        /// without one but with a Google Fonts URL yields "Google web font", while a non-Google URL
        /// lets the loop move on to the next family. Returns an empty string when nothing matches.
        /// </summary>
        private string getDescription()
        {
            if (this.Families != null)
                foreach (WebFontFamily family in this.Families)
                {
                    if (!string.IsNullOrEmpty(family.Description)) return family.Description;
                    if (!string.IsNullOrEmpty(family.Url))
                    {
                        if (family.isGoogleFont())
                            return "Google web font";
                    }
                }

            return string.Empty;
        }

        /// <summary>
        /// Same search as getDescription, but over ShortDescription.
        /// </summary>
        private string getShortDescription()
        {
            if (this.Families != null)
                foreach (WebFontFamily family in this.Families)
                {
                    if (!string.IsNullOrEmpty(family.ShortDescription)) return family.ShortDescription;
                    if (!string.IsNullOrEmpty(family.Url))
                    {
                        if (family.isGoogleFont())
                            return "Google web font";
                    }
                }

            return string.Empty;
        }

        /// <summary>
        /// Compares a comma-separated font-family string with the families by position,
        /// case-insensitively, after trimming and removing matching outer quotes. For example,
        /// "'open sans', ARIAL" matches [Open Sans, Arial]. The entry count must equal the family
        /// count, but blank entries are not compared. This overloads Equals for a string and does
        /// not override Equals(object).
        /// </summary>
        internal bool Equals(string familiesList)
        {
            string[] labels = familiesList.Split(new char[] { ',' });
            if (labels.Length != this.Families.Count) return false;

            for (int i = 0; i < labels.Length; i++)
            {
                string label = labels[i];
                string tlabel = label.Trim();
                if (!string.IsNullOrEmpty(tlabel))
                {
                    char start = tlabel[0];
                    char end = tlabel[tlabel.Length - 1];
                    // Quotes are removed only when the same quote character is at both ends and
                    // the label is longer than one character, so a lone quote stays as it is.
                    if (((start == '"' || start == '\'') && end == start) && tlabel.Length > 1)
                    {
                        tlabel = tlabel.Substring(1, tlabel.Length - 2);
                    }

                    if (tlabel.ToLower() != this.Families[i].Name.ToLower())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps this list's own first family object, with its name and descriptions, but takes the
        /// URL of newFamily's first entry. It then replaces all fallbacks with newFamily's entries
        /// from index 1 on, adding the same objects rather than copies. Nothing changes if either
        /// list is empty.
        /// </summary>
        internal void UpdateWith(WebFontFamilyList newFamily)
        {
            if (this.Families.Count == 0 || newFamily.Families.Count == 0) return;

            WebFontFamily myFam = this.Families[0];
            WebFontFamily newFam = newFamily.Families[0];

            myFam.Url = newFam.Url;

            // myFam is held in a local variable, so clearing the list does not lose it before it
            // is re-added at index 0.
            this.Families.Clear();

            this.Families.Add(myFam);

            for (int i = 1; i < newFamily.Families.Count; i++)
            {
                this.Families.Add(newFamily.Families[i]);
            }
        }
    }

    public class ListWebFontFamilyList : List<WebFontFamilyList>
    {
        private static string getXmlValue(System.Xml.XmlNode node, string path, string defValue)
        {
            System.Xml.XmlNode child = node.SelectSingleNode(path);
            if (child != null)
            {
                return child.InnerText.Trim();
            }
            else
                return defValue;
        }
        private static string getXmlValue(System.Xml.XmlNode node, string path)
        {
            return getXmlValue(node, path, string.Empty);
        }
        private static void setXmlValue(System.Xml.XmlNode node, string name, string value)
        {
            System.Xml.XmlNode child = node.SelectSingleNode(name);
            if (child == null)
            {
                if (name.StartsWith("@"))
                {
                    //this is an attribute
                    string attName = name.Substring(1);
                    child = node.OwnerDocument.CreateAttribute(attName);
                    child.InnerText = value;
                    node.Attributes.SetNamedItem(child);
                    return;
                }
                else
                {
                    child = node.OwnerDocument.CreateElement(name);
                    node.AppendChild(child);
                }
            }

            child.InnerText = value;
        }

        internal void LoadFromXml(System.Xml.XmlNode fontsNode, System.Collections.Generic.Dictionary<string, WebFontFamily> predefinedFonts)
        {
            this.Clear();
            System.Xml.XmlNodeList fontList = fontsNode.SelectNodes("font");
            foreach (System.Xml.XmlNode fontNode in fontList)
            {
                //get font
                string label = getXmlValue(fontNode, "@family");
                if (!string.IsNullOrEmpty(label))
                {
                    WebFontFamilyList fontItem = new WebFontFamilyList();
                    //get first item - current
                    WebFontFamily f1 = new WebFontFamily(label);
                    f1.Url = getXmlValue(fontNode, "@url"); //url is stored just for first font
                    fontItem.Title = f1.Name; //set title to first font name

                    //get alternative labels
                    string newLabelsStr = getXmlValue(fontNode, "@alternatives");
                    //FIRST ITEM IS LABEL SELECTED IN THE COMBO                    
                    fontItem.Families.Add(f1);
                    // An empty or missing alternatives attribute still splits into one empty
                    // string, which is skipped so no family with an empty name is added.
                    foreach (string newLabel in newLabelsStr.Split(new char[] { ',' }))
                    {
                        string ll = WebFontFamily.removeQuotes(newLabel.Trim());
                        if (string.IsNullOrEmpty(ll)) continue;
                        // A predefined hit returns the very object stored in the dictionary, so
                        // the same WebFontFamily can appear in several lists.
                        WebFontFamily f = getFont(ll, predefinedFonts);
                        fontItem.Families.Add(f);
                    }
                    this.Add(fontItem);
                }
            }
            // A freshly loaded list counts as unchanged.
            this.HasChanges = false;
        }

        private bool hasChanges = false;

        public bool HasChanges
        {
            get { return hasChanges; }
            set { hasChanges = value; }
        }

        /// <summary>
        /// The lookup key is the lower-cased name, so the dictionary must be keyed in lower case.
        /// On a miss, or with no dictionary, a family with only a name is created.
        /// </summary>
        private WebFontFamily getFont(string familyName, Dictionary<string, WebFontFamily> predefinedFonts)
        {
            if (predefinedFonts != null)
            {
                if (predefinedFonts.ContainsKey(familyName.ToLower()))
                    return predefinedFonts[familyName.ToLower()];
            }

            return new WebFontFamily(familyName);
        }

        /// <summary>
        /// RemoveAll drops every child and attribute of fontsNode before rewriting. A list with no
        /// families writes no element, and Title is not stored.
        /// </summary>
        internal void SaveToXml(System.Xml.XmlNode fontsNode)
        {
            fontsNode.RemoveAll();
            foreach (WebFontFamilyList flist in this)
            {
                if (flist.Families.Count > 0)
                {

                    System.Xml.XmlNode fontNode = fontsNode.OwnerDocument.CreateElement("font");

                    setXmlValue(fontNode, "@family", flist.Families[0].Name);
                    setXmlValue(fontNode, "@url", flist.Families[0].Url);
                    setXmlValue(fontNode, "@alternatives", flist.AlternativeNames);

                    fontsNode.AppendChild(fontNode);
                }
            }
        }

        /// <summary>
        /// A match on either Title or the first family's name counts, compared exactly and
        /// case-sensitively.
        /// </summary>
        internal bool ContainsName(string name)
        {
            foreach (WebFontFamilyList ifont in this)
            {
                if (ifont.Title == name || (ifont.Families.Count > 0 && ifont.Families[0].Name == name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares by content rather than by reference: Title and the full Names string must both
        /// be equal, so the same fonts in a different order do not match.
        /// </summary>
        public bool Contains(WebFontFamilyList family)
        {
            foreach (WebFontFamilyList ifont in this)
            {
                if (ifont.Title == family.Title && ifont.Names == family.Names)
                    return true;
            }
            return false;
        }
    }

    public class WebFontFamily
    {
        public string Name { get; set; }        
        public string Description { get; set; }
        public string ShortDescription { get; set; }
        public string Url { get; set; }                

        /// <summary>
        /// The name is stored without surrounding quotes; the other values are kept as given.
        /// </summary>
        public WebFontFamily(string name, string shortDescription, string description, string url)
        {
            this.Name = removeQuotes(name);
            this.ShortDescription = shortDescription;
            this.Description = description;
            this.Url = url;
        }

        public WebFontFamily(string name) : this(name, string.Empty, string.Empty, string.Empty) { }
        public WebFontFamily(string name, string shortDescription) : this(name, shortDescription, string.Empty, string.Empty) { }
        public WebFontFamily(string name, string shortDescription, string description) : this(name, shortDescription, description, string.Empty) { }

        /// <summary>
        /// Strips one pair of quotes only when both ends are the same quote character. For example,
        /// 'Arial' gives Arial, while "Arial' and single characters are returned unchanged, and so
        /// is null.
        /// </summary>
        public static string removeQuotes(string value)
        {
            if (!string.IsNullOrEmpty(value) && value.Length >= 2)
            {
                char start = value[0];
                char end = value[value.Length - 1];
                if (start == end && (start == '"' || start == '\''))
                    return value.Substring(1, value.Length - 2);
            }

            return value;
        }

        internal bool isGoogleFont()
        {
            if (!string.IsNullOrEmpty(this.Url))
                return this.Url.StartsWith("http://fonts.googleapis.com/css?family=");
            else
                return false;
        }

        internal string getGoogleFamilyDef()
        {
            if (this.isGoogleFont())
            {
                string fontDef = this.Url.Substring(39);
                return fontDef.Split(new char[] { '&' })[0];
            }
            else
                return this.Url;
        }

        /// <summary>
        /// Returns the query parts after the family definition, in order; for the example URL above
        /// that is [subset=latin]. Any other URL gives an empty list.
        /// </summary>
        internal List<string> getGoogleOtherUrlParts()
        {
            List<string> parts = new List<string>();
            if (this.isGoogleFont())
            {
                string fontDef = this.Url.Substring(39);
                string[] spl = fontDef.Split(new char[] { '&' });
                for (int i = 1; i < spl.Length; i++)
                {
                    parts.Add(spl[i]);
                }
            }
            return parts;
        }
    }
}
