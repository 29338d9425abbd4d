using System;
using System.Xml;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.BusinessLayer.BusinessConfig
{
	public class SelectedTable
	{
		public SelectedTable()
		{
		}

		string _ObjectType;

		public string ObjectType
		{
			get { return _ObjectType; }
			set
			{
				_ObjectType = value;
			}
		}

		/// <summary>
		/// Joins one select item per mapped column with a comma and newline; alias "z", prefix "p",
		/// column "Name" give [z].[Name] as p_Name. No columns give an empty string.
		/// </summary>
		public string GenerateFields(BusinessObjectConfig boCfg)
		{
			System.Text.StringBuilder sCR = new System.Text.StringBuilder();

			foreach (MappedColumn cDM in boCfg.MappedColumns)
			{
				if (sCR.Length > 0) sCR.Append(",\n");
				if (TableAlias != null && TableAlias != string.Empty) sCR.Append("[" + TableAlias + "].");
				sCR.Append("[" + cDM.Name + "] as ");
				if (Prefix != null && Prefix != string.Empty) sCR.Append(Prefix + "_");
				sCR.Append(cDM.Name);
			}
			return sCR.ToString();
		}

		string _Prefix;

		public string Prefix
		{
			get { return _Prefix; }
			set
				{
				_Prefix = value;
				}
		}

		string _TableAlias = string.Empty;

		public string TableAlias
		{
			get { return _TableAlias; }
			set
				{
				_TableAlias = value;
				}
		}

		/// <summary>
		/// Any exception from loading is swallowed, so the object keeps whatever values were set
		/// before the failure.
		/// </summary>
		public SelectedTable(XmlNode node)
		{
			try
			{
				BusinessLayerConfig.LoadFromNode(this, node);
			}
			catch (Exception)
			{
			}
		}
	}
}
