using System;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.BusinessLayer.BusinessConfig;
using Quaretix.InShop.BusinessLayer.DynSql;

namespace Quaretix.InShop.LayoutModule
{
	/// <summary>
	/// A named place for an image in the shop's pages (the stylesheets refer to it by Name). Which
	/// image fills it is assigned per schema and language.
	/// </summary>
	public class ImageIdentifier : BaseBusinessObject
	{
		Image _SelectedImage;
		ImageAssignment _Assignment;
		bool _SelectedImageRead;

		public ImageIdentifier(BusinessCore core) : base(core, "ImageIdentifier") { }

		public int IDImageIdentifier
		{
			get { return PrimaryKey; }
		}

		public string Name
		{
			get { return GetString("Name"); }
		}

		public string Description
		{
			get { return GetString("Description"); }
		}

		/// <summary>
		/// One of Priority's values, or 1 for an identifier that is identical to another one.
		/// </summary>
		public int Priority
		{
			get { return GetInt("Priority"); }
		}

		/// <summary>
		/// The image assigned to the identifier in the schema of BusinessCore.ActiveSkin and in
		/// BusinessCore.ActiveLanguage, as they were at the first read; null when there is none.
		/// </summary>
		public Image SelectedImage
		{
			get
			{
				if (!_SelectedImageRead)
				{
					_Assignment = FindAssignment();
					_SelectedImage = _Assignment == null ? null : (Image)LayoutData.Find(_BusinessCore, "LayoutImage", _Assignment.IDImage);
					_SelectedImageRead = true;
				}
				return _SelectedImage;
			}
		}

		ImageAssignment FindAssignment()
		{
			Skin skin = _BusinessCore.ActiveSkin as Skin;
			if (skin == null || skin.Schema == null) return null;
			return (ImageAssignment)new BasicCollection(_BusinessCore, "ImageAssignment").Filter("IDImageIdentifier", PrimaryKey)
				.Filter("IDSchema", skin.Schema.PrimaryKey).Filter("IDLanguage", _BusinessCore.ActiveLanguage.IDLanguage).FirstItem();
		}

		/// <summary>
		/// A new image becomes the selected one; its Save saves it and assigns it.
		/// </summary>
		public void CreateImage()
		{
			UpdateImage(new Image(_BusinessCore));
		}

		/// <summary>
		/// The image becomes the selected one; its Save assigns it.
		/// </summary>
		public void UpdateImage(Image image)
		{
			if (SelectedImage != null) SelectedImage.PendingAssignment = null;
			if (_Assignment == null)
			{
				Skin skin = (Skin)_BusinessCore.ActiveSkin;
				_Assignment = new ImageAssignment(_BusinessCore);
				_Assignment.SetValue("IDImageIdentifier", PrimaryKey);
				_Assignment.SetValue("IDSchema", skin.Schema.PrimaryKey);
				_Assignment.SetValue("IDLanguage", _BusinessCore.ActiveLanguage.IDLanguage);
			}
			image.PendingAssignment = _Assignment;
			_SelectedImage = image;
		}

		/// <summary>
		/// The identifier loses its image at once; the image itself stays.
		/// </summary>
		public void DeleteImage()
		{
			if (SelectedImage != null) SelectedImage.PendingAssignment = null;
			if (_Assignment != null)
			{
				_Assignment.SignedAsDeleted(false);
				_Assignment.Save();
			}
			_Assignment = null;
			_SelectedImage = null;
		}
	}

	/// <summary>
	/// The image identifiers, those of one priority (Priority) or all (int.MinValue).
	/// </summary>
	public class ImageIdentifierCollection : BasicCollection
	{
		int _Priority = int.MinValue;
		bool _OrderByPriority;

		public ImageIdentifierCollection(BusinessCore core) : base(core, "ImageIdentifier") { }

		public int Priority
		{
			get { return _Priority; }
			set { _Priority = value; }
		}

		public bool OrderByPriority
		{
			get { return _OrderByPriority; }
			set
			{
				_OrderByPriority = value;
				DynamicSql.Ordering.Clear();
				if (value) DynamicSql.Ordering.Add(new Ordering(new QueryConstraint { Constraint = "ImageIdentifierPriority", SqlExpression = "[Priority]" }));
				if (IsLoaded) Refresh();
			}
		}

		protected override bool Accepts(BaseBusinessObject item)
		{
			return _Priority == int.MinValue || ((ImageIdentifier)item).Priority == _Priority;
		}
	}

	/// <summary>
	/// An image of a schema: Guid is the id of its file in the SQL file system, Path the file's
	/// name or the image's address.
	/// </summary>
	public class Image : BaseBusinessObject, ISObjectBase
	{
		Schema _Schema;

		public Image(BusinessCore core) : base(core, "LayoutImage") { }

		public ISObject ISObject
		{
			get { return new ISObject(this); }
		}

		public string TextID
		{
			get { return ISObject.TextID; }
		}

		public string Guid
		{
			get { return GetString("Guid"); }
			set { SetValue("Guid", value); }
		}

		public string Path
		{
			get { return GetString("Path"); }
			set { SetValue("Path", value); }
		}

		/// <summary>
		/// The schema the image was given to.
		/// </summary>
		public Schema Schema
		{
			get { return LayoutData.Reference(ref _Schema, _BusinessCore, "Schema", GetNullableInt("IDSchema")); }
			set
			{
				_Schema = value;
				SetValue("IDSchema", value == null ? (object)null : value.PrimaryKey);
			}
		}

		/// <summary>
		/// Int32.MinValue: the file's own width.
		/// </summary>
		public int Width
		{
			get { return GetNullableInt("Width") ?? Int32.MinValue; }
			set { SetValue("Width", value == Int32.MinValue ? (object)null : value); }
		}

		/// <summary>
		/// Int32.MinValue: the file's own height.
		/// </summary>
		public int Height
		{
			get { return GetNullableInt("Height") ?? Int32.MinValue; }
			set { SetValue("Height", value == Int32.MinValue ? (object)null : value); }
		}

		/// <summary>
		/// The assignment to an identifier that the next save makes.
		/// </summary>
		internal ImageAssignment PendingAssignment { get; set; }

		public override void Save(bool checkVersion)
		{
			base.Save(checkVersion);
			if (PendingAssignment != null && GetTotalSaveState() != EnumSaveState.STDeleted)
			{
				PendingAssignment.SetValue("IDImage", PrimaryKey);
				PendingAssignment.Save(checkVersion);
				PendingAssignment = null;
			}
		}
	}

	/// <summary>
	/// The image that fills an identifier in a schema and a language.
	/// </summary>
	internal class ImageAssignment : BaseBusinessObject
	{
		public ImageAssignment(BusinessCore core) : base(core, "ImageAssignment") { }

		public int IDImage
		{
			get { return GetInt("IDImage"); }
		}

		public ImageAssignment Copy()
		{
			ImageAssignment copy = new ImageAssignment(_BusinessCore);
			copy.SetValue("IDImageIdentifier", GetValue("IDImageIdentifier"));
			copy.SetValue("IDLanguage", GetValue("IDLanguage"));
			copy.SetValue("IDImage", GetValue("IDImage"));
			return copy;
		}
	}
}
