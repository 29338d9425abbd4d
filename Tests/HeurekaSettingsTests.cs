/*
 * Checks that Heureka settings edited through HeurekaInfrastructure survive a save and a fresh
 * load, and that the test afterwards puts the seeded values back. Each Load builds a new DbEngine
 * and LayoutModule, so a reread sees only what Save wrote to the database. The test edits the
 * default profile, gives language 1 its own profile, writes with UpdateInfrastructure and then
 * Save, and rereads. A finally block clears those values on another fresh load, and a last load
 * asserts that cleanup.
 */
using System.Linq;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Designer.Modules.Heureka;
using Quaretix.InShop.LayoutModule;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Heureka settings model on the seeded Heureka tag group, tag and text group, driven
    /// as its screen would drive it. What the test changes, it puts back.
    /// </summary>
    public class HeurekaSettingsTests
    {
        /// <summary>
        /// A new engine and layout module on each call, so the result reflects the database at that
        /// moment and not an instance edited earlier.
        /// </summary>
        static HeurekaInfrastructure Load()
        {
            DbEngine db = new DbEngine(TestDatabase.ConnectionString);
            return HeurekaInfrastructure.LoadHeurekaInfrastructure(new LayoutModule(db, null, null, new BusinessCore(db)));
        }

        [Fact]
        public void ChangedDefaultsAndALanguageProfileAreSavedAndLoadedAgain()
        {
            HeurekaInfrastructure heureka = Load();
            // The seed holds three entries: one with no Language, then cs and en. The null case is
            // mapped to null so the sequence compares directly.
            Assert.Equal(new[] { null, "cs", "en" }, heureka.HeurekaLanguages.Select(l => l.Language == null ? null : l.Language.Code));
            HeurekaProfile defaults = heureka.GetDefaultProfile();
            Assert.Equal("heureka.cz", defaults.Server);
            Assert.False(defaults.Certificat.Enabled);
            // Language 1 starts without a profile of its own, so a profile found after the reread
            // can only have come from this test's Save.
            Assert.Null(heureka.FindHeurekaLanguage(1).Profile);
            try
            {
                defaults.Certificat.HeurekaID = "12345";
                defaults.Certificat.Enabled = true;
                defaults.Conversion.Key = "konverze-1";
                defaults.Conversion.Enabled = true;

                // a working copy of the defaults for a language, as the screen shows it
                DefaultHeurekaCertificat copy = new DefaultHeurekaCertificat();
                // Load and AssignFromCertificat build the working copy. The ID is not yet saved,
                // so the asserted value comes from the in-memory default certificate.
                copy.Load(heureka, 0);
                copy.AssignFromCertificat(defaults.Certificat, heureka.FindHeurekaLanguage(1).Language);
                Assert.Equal("12345", copy.HeurekaID);

                // the defaults copied into another default certificate give it each language's confirm text
                DefaultHeurekaCertificat other = new DefaultHeurekaCertificat { AllConfirmText = new UserText(new BusinessCore(new DbEngine(TestDatabase.ConnectionString))) };
                // The target gets a UserText before copying, because the assertions read
                // AllConfirmText from it.
                defaults.Certificat.CopyTo(other, heureka.FindHeurekaLanguage(2).Language);
                Assert.Equal("12345", other.HeurekaID);
                Assert.Equal("Souhlasím se zařazením do průzkumu Heureka.cz - ověřeno zákazníky", other.AllConfirmText.GetTextValue(1));
                Assert.Equal("Souhlasím se zařazením do průzkumu Heureka.cz - ověřeno zákazníky", ((DefaultHeurekaCertificat)defaults.Certificat).AllConfirmText.GetTextValue(1));

                // Czech gets its own profile from the defaults, with its own ID and key
                HeurekaLanguage czech = heureka.FindHeurekaLanguage(1);
                // Profile is null for this language until EnableProfile, so it has to come before
                // AssignFromProfile and the edits below.
                czech.EnableProfile();
                czech.AssignFromProfile(defaults);
                czech.Profile.Certificat.HeurekaID = "cz-678";
                czech.Profile.Conversion.Key = "konverze-cz";
                heureka.UpdateInfrastructure();
                heureka.Save();

                HeurekaInfrastructure reread = Load();
                Assert.Equal(3, reread.HeurekaLanguages.Count);
                HeurekaProfile readDefaults = reread.GetDefaultProfile();
                Assert.Equal("12345", readDefaults.Certificat.HeurekaID);
                Assert.True(readDefaults.Certificat.Enabled);
                Assert.Equal("konverze-1", readDefaults.Conversion.Key);
                Assert.True(readDefaults.Conversion.Enabled);
                HeurekaProfile readCzech = reread.FindHeurekaLanguage(1).Profile;
                Assert.Equal("cz-678", readCzech.Certificat.HeurekaID);
                Assert.True(readCzech.Certificat.Enabled);
                Assert.Equal("konverze-cz", readCzech.Conversion.Key);
                // Enabled, Server and the confirm text were never set on the Czech profile
                // directly. They reached it through AssignFromProfile from the defaults.
                Assert.Equal("heureka.cz", readCzech.Server);
                Assert.Equal("Souhlasím se zařazením do průzkumu Heureka.cz - ověřeno zákazníky", readCzech.Certificat.ConfirmText);
                // Language 2 never got a profile, so it stays without one after saving.
                Assert.Null(reread.FindHeurekaLanguage(2).Profile);
            }
            finally
            {
                // Cleanup starts from a fresh load rather than the edited objects, so it also
                // works when the try block failed before Save.
                HeurekaInfrastructure back = Load();
                Assert.Equal(3, back.HeurekaLanguages.Count);
                HeurekaProfile backDefaults = back.GetDefaultProfile();
                backDefaults.Certificat.HeurekaID = string.Empty;
                backDefaults.Certificat.Enabled = false;
                backDefaults.Conversion.Key = string.Empty;
                backDefaults.Conversion.Enabled = false;
                HeurekaLanguage czech = back.FindHeurekaLanguage(1);
                // The profile may be missing if the try block failed early. Where it exists, its
                // confirm text is returned to the default before disabling.
                if (czech.Profile != null) czech.Profile.Certificat.IsDefaultConfirmText = true;
                czech.DisableProfile();
                back.UpdateInfrastructure();
                // The profile-enabled flag is reset for every language, so the final check reads
                // null for language 1 rather than a stored value.
                foreach (Language language in back.Languages)
                    back.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_PROFILEENABLED, language.IDLanguage);
                back.Save();
            }
            HeurekaInfrastructure restored = Load();
            Assert.Null(restored.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_PROFILEENABLED, 1));
            Assert.Equal(string.Empty, restored.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_ID, 1));
            Assert.False(restored.HeurekaTexts.GetUserText("Heureka_CustomerConfirm").GetUserLanguageText(1).UseUserText);
        }
    }
}
