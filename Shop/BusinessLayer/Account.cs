using System.Linq;
using Quaretix.InShop.BusinessLayer.BusinessConfig;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// The kinds of the shop's accounts; the value is the RoleType of a role (table Roles).
	/// </summary>
	public enum EnumRole
	{
		Customers = 1
	}

	/// <summary>
	/// A role that accounts have, of one kind (RoleType).
	/// </summary>
	public class Role : BaseBusinessObject
	{
		public Role(BusinessCore core) : base(core, "Role") { }

		public EnumRole RoleType
		{
			get { return (EnumRole)GetInt("RoleType"); }
		}

		public string Name
		{
			get { return GetString("Name"); }
		}
	}

	/// <summary>
	/// An account of the shop (its login Username) and the subject it belongs to, a person or a
	/// firm. Its save saves the subject first.
	/// </summary>
	public class Account : BaseBusinessObject
	{
		Subject _Subject;
		Role _AccountRole;

		public Account(BusinessCore core) : base(core, "Account") { }

		/// <summary>
		/// Empty until set.
		/// </summary>
		public string Username
		{
			get { return GetString("Username") ?? string.Empty; }
			set { SetValue("Username", value); }
		}

		/// <summary>
		/// Null for an account without a subject.
		/// </summary>
		public Subject Subject
		{
			get { return BusinessObjects.Reference(ref _Subject, _BusinessCore, "Subject", GetNullableInt("IDSubject")); }
		}

		/// <summary>
		/// Gives the account a new subject, saved with the account.
		/// </summary>
		public void CreateNewSubject()
		{
			_Subject = new Subject(_BusinessCore);
		}

		public Role AccountRole
		{
			get { return BusinessObjects.Reference(ref _AccountRole, _BusinessCore, "Role", GetNullableInt("IDRole")); }
			set
			{
				_AccountRole = value;
				SetValue("IDRole", value == null ? (object)null : value.PrimaryKey);
			}
		}

		/// <summary>
		/// The account is to be sent to the shop on the server by the next upload.
		/// </summary>
		public void MarkAsSend()
		{
			SetValue("ToSend", true);
		}

		/// <summary>
		/// Saves the subject and then the account; an account signed as deleted takes its subject
		/// with it.
		/// </summary>
		public override void Save(bool checkVersion)
		{
			Subject subject = Subject;
			if (IsSignedAsDeleted)
			{
				base.Save(checkVersion);
				if (subject != null)
				{
					subject.SignedAsDeleted(subject.PrimaryKey == 0);
					subject.Save(checkVersion);
				}
				return;
			}
			if (subject != null)
			{
				subject.Save(checkVersion);
				SetValue("IDSubject", subject.PrimaryKey);
			}
			base.Save(checkVersion);
		}
	}

	/// <summary>
	/// A person (its contact address) or a firm (Firm, with the address of its contact person).
	/// Its save saves the address and the firm first.
	/// </summary>
	public class Subject : BaseBusinessObject
	{
		ContactAddress _ContactAddress;
		Firm _Firm;

		public Subject(BusinessCore core) : base(core, "Subject") { }

		public ContactAddress ContactAddress
		{
			get { return BusinessObjects.Reference(ref _ContactAddress, _BusinessCore, "ContactAddress", GetNullableInt("IDContactAddress")); }
		}

		/// <summary>
		/// Null for a person.
		/// </summary>
		public Firm Firm
		{
			get { return BusinessObjects.Reference(ref _Firm, _BusinessCore, "Firm", GetNullableInt("IDFirm")); }
		}

		public void CreateNewContactAddress()
		{
			_ContactAddress = new ContactAddress(_BusinessCore);
		}

		/// <summary>
		/// Makes the subject a firm.
		/// </summary>
		public void CreateNewFirm()
		{
			_Firm = new Firm(_BusinessCore);
		}

		public override void Save(bool checkVersion)
		{
			ContactAddress address = ContactAddress;
			Firm firm = Firm;
			if (IsSignedAsDeleted)
			{
				base.Save(checkVersion);
				foreach (BaseBusinessObject part in new BaseBusinessObject[] { address, firm }.Where(p => p != null))
				{
					part.SignedAsDeleted(part.PrimaryKey == 0);
					part.Save(checkVersion);
				}
				return;
			}
			if (address != null)
			{
				address.Save(checkVersion);
				SetValue("IDContactAddress", address.PrimaryKey);
			}
			if (firm != null)
			{
				firm.Save(checkVersion);
				SetValue("IDFirm", firm.PrimaryKey);
			}
			base.Save(checkVersion);
		}
	}

	/// <summary>
	/// The name, address and contacts of a person.
	/// </summary>
	public class ContactAddress : BaseBusinessObject
	{
		public ContactAddress(BusinessCore core) : base(core, "ContactAddress") { }

		public string FirstName
		{
			get { return GetString("FirstName"); }
			set { SetValue("FirstName", value); }
		}

		public string Surname
		{
			get { return GetString("Surname"); }
			set { SetValue("Surname", value); }
		}

		public string Street
		{
			get { return GetString("Street"); }
			set { SetValue("Street", value); }
		}

		public string City
		{
			get { return GetString("City"); }
			set { SetValue("City", value); }
		}

		public string ZIP
		{
			get { return GetString("ZIP"); }
			set { SetValue("ZIP", value); }
		}

		public string Email
		{
			get { return GetString("Email"); }
			set { SetValue("Email", value); }
		}

		public string Phone
		{
			get { return GetString("Phone"); }
			set { SetValue("Phone", value); }
		}
	}

	/// <summary>
	/// A firm: its name, registration number (CompanyID, IČ) and VAT number (VATID, DIČ).
	/// </summary>
	public class Firm : BaseBusinessObject
	{
		public Firm(BusinessCore core) : base(core, "Firm") { }

		/// <summary>
		/// Empty until set.
		/// </summary>
		public string CompanyName
		{
			get { return GetString("CompanyName") ?? string.Empty; }
			set { SetValue("CompanyName", value); }
		}

		public string CompanyID
		{
			get { return GetString("CompanyID"); }
			set { SetValue("CompanyID", value); }
		}

		public string VATID
		{
			get { return GetString("VATID"); }
			set { SetValue("VATID", value); }
		}
	}

	/// <summary>
	/// What the business core gives of accounts.
	/// </summary>
	public static class AccountsBusinessCore
	{
		/// <summary>
		/// A new account without a subject, not saved yet.
		/// </summary>
		public static Account CreateAccount(this BusinessCore core)
		{
			return new Account(core);
		}

		/// <summary>
		/// The role of that kind; null when there is none.
		/// </summary>
		public static Role GetRole(this BusinessCore core, EnumRole role)
		{
			return new BasicCollection(core, "Role").Cast<Role>().FirstOrDefault(r => r.RoleType == role);
		}
	}

	/// <summary>
	/// Objects that other objects point at by their keys.
	/// </summary>
	static class BusinessObjects
	{
		/// <summary>
		/// The object of the type and key; null when there is none.
		/// </summary>
		public static BaseBusinessObject Find(BusinessCore core, string objectType, int key)
		{
			BasicCollection collection = new BasicCollection(core, objectType);
			collection.DynamicSql.FilterRoot.AddFilterValue(new QueryConstraint { SqlExpression = "[" + core.Config.GetObjectConfig(objectType).PrimaryKeyColumn.Name + "]" }).Value = key;
			return collection.Count > 0 ? collection[0] : null;
		}

		/// <summary>
		/// The object that the key points at, kept in cache while the key stays the same; without
		/// a key, the object created for the owner (cache) until the owner's save links it.
		/// </summary>
		public static T Reference<T>(ref T cache, BusinessCore core, string objectType, int? key) where T : BaseBusinessObject
		{
			if (key == null) return cache;
			if (cache == null || cache.PrimaryKey != key.Value) cache = (T)Find(core, objectType, key.Value);
			return cache;
		}
	}
}
