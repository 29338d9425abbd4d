/*
 * Drives LevelUrlControl for the seeded level trika inside a shown form. Clicking the
 * standard-page button sets the page mode, fires DataChanged once and puts a catalogue
 * URLReference into the page tree. Save stores that reference, and the test checks the row in
 * URLReferences before removing it again. The two settings buttons call into another module
 * through InterModuleMethodInvoker; an invoker registered under that module's GUID records the
 * arguments instead of opening forms.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.UrlReferences;
using Xunit;

using static Tests.Private;

namespace Tests
{
    /// <summary>
    /// The URL settings of a seeded category (level "trika") in LevelUrlControl on its base
    /// UrlReferenceControl. What the test stores, it deletes again.
    /// </summary>
    public class LevelUrlControlTests
    {


        /// <summary>
        /// Records the arguments of the last ShowTagControlForm call; the five-argument overload
        /// also keeps the tag names and captions, at indices 3 and 4.
        /// </summary>
        class TagControlForms : Quaretix.InShop.Designer.Modules.Actions.ModuleMethodInvoker
        {
            public object[] Shown;

            public void ShowTagControlForm(string group, string tag, string caption)
            {
                Shown = new object[] { group, tag, caption };
            }

            public void ShowTagControlForm(string group, string tag, string caption, string[] tags, string[] captions)
            {
                Shown = new object[] { group, tag, caption, tags, captions };
            }
        }

        [Fact]
        public void StandardPageModeGivesTheLevelTheCatalogueAndIsStored()
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            Level level = new BasicCollection(infrastructure.BusinessCore, "Level").Cast<Level>().Single(l => l.ISObject.TextID == "trika");
            TagControlForms forms = new TagControlForms();
            // Calls the control makes to the module with this GUID reach forms.InvokeMethod, so
            // the settings buttons record their arguments rather than open a window.
            infrastructure.InterModuleMethodInvoker.Register(new Guid("{44F601FF-0086-4025-BF10-96305F1D8D6F}"), forms.InvokeMethod);

            using (Form form = new Form())
            using (LevelUrlControl control = new LevelUrlControl(infrastructure, level))
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                // The form is shown because WinForms reports Visible as false for a control whose
                // parent is not visible, which would defeat the visibility checks.
                form.Show();
                Assert.True(Field<Button>(control, "btnOwnPageSetting").Visible);
                Assert.False(Field<GroupBox>(control, "gbPagePosition").Visible);
                int changes = 0;
                control.DataChanged += (s, e) => changes++;

                // One click is expected to raise DataChanged exactly once and to leave the page
                // tree with a single node for the level.
                Field<Button>(control, "btnStandardPage").PerformClick();
                Assert.Equal(1, changes);
                Assert.Equal("Standardní stránka katalogu", Field<Label>(control, "lblPageMode").Text);
                Assert.True(Field<CheckBox>(control, "chbPageRange").Checked);
                TreeView page = Field<TreeView>(control, "tvPage");
                Assert.Equal("trika", page.Nodes.Cast<TreeNode>().Single().Text);
                URLReference url = (URLReference)page.Nodes[0].Tag;
                Assert.Equal("CATALOGUE", url.URLAddress);
                Assert.Equal((short)ReferenceType.CATALOG, url.ReferenceType);
                Assert.True(url.LangInDependent);
                Assert.Empty(url.FileList);

                // Save writes the reference, and the query reads the stored row back by its new
                // key: ObjectType Level with the level's key, and ReferenceType CATALOG stored as
                // 1.
                control.Save();
                try
                {
                    using (IDataReader stored = infrastructure.DbEngine.ExecuteReader(CommandType.Text,
                        "SELECT ObjectType, IDObject, ReferenceType, URLAddress, LangInDependent FROM URLReferences WHERE IDURLReference = @p0", url.PrimaryKey))
                    {
                        Assert.True(stored.Read());
                        Assert.Equal("Level", stored.GetString(0));
                        Assert.Equal(level.PrimaryKey, stored.GetInt32(1));
                        Assert.Equal(1, stored.GetInt32(2));
                        Assert.Equal("CATALOGUE", stored.GetString(3));
                        Assert.True(stored.GetBoolean(4));
                    }
                }
                finally
                {
                    // Marking the reference and saving it again in a finally block removes the
                    // stored row even when a check above fails.
                    url.SignedAsDeleted(false);
                    url.Save();
                }

                // the two buttons open the catalogue's tag settings in their module
                Field<Button>(control, "btnOwnPageSetting").PerformClick();
                Assert.Equal(new object[] { "Catalogue", "LevelStartPage", "Nastavení stránky kategorie" }, forms.Shown);
                // OnLinkClicked is protected, so it is called by reflection with the label's first
                // link to do what a click would.
                MethodInfo linkClicked = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
                LinkLabel welcome = Field<LinkLabel>(control, "llWelcomePage");
                linkClicked.Invoke(welcome, new object[] { new LinkLabelLinkClickedEventArgs(welcome.Links[0]) });
                // The welcome link uses the five-argument overload, which carries both start-page
                // tags with their captions.
                Assert.Equal(new[] { "LevelStandardStartPage", "LevelStartPage" }, forms.Shown[3]);
                Assert.Equal(new[] { "Standardní úvodní stránka kategorie", "Vlastní úvodní stránka kategorie" }, forms.Shown[4]);
            }
        }
    }
}
