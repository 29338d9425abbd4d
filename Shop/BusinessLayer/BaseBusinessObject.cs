using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Quaretix.InShop.BusinessLayer.BusinessConfig;
using Quaretix.InShop.Misc.Exceptions;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// Save state of a business object: new (never saved), unchanged since read or saved,
	/// modified, or deleted by its save.
	/// </summary>
	public enum EnumSaveState { STNew, STUnchanged, STModified, STDeleted }

	/// <summary>
	/// A row of a table mapped by the business configuration (BusinessObjectConfig). The values
	/// are kept by column name; a column named "Version" is raised by every update and guards
	/// against saving over a newer row.
	/// </summary>
	public abstract class BaseBusinessObject
	{
		protected BusinessCore _BusinessCore;
		readonly string objectType;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly Dictionary<string, object> constraintValues = new Dictionary<string, object>();
		readonly List<BasicCollection> childCollections = new List<BasicCollection>();
		EnumSaveState state = EnumSaveState.STNew;
		bool signedAsDeleted;

		protected BaseBusinessObject(BusinessCore core, string objectType)
		{
			_BusinessCore = core;
			this.objectType = objectType;
		}

		public BusinessCore BusinessCore
		{
			get { return _BusinessCore; }
		}

		public string ObjectType
		{
			get { return objectType; }
		}

		public BusinessObjectConfig ObjectConfig
		{
			get { return _BusinessCore.Config.GetObjectConfig(objectType); }
		}

		/// <summary>
		/// 0 until the object is saved for the first time.
		/// </summary>
		public int PrimaryKey
		{
			get { return Convert.ToInt32(GetValue(ObjectConfig.PrimaryKeyColumn.Name) ?? 0); }
		}

		/// <summary>
		/// The value of a column; null for NULL or a column never read.
		/// </summary>
		public object GetValue(string column)
		{
			object value;
			return values.TryGetValue(column, out value) ? value : null;
		}

		public void SetValue(string column, object value)
		{
			if (Equals(GetValue(column), value)) return;
			values[column] = value;
			if (state == EnumSaveState.STUnchanged) state = EnumSaveState.STModified;
		}

		/// <summary>
		/// The value of a named constraint that the object's collection selected with it.
		/// </summary>
		public object GetConstraintValue(string constraint)
		{
			object value;
			return constraintValues.TryGetValue(constraint, out value) ? value : null;
		}

		protected string GetString(string column)
		{
			return (string)GetValue(column);
		}

		protected int GetInt(string column)
		{
			return Convert.ToInt32(GetValue(column) ?? 0);
		}

		protected int? GetNullableInt(string column)
		{
			object value = GetValue(column);
			return value == null ? (int?)null : Convert.ToInt32(value);
		}

		protected bool GetBool(string column)
		{
			return Convert.ToBoolean(GetValue(column) ?? false);
		}

		internal void Load(IDataRecord record)
		{
			values.Clear();
			constraintValues.Clear();
			for (int i = 0; i < record.FieldCount; i++)
			{
				object value = record.IsDBNull(i) ? null : record.GetValue(i);
				if (ObjectConfig.GetColumn(record.GetName(i)) != null) values[record.GetName(i)] = value;
				else constraintValues[record.GetName(i)] = value;
			}
			state = EnumSaveState.STUnchanged;
			signedAsDeleted = false;
		}

		/// <summary>
		/// A collection whose items are saved with this object.
		/// </summary>
		protected T ChildCollection<T>(ref T field, Func<T> create) where T : BasicCollection
		{
			if (field == null)
			{
				field = create();
				childCollections.Add(field);
			}
			return field;
		}

		/// <summary>
		/// The object's own state, or STModified when it is unchanged but one of its child
		/// collections holds a changed, new or deleted item.
		/// </summary>
		public EnumSaveState GetTotalSaveState()
		{
			if (signedAsDeleted) return EnumSaveState.STDeleted;
			if (state != EnumSaveState.STUnchanged) return state;
			foreach (BasicCollection collection in childCollections)
				if (collection.IsLoaded && collection.AllItems.Any(i => i.GetTotalSaveState() != EnumSaveState.STUnchanged))
					return EnumSaveState.STModified;
			return state;
		}

		/// <summary>
		/// Before an edit: an unchanged object is read again, so the edit starts from the newest row.
		/// </summary>
		public void PrepareForUpdate()
		{
			if (state == EnumSaveState.STUnchanged) Refresh();
		}

		/// <summary>
		/// Reads the row again; the object's unsaved changes are lost.
		/// </summary>
		public virtual void Refresh()
		{
			if (state == EnumSaveState.STNew) return;
			BusinessObjectConfig config = ObjectConfig;
			string sql = "SELECT " + new SelectedTable().GenerateFields(config) + " FROM [" + config.TableName + "] WHERE [" + config.PrimaryKeyColumn.Name + "] = @p0";
			using (DbDataReader reader = _BusinessCore.DbEngine.ExecuteReader(CommandType.Text, sql, PrimaryKey))
			{
				if (reader.Read()) Load(reader);
			}
			foreach (BasicCollection collection in childCollections)
				if (collection.IsLoaded) collection.Refresh();
		}

		/// <summary>
		/// Marks the object to be deleted by its save; newObject tells that it was never saved,
		/// so there is no row to delete.
		/// </summary>
		public void SignedAsDeleted(bool newObject)
		{
			signedAsDeleted = true;
			if (newObject) state = EnumSaveState.STNew;
		}

		public bool IsSignedAsDeleted
		{
			get { return signedAsDeleted; }
		}

		public void Save()
		{
			Save(true);
		}

		/// <summary>
		/// Inserts a new object, updates a modified one, deletes one signed as deleted, then saves
		/// its child collections. With checkVersion, an update that meets a row saved by somebody
		/// else since this object was read throws EObjectOldVersion and changes nothing.
		/// </summary>
		public virtual void Save(bool checkVersion)
		{
			BusinessObjectConfig config = ObjectConfig;
			string table = "[" + config.TableName + "]";
			string key = "[" + config.PrimaryKeyColumn.Name + "]";
			if (signedAsDeleted)
			{
				if (state != EnumSaveState.STNew)
					_BusinessCore.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + table + " WHERE " + key + " = @p0", PrimaryKey);
				state = EnumSaveState.STDeleted;
				return;
			}
			if (state == EnumSaveState.STNew)
			{
				List<MappedColumn> columns = config.MappedColumns.Where(c => c.InsertEnabled && !c.IsIdentity && values.ContainsKey(c.Name)).ToList();
				string sql = "INSERT INTO " + table + " (" + string.Join(", ", columns.Select(c => "[" + c.Name + "]").ToArray()) + ") VALUES (" +
					string.Join(", ", columns.Select((c, i) => "@p" + i).ToArray()) + "); SELECT LAST_INSERT_ID()";
				object id = _BusinessCore.DbEngine.ExecuteScalar(CommandType.Text, sql, columns.Select(c => values[c.Name]).ToArray());
				if (config.PrimaryKeyColumn.IsIdentity) values[config.PrimaryKeyColumn.Name] = Convert.ToInt32(id);
				if (config.GetColumn("Version") != null) values["Version"] = 0;
			}
			else if (state == EnumSaveState.STModified)
			{
				List<MappedColumn> columns = config.MappedColumns.Where(c => c.UpdateEnabled && values.ContainsKey(c.Name)).ToList();
				List<object> args = columns.Select(c => values[c.Name]).ToList();
				string sql = "UPDATE " + table + " SET " + string.Join(", ", columns.Select((c, i) => "[" + c.Name + "] = @p" + i).ToArray());
				bool versioned = config.GetColumn("Version") != null;
				if (versioned) sql += (columns.Count > 0 ? ", " : "") + "[Version] = [Version] + 1";
				args.Add(PrimaryKey);
				sql += " WHERE " + key + " = @p" + (args.Count - 1);
				if (versioned && checkVersion)
				{
					args.Add(GetInt("Version"));
					sql += " AND [Version] = @p" + (args.Count - 1);
				}
				if (_BusinessCore.DbEngine.ExecuteNonQuery(CommandType.Text, sql, args.ToArray()) == 0)
					throw new EObjectOldVersion(config.ObjectType + " " + PrimaryKey + " was saved by somebody else since it was read");
				if (versioned) values["Version"] = GetInt("Version") + 1;
			}
			state = EnumSaveState.STUnchanged;
			foreach (BasicCollection collection in childCollections)
				if (collection.IsLoaded) collection.SaveCollection(checkVersion);
		}
	}
}
