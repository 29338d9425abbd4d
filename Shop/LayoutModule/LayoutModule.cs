using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.BusinessLayer.BusinessConfig;
using Quaretix.InShop.BusinessLayer.DynSql;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Logging;
using Quaretix.InShop.Modules.CacheManager;

namespace Quaretix.InShop.LayoutModule
{
	/// <summary>
	/// The page layouts of a colour schema, in the order of their captions (1477-1482) and of the
	/// designer's layout pictures. Stored as the number.
	/// </summary>
	public enum Layout { A, B, C, D, E, F }

	/// <summary>
	/// Priorities of image identifiers as the image lists filter them; VsechnyObrazky lets every
	/// identifier through. An identifier of priority 1 is identical to another one.
	/// </summary>
	public enum Priority { BezOdkazu = 2, SOdkazem = 3, Video = 4, NenahraneNaWeb = 5, VsechnyObrazky = int.MinValue }

	/// <summary>
	/// What an image file holds: image data, or the address of an image (a ".url" file).
	/// </summary>
	public enum ImageType { Image = 0, URLImage = 1 }

	/// <summary>
	/// The layout business library: profiles, skins, template sets, colour schemata, their images,
	/// and the shop's tags and user texts.
	/// </summary>
	public class LayoutModule
	{
		readonly DbEngine _DbEngine;
		readonly BusinessCore _BusinessCore;

		/// <summary>
		/// The log and the cache are taken as the designer's modules pass them; nothing here uses
		/// them yet.
		/// </summary>
		public LayoutModule(DbEngine dbEngine, LogObject logObject, CacheManager cacheManager, BusinessCore businessCore)
		{
			_DbEngine = dbEngine;
			_BusinessCore = businessCore;
		}

		public BusinessCore Core
		{
			get { return _BusinessCore; }
		}

		public ProfileCollection GetProfiles()
		{
			return new ProfileCollection(_BusinessCore);
		}

		public SkinCollection GetAllSkins()
		{
			return new SkinCollection(_BusinessCore);
		}

		public TemplateSetCollection GetTemplateSets()
		{
			return new TemplateSetCollection(_BusinessCore);
		}

		public SchemaCollection GetSchemata()
		{
			return new SchemaCollection(_BusinessCore);
		}

		/// <summary>
		/// Each identifier's SelectedImage is the image of the active skin's schema in the active
		/// language, so BusinessCore.ActiveSkin is set first.
		/// </summary>
		public ImageIdentifierCollection GetAllImageIdentifiers()
		{
			return new ImageIdentifierCollection(_BusinessCore);
		}

		/// <summary>
		/// Null for an id that no image has.
		/// </summary>
		public Image GetImage(int idImage)
		{
			return (Image)LayoutData.Find(_BusinessCore, "LayoutImage", idImage);
		}

		/// <summary>
		/// The image whose ISObject.ExternalID is the given one; null when there is none.
		/// </summary>
		public Image GetImage(string externalID)
		{
			return (Image)new BasicCollection(_BusinessCore, "LayoutImage").Filter("ExternalID", externalID).FirstItem();
		}

		/// <summary>
		/// A new image, saved by its Save.
		/// </summary>
		public Image CreateImage()
		{
			return new Image(_BusinessCore);
		}

		/// <summary>
		/// A new condition, saved with the profile or the skin whose collection it is added to.
		/// </summary>
		public SkinUsageCondition CreateSkinUsageCondition()
		{
			return new SkinUsageCondition(_BusinessCore);
		}

		/// <summary>
		/// Whether anything but the given identifier, in the given schema and language, uses the
		/// image: another identifier, or the same one in another schema or language.
		/// </summary>
		public bool IsImageUsedByOtherIdentifier(Image image, ImageIdentifier imageIdentifier, Schema schema, Language language)
		{
			object count = _DbEngine.ExecuteScalar(CommandType.Text,
				"SELECT COUNT(*) FROM [ImageAssignments] WHERE [IDImage] = @p0 AND NOT ([IDImageIdentifier] = @p1 AND [IDSchema] = @p2 AND [IDLanguage] = @p3)",
				image.PrimaryKey, imageIdentifier.PrimaryKey, schema.PrimaryKey, language.IDLanguage);
			return Convert.ToInt32(count) > 0;
		}

