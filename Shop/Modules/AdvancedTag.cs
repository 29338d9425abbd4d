using System.Collections.Generic;

namespace Quaretix.InShop.Modules
{
	/// <summary>
	/// A tag that describes itself and its parameters for the designer's tag editor.
	/// </summary>
	public interface IInShopAdvancedTag
	{
		InShopAdvancedTagInfo GetAdvancedTagInfo();
	}

	/// <summary>
	/// A tag's name, description and the number of its kind (ordering in the editor's list).
	/// </summary>
	public class InShopAdvancedTagInfo
	{
		readonly List<InShopAdvancedTagParamInfo> tagParams = new List<InShopAdvancedTagParamInfo>();

		public InShopAdvancedTagInfo(string name, string description, int kind)
		{
			Name = name;
			Description = description;
			Kind = kind;
		}

		public string Name { get; private set; }

		public string Description { get; private set; }

		public int Kind { get; private set; }

		public List<InShopAdvancedTagParamInfo> TagParams
		{
			get { return tagParams; }
		}
	}

	/// <summary>
	/// A parameter of a tag and the sample values the editor offers.
	/// </summary>
	public class InShopAdvancedTagParamInfo
	{
		readonly List<InShopAdvancedTagParamValueInfo> paramValues = new List<InShopAdvancedTagParamValueInfo>();

		public InShopAdvancedTagParamInfo(string name, string description)
		{
			Name = name;
			Description = description;
		}

		public string Name { get; private set; }

		public string Description { get; private set; }

		public List<InShopAdvancedTagParamValueInfo> ParamValues
		{
			get { return paramValues; }
		}
	}

	/// <summary>
	/// A sample value of a parameter and the number of its kind.
	/// </summary>
	public class InShopAdvancedTagParamValueInfo
	{
		public InShopAdvancedTagParamValueInfo(object value, int kind)
		{
			Value = value;
			Kind = kind;
		}

		public object Value { get; private set; }

		public int Kind { get; private set; }
	}
}
