using System.Collections.Generic;
using System.Linq;
using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.LayoutModule
{
	/// <summary>
	/// A profile of the shop: its languages and the conditions under which each skin is used.
	/// BusinessCore.ActiveProfile is one of these (ObjectType "Profile").
	/// </summary>
	public class Profile : BaseBusinessObject, ISObjectBase
	{
		ProfileLanguageCollection _ProfileLanguages;
		SkinUsageConditionCollection _AllSkinUsageConditions;
		SkinUsageConditionCollection _SelectedSkinUsageConditions;
		readonly List<SkinUsageCondition> deletedConditions = new List<SkinUsageCondition>();

		public Profile(BusinessCore core) : base(core, "Profile") { }

		public ISObject ISObject
		{
			get { return new ISObject(this); }
		}

		/// <summary>
		/// The category that the shop shows first; null when none is set.
		/// </summary>
		public Level DefaultLevel
		{
			get
			{
				int? id = GetNullableInt("IDDefaultLevel");
				return id == null ? null : new BasicCollection(_BusinessCore, "Level").Cast<Level>().FirstOrDefault(l => l.PrimaryKey == id);
			}
		}

		public ProfileLanguageCollection ProfileLanguages
		{
			get { return ChildCollection(ref _ProfileLanguages, () => new ProfileLanguageCollection(_BusinessCore, this)); }
		}

		/// <summary>
		/// The conditions of every skin in this profile; saved with the profile.
		/// </summary>
		public SkinUsageConditionCollection AllSkinUsageConditions
		{
			get { return ChildCollection(ref _AllSkinUsageConditions, () => new SkinUsageConditionCollection(_BusinessCore, this)); }
		}

		/// <summary>
		/// The conditions of BusinessCore.ActiveSkin among AllSkinUsageConditions.
		/// </summary>
		public SkinUsageConditionCollection SelectedSkinUsageConditions
		{
			get
			{
				if (_SelectedSkinUsageConditions == null) _SelectedSkinUsageConditions = new ActiveSkinUsageConditionCollection(AllSkinUsageConditions);
				return _SelectedSkinUsageConditions;
			}
		}

		/// <summary>
		/// The condition is deleted by the profile's next save; till then it stays in the
		/// profile's conditions, so that rows and open forms keep their items.
		/// </summary>
		public void DeleteSkinUsageCondition(SkinUsageCondition condition)
		{
			deletedConditions.Add(condition);
		}

		/// <summary>
		/// A condition saved through its skin joins the profile's conditions where they were read
		/// before; conditions not read yet will be read with it.
		/// </summary>
		internal void TakeSavedCondition(SkinUsageCondition condition)
		{
			if (_AllSkinUsageConditions != null && _AllSkinUsageConditions.IsLoaded
				&& !_AllSkinUsageConditions.AllItems.Any(c => c.PrimaryKey == condition.PrimaryKey))
				_AllSkinUsageConditions.Add(condition);
		}

		public override void Save(bool checkVersion)
		{
			foreach (SkinUsageCondition condition in deletedConditions) condition.SignedAsDeleted(false);
			deletedConditions.Clear();
			base.Save(checkVersion);
		}

		/// <summary>
		/// The condition is inserted by the profile's next save.
		/// </summary>
		public void AddNewSkinUsageCondition(SkinUsageCondition condition)
		{
			AllSkinUsageConditions.Add(condition);
		}

		/// <summary>
		/// The changed condition is saved by the profile's next save; one read elsewhere is taken
		/// into the profile's conditions.
		/// </summary>
		public void EditSkinUsageCondition(SkinUsageCondition condition)
		{
			if (!AllSkinUsageConditions.AllItems.Contains(condition)) AllSkinUsageConditions.Add(condition);
		}

		class ActiveSkinUsageConditionCollection : SkinUsageConditionCollection
		{
			public ActiveSkinUsageConditionCollection(SkinUsageConditionCollection parent) : base(parent) { }

			protected override bool Accepts(BaseBusinessObject item)
			{
				return _BusinessCore.ActiveSkin != null && ((SkinUsageCondition)item).IDSkin == _BusinessCore.ActiveSkin.PrimaryKey;
			}
		}
	}

	public class ProfileCollection : BasicCollection
	{
		public ProfileCollection(BusinessCore core) : base(core, "Profile") { }
	}

	/// <summary>
	/// A language offered by a profile; one of them is the profile's default.
	/// </summary>
	public class ProfileLanguage : BaseBusinessObject
	{
		public ProfileLanguage(BusinessCore core) : base(core, "ProfileLanguage") { }

		public int IDLanguage
		{
			get { return GetInt("IDLanguage"); }
			set { SetValue("IDLanguage", value); }
		}

		public Language Language
		{
			get { return _BusinessCore.GetLanguage(IDLanguage); }
		}

		public bool IsDefault
		{
			get { return GetBool("IsDefault"); }
			set { SetValue("IsDefault", value); }
		}
	}

	public class ProfileLanguageCollection : BasicCollection
	{
		public ProfileLanguageCollection(BusinessCore core, Profile profile) : base(core, "ProfileLanguage", profile) { }

		/// <summary>
		/// Null when the profile has no default language.
		/// </summary>
		public ProfileLanguage FindDefaultInProfile()
		{
			return this.Cast<ProfileLanguage>().FirstOrDefault(l => l.IsDefault);
		}
	}

	/// <summary>
	/// When a skin is used in a profile: by default (IsDefault), or for a level (category), a
	/// manufacturer or a language; an empty one of these applies to all.
	/// </summary>
	public class SkinUsageCondition : BaseBusinessObject
	{
		Profile _Profile;
		Skin _Skin;
		Level _Level;
		Manufacturer _Manufacturer;

		public SkinUsageCondition(BusinessCore core) : base(core, "SkinUsageCondition") { }

		public int IDSkin
		{
			get { return GetInt("IDSkin"); }
		}

		public Profile Profile
		{
			get { return LayoutData.Reference(ref _Profile, _BusinessCore, "Profile", GetNullableInt("IDProfile")); }
			set
			{
				_Profile = value;
				SetValue("IDProfile", value == null ? (object)null : value.PrimaryKey);
			}
		}

		public Skin Skin
		{
			get { return LayoutData.Reference(ref _Skin, _BusinessCore, "Skin", GetNullableInt("IDSkin")); }
			set
			{
				_Skin = value;
				SetValue("IDSkin", value == null ? (object)null : value.PrimaryKey);
			}
		}

		public bool IsDefault
		{
			get { return GetBool("IsDefault"); }
			set { SetValue("IsDefault", value); }
		}

		/// <summary>
		/// The saved condition is among the conditions of the profile object it was given.
		/// </summary>
		internal void JoinProfile()
		{
			if (_Profile != null) _Profile.TakeSavedCondition(this);
		}

		/// <summary>
		/// Null: every level.
		/// </summary>
		public Level Level
		{
			get { return LayoutData.Reference(ref _Level, _BusinessCore, "Level", GetNullableInt("IDLevel")); }
			set
			{
				_Level = value;
				SetValue("IDLevel", value == null ? (object)null : value.PrimaryKey);
			}
		}

		/// <summary>
		/// Null: every manufacturer.
		/// </summary>
		public Manufacturer Manufacturer
		{
			get { return LayoutData.Reference(ref _Manufacturer, _BusinessCore, "Manufacturer", GetNullableInt("IDManufacturer")); }
			set
			{
				_Manufacturer = value;
				SetValue("IDManufacturer", value == null ? (object)null : value.PrimaryKey);
			}
		}

		/// <summary>
		/// Null: every language.
		/// </summary>
		public Language Language
		{
			get
			{
				int? id = GetNullableInt("IDLanguage");
				return id == null ? null : _BusinessCore.GetLanguage(id.Value);
			}
			set { SetValue("IDLanguage", value == null ? (object)null : value.IDLanguage); }
		}
	}

	/// <summary>
	/// The conditions of a profile or of a skin.
	/// </summary>
	public class SkinUsageConditionCollection : BasicCollection
	{
		public SkinUsageConditionCollection(BusinessCore core, BaseBusinessObject owner) : base(core, "SkinUsageCondition", owner) { }

		protected SkinUsageConditionCollection(SkinUsageConditionCollection parent) : base(parent) { }
	}
}
