using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig
{
	/// <summary>
	/// The business layer's configuration read from XML.
	/// </summary>
	public class BusinessLayerConfig
	{
		/// <summary>
		/// Sets each public writable property of obj whose name an attribute or a child element of
		/// node carries, converting the text to the property's type. Other names are passed over.
		/// </summary>
		public static void LoadFromNode(object obj, XmlNode node)
		{
			foreach (XmlAttribute attribute in node.Attributes)
				SetProperty(obj, attribute.Name, attribute.Value);
			foreach (XmlNode child in node.ChildNodes)
				if (child.NodeType == XmlNodeType.Element) SetProperty(obj, child.Name, child.InnerText);
		}

		static void SetProperty(object obj, string name, string text)
		{
			PropertyInfo property = obj.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (property == null || !property.CanWrite) return;
			TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
			property.SetValue(obj, converter.ConvertFromInvariantString(text), null);
		}
	}
}
