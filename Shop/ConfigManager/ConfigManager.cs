using System.IO;
using System.Xml;

namespace Quaretix.InShop.ConfigManager
{
    /// <summary>
    /// Settings of one machine kept in an XML file:
    /// &lt;config&gt;&lt;section name="S"&gt;&lt;value key="K"&gt;text&lt;/value&gt;&lt;/section&gt;&lt;/config&gt;.
    /// Changes stay in memory until SaveConfig writes them.
    /// </summary>
    public class ConfigManager
    {
        private readonly XmlDocument document = new XmlDocument();

        public ConfigManager(string fileName)
        {
            if (File.Exists(fileName)) document.Load(fileName);
            else document.AppendChild(document.CreateElement("config"));
        }

        public bool SectionExists(string section)
        {
            return FindSection(section) != null;
        }

        /// <summary>
        /// Null when the section or the key is missing.
        /// </summary>
        public string ReadValue(string section, string key)
        {
            XmlElement value = FindValue(FindSection(section), key);
            return value == null ? null : value.InnerText;
        }

        /// <summary>
        /// Writes into an existing section only.
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            WriteValue(section, key, value, false);
        }

        /// <summary>
        /// With createSection, a missing section is added first; without it, a missing section
        /// leaves the file unchanged.
        /// </summary>
        public void WriteValue(string section, string key, string value, bool createSection)
        {
            XmlElement sectionNode = FindSection(section);
            if (sectionNode == null)
            {
                if (!createSection) return;
                sectionNode = document.CreateElement("section");
                sectionNode.SetAttribute("name", section);
                document.DocumentElement.AppendChild(sectionNode);
            }
            XmlElement valueNode = FindValue(sectionNode, key);
            if (valueNode == null)
            {
                valueNode = document.CreateElement("value");
                valueNode.SetAttribute("key", key);
                sectionNode.AppendChild(valueNode);
            }
            valueNode.InnerText = value ?? string.Empty;
        }

        public void SaveConfig(string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            document.Save(fileName);
        }

        private XmlElement FindSection(string section)
        {
            foreach (XmlElement node in document.DocumentElement.SelectNodes("section"))
                if (node.GetAttribute("name") == section) return node;
            return null;
        }

        private static XmlElement FindValue(XmlElement section, string key)
        {
            if (section == null) return null;
            foreach (XmlElement node in section.SelectNodes("value"))
                if (node.GetAttribute("key") == key) return node;
            return null;
        }
    }
}
