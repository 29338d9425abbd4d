using System;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// Kinds of page that a URL reference opens; stored as the number (URLReference.ReferenceType).
	/// </summary>
	public enum ReferenceType
	{
		/// <summary>
		/// The catalogue's page of a level.
		/// </summary>
		CATALOG = 1
	}

	/// <summary>
	/// The page under which the shop shows an object (ObjectType and IDObject: the owner's type and
	/// primary key): ReferenceType tells the kind of page, URLAddress the page's address or the key
	/// of a standard page (e.g. "CATALOGUE"), FileList the files of the page itself.
	/// LangInDependent: the same page in every language. Created by the owner's
	/// ISObject.AddNewUrlReference, stored by its Save.
	/// </summary>
	public class URLReference : BaseBusinessObject
	{
		public URLReference(BusinessCore core) : base(core, "URLReference") { }

		/// <summary>
		/// A new reference of the owner, which is saved already.
		/// </summary>
		internal URLReference(BaseBusinessObject owner) : this(owner.BusinessCore)
		{
			SetValue("ObjectType", owner.ObjectType);
			SetValue("IDObject", owner.PrimaryKey);
		}

		public bool LangInDependent
		{
			get { return GetBool("LangInDependent"); }
			set { SetValue("LangInDependent", value); }
		}

		/// <summary>
		/// One of ReferenceType's values.
		/// </summary>
		public short ReferenceType
		{
			get { return Convert.ToInt16(GetValue("ReferenceType") ?? (short)0); }
			set { SetValue("ReferenceType", value); }
		}

		public string URLAddress
		{
			get { return GetString("URLAddress"); }
			set { SetValue("URLAddress", value); }
		}

		/// <summary>
		/// The names of the page's own files (stored separated by ';'); none for a standard page.
		/// </summary>
		public string[] FileList
		{
			get
			{
				string files = GetString("FileList");
				return string.IsNullOrEmpty(files) ? new string[0] : files.Split(';');
			}
		}
	}
}