		/// <summary>
		/// The tag of the given TextID, whichever group holds it; null when there is none.
		/// </summary>
		public Tag GetTag(string textID)
		{
			return (Tag)new BasicCollection(_BusinessCore, "Tag").Filter("TextID", textID).FirstItem();
		}

		public TagGroupsCollection GetTagGroups()
		{
			return new TagGroupsCollection(_BusinessCore);
		}

		/// <summary>
		/// The tag group of the given TextID; null when there is none.
		/// </summary>
		public TagGroups GetTagGroups(string textID)
		{
			return GetTagGroups().FindTagGroup(textID);
		}

		/// <summary>
		/// The text group of the given TextID; null when there is none.
		/// </summary>
		public TextGroup GetTextGroup(string textID)
		{
			return (TextGroup)new BasicCollection(_BusinessCore, "TextGroup").Filter("TextID", textID).FirstItem();
		}

		/// <summary>
		/// The user text of the given identifier, whichever group holds it; null when there is
		/// none.
		/// </summary>
		public UserText GetUserText(string userTextIdentifier)
		{
			return (UserText)new BasicCollection(_BusinessCore, "UserText").Filter("TextID", userTextIdentifier).FirstItem();
		}

		/// <summary>
		/// A new user text, saved by its Save.
		/// </summary>
		public UserText CreateUserText()
		{
			return new UserText(_BusinessCore);
		}
	}

	/// <summary>
	/// Queries of the layout objects: collections filtered by a column's value.
	/// </summary>
	internal static class LayoutData
	{
		/// <summary>
		/// Keeps the items whose column equals the value (IS NULL for null).
		/// </summary>
		public static BasicCollection Filter(this BasicCollection collection, string column, object value)
		{
			collection.DynamicSql.FilterRoot.AddFilterValue(new QueryConstraint { SqlExpression = "[" + column + "]" }).Value = value;
			return collection;
		}

		public static BaseBusinessObject FirstItem(this BasicCollection collection)
		{
			return collection.Count > 0 ? collection[0] : null;
		}

		/// <summary>
		/// The object of the given type and primary key; null when there is none.
		/// </summary>
		public static BaseBusinessObject Find(BusinessCore core, string objectType, int? primaryKey)
		{
			if (primaryKey == null) return null;
			BasicCollection collection = new BasicCollection(core, objectType);
			return collection.Filter(core.Config.GetObjectConfig(objectType).PrimaryKeyColumn.Name, primaryKey.Value).FirstItem();
		}

		/// <summary>
		/// The object that a foreign key points at, kept in cache while the key stays the same.
		/// </summary>
		public static T Reference<T>(ref T cache, BusinessCore core, string objectType, int? primaryKey) where T : BaseBusinessObject
		{
			if (primaryKey == null) return null;
			if (cache == null || cache.PrimaryKey != primaryKey.Value) cache = (T)Find(core, objectType, primaryKey);
			return cache;
		}

		/// <summary>
		/// Reads into target the first row of its type whose column equals the value; false when
		/// there is none.
		/// </summary>
		public static bool LoadRow(BaseBusinessObject target, string column, object value)
		{
			DynamicSql query = new DynamicSql();
			query.FilterRoot.AddFilterValue(new QueryConstraint { SqlExpression = "[" + column + "]" }).Value = value;
			List<object> parameters = new List<object>();
			string sql = query.ToSql(target.ObjectConfig, new QueryConstraint[0], parameters);
			using (DbDataReader reader = target.BusinessCore.DbEngine.ExecuteReader(CommandType.Text, sql, parameters.ToArray()))
			{
				if (!reader.Read()) return false;
				target.Load(reader);
				return true;
			}
		}
	}
}
