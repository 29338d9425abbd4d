using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig
{
	/// <summary>
	/// The business layer's configuration: the stored objects (&lt;object&gt;) and the named
	/// constraints (&lt;constraint&gt;) of a &lt;businessconfig&gt; document.
	/// </summary>
	public class BusinessLayerConfig
	{
		readonly Dictionary<string, BusinessObjectConfig> objects = new Dictionary<string, BusinessObjectConfig>();
		readonly Dictionary<string, QueryConstraint> constraints = new Dictionary<string, QueryConstraint>();

		public BusinessLayerConfig(XmlDocument document)
		{
			foreach (XmlNode node in document.DocumentElement.SelectNodes("object"))
			{
				BusinessObjectConfig config = new BusinessObjectConfig(node);
				objects[config.ObjectType] = config;
			}
			foreach (XmlNode node in document.DocumentElement.SelectNodes("constraint"))
			{
				QueryConstraint constraint = new QueryConstraint(node);
				constraints[constraint.Constraint] = constraint;
			}
		}

		/// <summary>
		/// Throws EConstraintMissing for a name that the configuration does not hold.
		/// </summary>
		public QueryConstraint GetConstraint(string name)
		{
			QueryConstraint constraint;
			if (!constraints.TryGetValue(name, out constraint)) throw new EConstraintMissing(name);
			return constraint;
		}

		public BusinessObjectConfig GetObjectConfig(string objectType)
		{
			BusinessObjectConfig config;
			if (!objects.TryGetValue(objectType, out config)) throw new KeyNotFoundException("Business object " + objectType + " is not configured");
			return config;
		}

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
