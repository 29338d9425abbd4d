using System.Linq;

namespace Quaretix.InShop.BusinessLayer
{
	/// <summary>
	/// A category of the shop's catalogue; its names are kept per language (LevelLangAttrs).
	/// </summary>
	public class Level : BaseBusinessObject, ISObjectBase
	{
		BasicCollection _ChildLevels;
		BasicCollection _LevelLangAttrs;

		public Level(BusinessCore core) : base(core, "Level") { }

		public ISObject ISObject
		{
			get { return new ISObject(this); }
		}

		public int? IDParentLevel
		{
			get { return GetNullableInt("IDParentLevel"); }
		}

		public BasicCollection ChildLevels
		{
			get { return ChildCollection(ref _ChildLevels, () => new BasicCollection(_BusinessCore, "Level", this)); }
		}

		public BasicCollection LevelLangAttrs
		{
			get { return ChildCollection(ref _LevelLangAttrs, () => new BasicCollection(_BusinessCore, "LevelLangAttr", this)); }
		}

		/// <summary>
		/// The level's texts in the active language; null when it has none there.
		/// </summary>
		public LevelLangAttr SelectedLevelLangAttrs
		{
			get
			{
				int idLanguage = _BusinessCore.ActiveLanguage.IDLanguage;
				return LevelLangAttrs.Cast<LevelLangAttr>().FirstOrDefault(a => a.IDLanguage == idLanguage);
			}
		}

		public string Name
		{
			get { return SelectedLevelLangAttrs == null ? null : SelectedLevelLangAttrs.Name; }
		}
	}

	/// <summary>
	/// The texts of a level in one language.
	/// </summary>
	public class LevelLangAttr : BaseBusinessObject
	{
		public LevelLangAttr(BusinessCore core) : base(core, "LevelLangAttr") { }

		public int IDLanguage
		{
			get { return GetInt("IDLanguage"); }
			set { SetValue("IDLanguage", value); }
		}

		public string Name
		{
			get { return GetString("Name"); }
			set { SetValue("Name", value); }
		}
	}

	public class Manufacturer : BaseBusinessObject
	{
		public Manufacturer(BusinessCore core) : base(core, "Manufacturer") { }

		public string Name
		{
			get { return GetString("Name"); }
			set { SetValue("Name", value); }
		}
	}
}
