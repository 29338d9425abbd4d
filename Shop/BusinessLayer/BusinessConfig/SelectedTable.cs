/*
 * Builds the column list of a SQL SELECT from a business object's mapped columns, optionally
 * qualifying each with a table alias and prefixing its result name.
 */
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
		/// With TableAlias "p", Prefix "x" and columns A and B this returns "[p].[A] as
		/// x_A,\n[p].[B] as x_B"; with no columns it returns an empty string.
		/// </summary>
		public string GenerateFields(BusinessObjectConfig boCfg)
		{
			System.Text.StringBuilder fields = new System.Text.StringBuilder();

			foreach (MappedColumn column in boCfg.MappedColumns)
			{
				if (fields.Length > 0) fields.Append(",\n");
				if (TableAlias != null && TableAlias != string.Empty) fields.Append("[" + TableAlias + "].");
				fields.Append("[" + column.Name + "] as ");
				if (Prefix != null && Prefix != string.Empty) fields.Append(Prefix + "_");
				fields.Append(column.Name);
			}
			return fields.ToString();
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
		/// Any exception from loading is caught and discarded, leaving the defaults: ObjectType and
		/// Prefix null, TableAlias empty.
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
