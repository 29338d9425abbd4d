/*
 * Tests of the layout library against the seeded database. Each test builds a LayoutModule over
 * its own DbEngine and reads profiles, skins, schemata, images, tags or user texts. Tests that
 * write save a change, read it back through a fresh module and restore the seeded value in a
 * finally block. Reading through a new module makes the assertions see stored values, not the
 * objects that were changed. Where an assertion follows the finally block, it checks that the seed
 * is back, so the tests can share the one database.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.LayoutModule;
using Quaretix.InShop.Misc.Exceptions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The layout library on the seeded database of db/setup.sh, driven as the designer's modules
	/// drive it. What a test changes, it puts back.
	/// </summary>
	public class LayoutModuleTests
	{
		/// <summary>
		/// Builds a module over a new DbEngine on the test connection string, with a BusinessCore
		/// on the same engine; the two middle arguments are left null. Each call gives objects read
		/// apart from earlier calls, which the read-back and version tests rely on.
		/// </summary>
		static LayoutModule NewLayoutModule()
		{
			DbEngine db = new DbEngine(TestDatabase.ConnectionString);
			return new LayoutModule(db, null, null, new BusinessCore(db));
		}

		/// <summary>
		/// Single throws unless exactly one skin has this TextID, so a renamed or duplicated seed
		/// skin fails here rather than in a later assertion.
		/// </summary>
		static Skin FindSkin(LayoutModule layoutModule, string textID)
		{
			return layoutModule.GetAllSkins().Cast<Skin>().Single(s => s.ISObject.TextID == textID);
		}

		[Fact]
		public void ProfileSkinsTemplateSetsAndSchemataAreRead()
		{
			LayoutModule layoutModule = NewLayoutModule();
			Profile profile = (Profile)layoutModule.GetProfiles()[0];
			// The profile must be made active before AllSkinUsageConditions is read through
			// Core.ActiveProfile below.
			layoutModule.Core.ActiveProfile = profile;
			Assert.Equal("cs", profile.ProfileLanguages.FindDefaultInProfile().Language.Code);

			SkinUsageConditionCollection conditions = ((Profile)layoutModule.Core.ActiveProfile).AllSkinUsageConditions;
			// Exactly one usage condition is expected to carry the default flag.
			SkinUsageCondition defaultCondition = conditions.Cast<SkinUsageCondition>().Single(c => c.IsDefault);
			Assert.Equal("Modrý obchod", defaultCondition.Skin.ISObject.TextID);

			Skin own = FindSkin(layoutModule, "Můj zelený obchod");
			Assert.False(own.ISObject.BuiltIn);
			Assert.Equal("Základní šablony", own.TemplateSet.Name);
			Assert.Equal("Modrá", own.DefaultSchema.ISObject.TextID);
			Schema schema = own.Schema;
			Assert.Equal("Moje zelená", schema.ISObject.TextID);
			// The own schema supports layouts A and B in that order. PossibleSchemata[1] is B's
			// CSS file, which joined to the directory gives moje_zelena/layout_b.css, while
			// GetOriginalCssFile points at the copy under original.
			Assert.Equal(new List<Layout> { Layout.A, Layout.B }, schema.LayoutIdentifiers);
			Assert.Equal("moje_zelena/layout_b.css", schema.Directory + "/" + schema.PossibleSchemata[1]);
			Assert.Equal("original/layout_b.css", schema.GetOriginalCssFile(Layout.B));
			Assert.False(schema.IsInsertedLayoutCss(Layout.A));

			// Dvousloupcové šablony has a single schema, Modrá, while the own skin's set has two.
			TemplateSet twoColumns = layoutModule.GetTemplateSets().Cast<TemplateSet>().Single(t => t.Name == "Dvousloupcové šablony");
			Assert.Equal(new[] { "Modrá" }, twoColumns.Schemata.Cast<Schema>().Select(s => s.ISObject.TextID));
			Assert.Equal(2, own.TemplateSet.Schemata.Count);
		}

		[Fact]
		public void SavedSkinIsReadBackThroughANewLayoutModule()
		{
			LayoutModule layoutModule = NewLayoutModule();
			Skin skin = FindSkin(layoutModule, "Můj zelený obchod");
			TemplateSet twoColumns = layoutModule.GetTemplateSets().Cast<TemplateSet>().Single(t => t.Name == "Dvousloupcové šablony");
			// Kept so the finally block can put the seeded set back even when the read-back
			// assertion fails.
			TemplateSet original = skin.TemplateSet;
			skin.TemplateSet = twoColumns;
			skin.Save();
			try
			{
				Assert.Equal("Dvousloupcové šablony", FindSkin(NewLayoutModule(), "Můj zelený obchod").TemplateSet.Name);
			}
			finally
			{
				skin.TemplateSet = original;
				skin.Save();
			}
			// Read once more through a fresh module to show that the restore reached the database.
			Assert.Equal("Základní šablony", FindSkin(NewLayoutModule(), "Můj zelený obchod").TemplateSet.Name);
		}

		[Fact]
		public void SavingASkinThatWasSavedSinceItWasReadThrowsEObjectOldVersion()
		{
			// Two modules read the same skin separately, so both copies start from the same stored
			// version.
			Skin first = FindSkin(NewLayoutModule(), "Můj zelený obchod");
			Skin second = FindSkin(NewLayoutModule(), "Můj zelený obchod");
			string name = first.Name;
			first.Name = "Zelený obchod";
			second.Name = "Zelený obchod 2";
			// After this save the stored version is newer than the one second was read at, so
			// second.Save is expected to throw EObjectOldVersion and its name is never stored.
			first.Save();
			try
			{
				Assert.Throws<EObjectOldVersion>(() => second.Save());
			}
			finally
			{
				// The restore goes through first, whose version matches the stored one after its
				// own save.
				first.Name = name;
				first.Save();
			}
			Assert.Equal(name, FindSkin(NewLayoutModule(), "Můj zelený obchod").Name);
		}

		[Fact]
		public void CloneIsASavedOwnSchemaWithTheLayoutsAndFilesOfTheOriginal()
		{
			LayoutModule layoutModule = NewLayoutModule();
			Schema builtIn = layoutModule.GetSchemata().Cast<Schema>().Single(s => s.ISObject.TextID == "Modrá");
			// Clone is expected to store a new schema that is not built in, with the given name as
			// its directory and the original's layouts and CSS list; a PrimaryKey of 0 would mean
			// nothing was saved.
			Schema clone = builtIn.Clone("test_klon");
			try
			{
				Assert.NotEqual(0, clone.PrimaryKey);
				Schema read = NewLayoutModule().GetSchemata().Cast<Schema>().Single(s => s.PrimaryKey == clone.PrimaryKey);
				Assert.False(read.ISObject.BuiltIn);
				Assert.Equal("test_klon", read.Directory);
				Assert.Equal(builtIn.LayoutIdentifiers, read.LayoutIdentifiers);
				Assert.Equal(builtIn.PossibleSchemata, read.PossibleSchemata);
			}
			finally
			{
				// Cleanup removes every row keyed by the clone's IDSchema from the three tables,
				// with the key bound as @p0.
				foreach (string table in new[] { "Schemata", "SchemaLayouts", "ImageAssignments" })
					layoutModule.Core.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM [" + table + "] WHERE [IDSchema] = @p0", clone.PrimaryKey);
			}
		}

		[Fact]
		public void ANewImageOfAnIdentifierIsSavedWithItsAssignmentAndTheOldOneStaysUsedElsewhere()
		{
			LayoutModule layoutModule = NewLayoutModule();
			Skin own = FindSkin(layoutModule, "Můj zelený obchod");
			// The active skin is set before the identifiers are read; with the priority filter and
			// ordering below, banner is expected at index 0.
			layoutModule.Core.ActiveSkin = own;
			ImageIdentifierCollection images = layoutModule.GetAllImageIdentifiers();
			images.OrderByPriority = true;
			images.Priority = (int)Priority.SOdkazem;
			ImageIdentifier banner = (ImageIdentifier)images[0];
			Image old = banner.SelectedImage;
			Assert.Equal("img-banner", old.Guid);
			try
			{
				// CreateImage gives the identifier a new SelectedImage, while old still holds the
				// previous image.
				banner.CreateImage();
				banner.SelectedImage.Guid = "test-image";
				banner.SelectedImage.Path = "test.png";
				banner.SelectedImage.Schema = own.Schema;
				banner.SelectedImage.Save();

				// A freshly read skin makes the reread independent of the identifier changed
				// above.
				layoutModule.Core.ActiveSkin = FindSkin(layoutModule, "Můj zelený obchod");
				ImageIdentifier reread = layoutModule.GetAllImageIdentifiers().Cast<ImageIdentifier>().Single(i => i.Name == "banner");
				Assert.Equal("test-image", reread.SelectedImage.Guid);
				// The old image must still count as used by another identifier, while the new one
				// is used only by banner itself.
				Assert.True(layoutModule.IsImageUsedByOtherIdentifier(old, reread, own.Schema, layoutModule.Core.ActiveLanguage));
				Assert.False(layoutModule.IsImageUsedByOtherIdentifier(reread.SelectedImage, reread, own.Schema, layoutModule.Core.ActiveLanguage));
			}
			finally
			{
				// The new image's key is taken before UpdateImage puts the old one back, because
				// afterwards SelectedImage is the old image.
				int newImage = banner.SelectedImage.PrimaryKey;
				banner.UpdateImage(old);
				banner.SelectedImage.Save();
				layoutModule.Core.DbEngine.ExecuteNonQuery(CommandType.Text, "DELETE FROM [LayoutImages] WHERE [IDImage] = @p0", newImage);
			}
		}

		[Fact]
		public void TagValuesAndUserTextsAreSavedPerLanguageOverTheirDefaults()
		{
			LayoutModule layoutModule = NewLayoutModule();
			TagGroups heureka = layoutModule.GetTagGroups("Heureka");
			Tag tag = heureka.Tags.FindTag("Heureka");
			UserText confirm = layoutModule.GetTextGroup("Heureka").GetUserText("Heureka_CustomerConfirm");
			// Only language 2 gets its own values; language 1 stays on the defaults, as the reads
			// below check.
			tag.SetTagLangValue("Enabled", 2, true);
			tag.SetTagLangValue("ProfileEnabled", 2, true);
			confirm.SetTextValue("Souhlasím", 2, true);
			heureka.Save(true);
			confirm.Save();
			try
			{
				LayoutModule reread = NewLayoutModule();
				Tag readTag = reread.GetTag("Heureka");
				// Enabled reads back as a bool (false on language 1), while ProfileEnabled reads
				// back as the string True and as null where nothing is stored, so each tag is
				// compared in its own type.
				Assert.Equal(true, readTag.GetTagLangValue("Enabled", 2));
				Assert.Equal(false, readTag.GetTagLangValue("Enabled", 1));
				Assert.Equal("True", readTag.GetTagLangValue("ProfileEnabled", 2));
				Assert.Null(readTag.GetTagLangValue("ProfileEnabled", 1));
				UserText readText = reread.GetTextGroup("Heureka").GetUserText("Heureka_CustomerConfirm");
				Assert.Equal("Souhlasím", readText.GetTextValue(2));
				// The third argument of SetTextValue, true here, shows up as UseUserText; the
				// restore passes false.
				Assert.True(readText.GetUserLanguageText(2).UseUserText);
				// ShopName is read through a UserText built directly on Core and keeps its seeded
				// value.
				Assert.Equal("Ukázkový obchod", new UserText(reread.Core, "ShopName").TextValue);
			}
			finally
			{
				tag.ResetLangValue("Enabled", 2);
				tag.ResetLangValue("ProfileEnabled", 2);
				confirm.SetTextValue("I agree to the inclusion in the survey Heureka.cz - Verified Customers", 2, false);
				heureka.Save(true);
				confirm.Save();
			}
			// Enabled on language 2 is back at the default false.
			Assert.Equal(false, NewLayoutModule().GetTag("Heureka").GetTagLangValue("Enabled", 2));
		}
	}
}
