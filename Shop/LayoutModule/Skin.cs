using System.Collections.Generic;
using System.Linq;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.BusinessLayer.BusinessConfig;

namespace Quaretix.InShop.LayoutModule
{
	/// <summary>
	/// A look of the shop: a template set and a colour schema, each with the skin's default one.
	/// </summary>
	public class Skin : BaseBusinessObject, ISObjectBase
	{
		TemplateSet _TemplateSet;
		TemplateSet _DefaultTemplateSet;
		Schema _Schema;
		Schema _DefaultSchema;
		SkinUsageConditionCollection _AllSkinUsageConditions;

		public Skin(BusinessCore core) : base(core, "Skin") { }

		public ISObject ISObject
		{
			get { return new ISObject(this); }
		}

		public string TextID
		{
			get { return ISObject.TextID; }
			set { ISObject.TextID = value; }
		}

		public string Name
		{
			get { return GetString("Name"); }
			set { SetValue("Name", value); }
		}

		/// <summary>
		/// Kept by the lists that show the skin; not stored.
		/// </summary>
		public object Tag { get; set; }

		public TemplateSet TemplateSet
		{
			get { return LayoutData.Reference(ref _TemplateSet, _BusinessCore, "TemplateSet", GetNullableInt("IDTemplateSet")); }
			set
			{
				_TemplateSet = value;
				SetValue("IDTemplateSet", value == null ? (object)null : value.PrimaryKey);
			}
		}

		public TemplateSet DefaultTemplateSet
		{
			get { return LayoutData.Reference(ref _DefaultTemplateSet, _BusinessCore, "TemplateSet", GetNullableInt("IDDefaultTemplateSet")); }
			set
			{
				_DefaultTemplateSet = value;
				SetValue("IDDefaultTemplateSet", value == null ? (object)null : value.PrimaryKey);
			}
		}

		public Schema Schema
		{
			get { return LayoutData.Reference(ref _Schema, _BusinessCore, "Schema", GetNullableInt("IDSchema")); }
			set
			{
				_Schema = value;
				SetValue("IDSchema", value == null ? (object)null : value.PrimaryKey);
			}
		}

		public Schema DefaultSchema
		{
			get { return LayoutData.Reference(ref _DefaultSchema, _BusinessCore, "Schema", GetNullableInt("IDDefaultSchema")); }
			set
			{
				_DefaultSchema = value;
				SetValue("IDDefaultSchema", value == null ? (object)null : value.PrimaryKey);
			}
		}

		/// <summary>
		/// The skin's conditions in every profile; saved with the skin.
		/// </summary>
		public SkinUsageConditionCollection AllSkinUsageConditions
		{
			get { return ChildCollection(ref _AllSkinUsageConditions, () => new SkinUsageConditionCollection(_BusinessCore, this)); }
		}

		/// <summary>
		/// Saves the skin; a condition saved with it is taken into the conditions of its profile,
		/// also where they were read before.
		/// </summary>
		public override void Save(bool checkVersion)
		{
			base.Save(checkVersion);
			if (_AllSkinUsageConditions != null && _AllSkinUsageConditions.IsLoaded)
				foreach (SkinUsageCondition condition in _AllSkinUsageConditions) condition.JoinProfile();
		}
	}

	public class SkinCollection : BasicCollection
	{
		public SkinCollection(BusinessCore core) : base(core, "Skin") { }
	}

	/// <summary>
	/// A set of page templates, with the colour schemata recommended for it.
	/// </summary>
	public class TemplateSet : BaseBusinessObject
	{
		BasicCollection _SchemaLinks;
		SchemaForTemplateSetCollection _Schemata;

		public TemplateSet(BusinessCore core) : base(core, "TemplateSet") { }

		public string Name
		{
			get { return GetString("Name"); }
		}

		/// <summary>
		/// The recommended schemata.
		/// </summary>
		public SchemaForTemplateSetCollection Schemata
		{
			get
			{
				if (_Schemata == null) _Schemata = new SchemaForTemplateSetCollection(this);
				return _Schemata;
			}
		}

		internal BasicCollection SchemaLinks
		{
			get
			{
				if (_SchemaLinks == null) _SchemaLinks = new BasicCollection(_BusinessCore, "TemplateSetSchema", this);
				return _SchemaLinks;
			}
		}
	}

	public class TemplateSetCollection : BasicCollection
	{
		public TemplateSetCollection(BusinessCore core) : base(core, "TemplateSet") { }
	}

	/// <summary>
	/// A schema recommended for a template set.
	/// </summary>
	internal class TemplateSetSchema : BaseBusinessObject
	{
		public TemplateSetSchema(BusinessCore core) : base(core, "TemplateSetSchema") { }

		public int IDSchema
		{
			get { return GetInt("IDSchema"); }
		}
	}

	/// <summary>
	/// A colour schema: a directory of layout stylesheets, one file (PossibleSchemata[i]) for each
	/// of its layouts (LayoutIdentifiers[i]), stored in the SQL file system under the hash of
	/// Directory + "/" + the file name.
	/// </summary>
	public class Schema : BaseBusinessObject, ISObjectBase
	{
		BasicCollection _Layouts;
		BasicCollection _ImageAssignments;

		public Schema(BusinessCore core) : base(core, "Schema") { }

		public ISObject ISObject
		{
			get { return new ISObject(this); }
		}

		public string TextID
		{
			get { return ISObject.TextID; }
			set { ISObject.TextID = value; }
		}

		/// <summary>
		/// Kept by the lists that show the schema; not stored.
		/// </summary>
		public object Tag { get; set; }

		public string Directory
		{
			get { return GetString("Directory"); }
		}

		/// <summary>
		/// The layout last chosen for the schema.
		/// </summary>
		public Layout SelectedLayout
		{
			get { return (Layout)GetInt("SelectedLayout"); }
			set { SetValue("SelectedLayout", (int)value); }
		}

		/// <summary>
		/// The file name of the stylesheet of the selected layout.
		/// </summary>
		public string FilesPath
		{
			get { return GetString("FilesPath"); }
			set { SetValue("FilesPath", value); }
		}

		public List<Layout> LayoutIdentifiers
		{
			get { return Layouts.Cast<SchemaLayout>().Select(l => l.Layout).ToList(); }
		}

		/// <summary>
		/// The stylesheet file names, in the order of LayoutIdentifiers.
		/// </summary>
		public List<string> PossibleSchemata
		{
			get { return Layouts.Cast<SchemaLayout>().Select(l => l.FileName).ToList(); }
		}

		internal BasicCollection Layouts
		{
			get { return ChildCollection(ref _Layouts, () => new BasicCollection(_BusinessCore, "SchemaLayout", this)); }
		}

		internal BasicCollection ImageAssignments
		{
			get { return ChildCollection(ref _ImageAssignments, () => new BasicCollection(_BusinessCore, "ImageAssignment", this)); }
		}

		SchemaLayout GetLayout(Layout layout)
		{
			return Layouts.Cast<SchemaLayout>().FirstOrDefault(l => l.Layout == layout);
		}

		/// <summary>
		/// True where the layout's whole stylesheet was imported into the schema: its own file is
		/// then complete and has no original to change.
		/// </summary>
		public bool IsInsertedLayoutCss(Layout layout)
		{
			SchemaLayout schemaLayout = GetLayout(layout);
			return schemaLayout != null && schemaLayout.InsertedCss;
		}

		/// <summary>
		/// The path of the full base stylesheet of the layout, which the schema's own file changes,
		/// e.g. "original/layout_a.css"; empty for a layout that the schema does not have.
		/// </summary>
		public string GetOriginalCssFile(Layout layout)
		{
			SchemaLayout schemaLayout = GetLayout(layout);
			return schemaLayout == null ? string.Empty : "original/" + schemaLayout.FileName;
		}

		/// <summary>
		/// Before the schema is saved: an unchanged schema is read again so that the save starts
		/// from the newest row.
		/// </summary>
		public void AssignForUpdate()
		{
			PrepareForUpdate();
		}

		/// <summary>
		/// Saves a copy of the schema in the given directory, not built in, with the schema's
		/// layouts and image assignments. Its stylesheet files are not copied here
		/// (DSG_LayoutModule_CloneSchemeFiles does that).
		/// </summary>
		public Schema Clone(string directory)
		{
			Schema clone = new Schema(_BusinessCore);
			foreach (MappedColumn column in ObjectConfig.MappedColumns)
				if (!column.IsPrimaryKey && column.Name != "Version" && column.Name != "ExternalID") clone.SetValue(column.Name, GetValue(column.Name));
			clone.SetValue("Directory", directory);
			clone.ISObject.BuiltIn = false;
			foreach (SchemaLayout layout in Layouts)
				clone.Layouts.Add(layout.Copy());
			foreach (ImageAssignment assignment in ImageAssignments)
				clone.ImageAssignments.Add(assignment.Copy());
			clone.Save();
			return clone;
		}
	}

	public class SchemaCollection : BasicCollection
	{
		public SchemaCollection(BusinessCore core) : base(core, "Schema") { }
	}

	/// <summary>
	/// The schemata recommended for a template set.
	/// </summary>
	public class SchemaForTemplateSetCollection : BasicCollection
	{
		readonly TemplateSet _TemplateSet;

		public SchemaForTemplateSetCollection(TemplateSet templateSet) : base(new SchemaCollection(templateSet.BusinessCore))
		{
			_TemplateSet = templateSet;
		}

		protected override bool Accepts(BaseBusinessObject item)
		{
			return _TemplateSet.SchemaLinks.Cast<TemplateSetSchema>().Any(l => l.IDSchema == item.PrimaryKey);
		}
	}

	/// <summary>
	/// A layout of a schema and the file name of its stylesheet.
	/// </summary>
	internal class SchemaLayout : BaseBusinessObject
	{
		public SchemaLayout(BusinessCore core) : base(core, "SchemaLayout") { }

		public Layout Layout
		{
			get { return (Layout)GetInt("Layout"); }
		}

		public string FileName
		{
			get { return GetString("FileName"); }
		}

		public bool InsertedCss
		{
			get { return GetBool("InsertedCss"); }
		}

		public SchemaLayout Copy()
		{
			SchemaLayout copy = new SchemaLayout(_BusinessCore);
			copy.SetValue("Layout", GetValue("Layout"));
			copy.SetValue("FileName", GetValue("FileName"));
			copy.SetValue("InsertedCss", GetValue("InsertedCss"));
			return copy;
		}
	}
}
