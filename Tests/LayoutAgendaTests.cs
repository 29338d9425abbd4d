/*
 * Exercises the layout agenda's CSS, profile, schema and image editing through the main window on
 * the seeded shop. WithOwnSkin opens tree item 600100100, takes the LayoutModuleConfigSkins
 * module, selects the second skin and, whatever the outcome, disables the save button before
 * disposing the module. StoredCss reads a stylesheet back through a fresh SQLFileSystem, so the
 * checks see stored data rather than the control's memory.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Designer;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using Quaretix.InShop.Designer.SQLFS;
using Quaretix.InShop.LayoutModule;
using Xunit;

using static Tests.Private;

namespace Tests
{
    /// <summary>
    /// The layout agenda opened from the designer's main window, on the seeded shop, with its own
    /// skin (schema "moje_zelena") selected.
    /// </summary>
    public class LayoutAgendaTests
    {



        static void WithOwnSkin(Action<DesignerInfrastructure, ModuleControl> test)
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            using (MainForm form = new MainForm(infrastructure))
            {
                form.OpenItem(form.AgendaTree.Nodes.Cast<TreeNode>().First(n => ((Quaretix.InShop.Designer.Modules.Menu.TreeItemInfo)n.Tag).ItemID == 600100100));
                IDesignerModule module = form.Modules.First(m => m.ModuleName == "LayoutModuleConfigSkins");
                ModuleControl control = (ModuleControl)module.ClientInstance;
                try
                {
                    // Index 1 in lbSkins is the own skin whose schema is moje_zelena.
                    Field<ListBox>(control, "lbSkins").SelectedIndex = 1;
                    test(infrastructure, control);
                }
                finally
                {
                    Field<ToolStripButton>(control, "btnSave").Enabled = false;
                    module.DisposingInstance();
                }
            }
        }

        static string StoredCss(DesignerInfrastructure infrastructure, string path)
        {
            SQLFileSystem files = new SQLFileSystem(infrastructure);
            // The level-4 file is looked up by the hash code of its path, and the first file found
            // is decoded as UTF-8.
            files.LoadFilesFromLevel(SQLLevels.Level4, path.GetHashCode());
            return Encoding.UTF8.GetString(files.Files[0].Data);
        }

        static int Elements(TreeNodeCollection nodes)
        {
            // Level nodes only group elements, so they count through their children alone.
            return nodes.Cast<TreeNode>().Sum(n => (((CssXmlElement)n.Tag).IsLevel ? 0 : 1) + Elements(n.Nodes));
        }

        [Fact]
        public void LayoutCssTreeIsFilteredAndAnEditedValueIsSaved()
        {
            WithOwnSkin((infrastructure, control) =>
            {
                TreeView tree = Field<TreeView>(control, "tvLevels");
                Assert.Equal(Layout.A, control.SelectedLayout);
                // Changing the sheet selected in cbSelCss changes what the tree shows, here from 7
                // elements to 20.
                Assert.Equal(7, Elements(tree.Nodes));
                Field<ComboBox>(control, "cbSelCss").SelectedIndex = 0;
                Assert.Equal(20, Elements(tree.Nodes));

                TreeNode fontSize = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => ((CssXmlElement)n.Tag).ElementName == "font-size");
                tree.SelectedNode = fontSize;
                // Called so the selected node's settings are loaded before the value is set on
                // activeCssInstance.
                Call(control, "ShowSelectedSettings");
                // a size other than the base sheet's 13px, which the own sheet does not repeat
                string size = new Random().Next(14, 30) + "px";
                Field<CssClientComponentInstance>(control, "activeCssInstance").Instance.Value = size;
                // SaveCssValue takes the edited value into the sheet, and SaveData then writes it
                // to storage.
                control.SaveCssValue();
                Call(control, "SaveData");

                Assert.Contains("font-size: " + size, StoredCss(infrastructure, "moje_zelena/layout_a.css"));
                // The base schema's sheet is left without a font-size entry.
                Assert.DoesNotContain("font-size", StoredCss(infrastructure, "modra/layout_a.css"));
            });
        }

        [Fact]
        public void PickingAProfileWithoutADefaultSkinWritesTheFirstSkinsDefaultOnceAndShowsIt()
        {
            DbEngine db = TestDatabase.CreateInfrastructure().DbEngine;
            // The profile is inserted and its new ID read back in one batch with LAST_INSERT_ID.
            int id = Convert.ToInt32(db.ExecuteScalar(System.Data.CommandType.Text,
                "INSERT INTO Profiles (IDDefaultLevel, TextID, BuiltIn) VALUES (1, 'Bez výchozího vzhledu', 0); SELECT LAST_INSERT_ID()"));
            // Counts default conditions stored for the new profile.
            Func<int> defaults = () => Convert.ToInt32(db.ExecuteScalar(System.Data.CommandType.Text,
                "SELECT COUNT(*) FROM SkinUsageConditions WHERE IsDefault = 1 AND IDProfile = @p0", id));
            try
            {
                WithOwnSkin((infrastructure, control) =>
                {
                    ComboBox profiles = Field<ComboBox>(control, "cbProfiles");
                    int index = profiles.Items.IndexOf("Bez výchozího vzhledu");
                    // Selecting the profile, moving away and selecting it again must still leave
                    // exactly one default row, so the default is written only the first time.
                    profiles.SelectedIndex = index;
                    profiles.SelectedIndex = 0;
                    profiles.SelectedIndex = index;
                    Assert.Equal(1, defaults());
                    ListBox skins = Field<ListBox>(control, "lbSkins");
                    Assert.Equal(2, ((Skin)skins.Items[0]).Tag);
                    skins.SelectedIndex = 0;
                    // With the default skin selected, setting it as default again is disabled.
                    Assert.False(Field<ToolStripButton>(control, "tsbSetDefaultSkin").Enabled);
                });
            }
            finally
            {
                // Conditions are deleted before their profile row.
                db.ExecuteNonQuery(System.Data.CommandType.Text, "DELETE FROM SkinUsageConditions WHERE IDProfile = @p0", id);
                db.ExecuteNonQuery(System.Data.CommandType.Text, "DELETE FROM Profiles WHERE IDProfile = @p0", id);
            }
        }

        [Fact]
        public void ClonedSchemaGetsItsFilesAndNameAndClonedSkinIsSelected()
        {
            WithOwnSkin((infrastructure, control) =>
            {
                string name = "Klon " + Guid.NewGuid().ToString("N").Substring(0, 8);
                // CloneActualSchema returns true on success and leaves the clone selected in
                // cbSchemata.
                Assert.True((bool)Call(control, "CloneActualSchema", name));
                Schema clone = (Schema)Field<ComboBox>(control, "cbSchemata").SelectedItem;
                // A separate LayoutModule re-reads the schemata, so the name is checked as stored.
                Assert.Equal(name, new Quaretix.InShop.LayoutModule.LayoutModule(infrastructure.DbEngine, null, null, infrastructure.BusinessCore)
                    .GetSchemata().Cast<Schema>().Single(s => s.PrimaryKey == clone.PrimaryKey).TextID);
                Assert.False(clone.ISObject.BuiltIn);
                // The clone's directory holds a stylesheet identical to the source schema's.
                Assert.Equal(StoredCss(infrastructure, "moje_zelena/layout_b.css"), StoredCss(infrastructure, clone.Directory + "/layout_b.css"));

                // the own skin keeps its schema: the change that selecting the clone made is dropped
                Field<ToolStripButton>(control, "btnSave").Enabled = false;
                Assert.True((bool)Call(control, "CloneActualSkin", name));
                // The cloned skin is left selected under the given name.
                Assert.Equal(name, ((Skin)Field<ListBox>(control, "lbSkins").SelectedItem).TextID);
            });
        }
    

        [Fact]
        public void RemovingAnOwnImageDeletesItsFileAndRowWhileABuiltInOneIsOnlyUnlinked()
        {
            WithOwnSkin((infrastructure, control) =>
            {
                ListBox images = Field<ListBox>(control, "lbImages");
                SQLFileSystem files = Field<SQLFileSystem>(control, "sqlFileSystem");
                images.SelectedIndex = 0;
                ImageListBoxImageHolder holder = (ImageListBoxImageHolder)images.SelectedItem;
                // The first image in the list is built in.
                Assert.True(holder.ImageIdentifier.SelectedImage.ISObject.BuiltIn);
                string builtInFile = holder.ImageIdentifier.SelectedImage.Guid;
                // Removing a built-in image only clears the reference; its file stays in storage.
                Call(control, "btnRemoveImage_Click", null, EventArgs.Empty);
                Assert.Null(holder.ImageIdentifier.SelectedImage);
                Assert.NotNull(files.GetFileByID(builtInFile));

                // An own image is set up: a three-byte file in the schema image level and a new
                // image record pointing to its ID, both stored before removal.
                SQLFile file = files.CreateFile(SQLLevels.SchemaImage, 0);
                file.AssignDataFromArray(new byte[] { 1, 2, 3 });
                holder.ImageIdentifier.CreateImage();
                holder.ImageIdentifier.SelectedImage.Guid = file.ID;
                holder.ImageIdentifier.SelectedImage.Path = "vlastni.png";
                holder.ImageIdentifier.SelectedImage.Schema = (Schema)Field<ComboBox>(control, "cbSchemata").SelectedItem;
                holder.ImageIdentifier.SelectedImage.Save();
                files.ApplyChanges();
                Call(control, "btnRemoveImage_Click", null, EventArgs.Empty);

                // A fresh file system shows the own file gone and the built-in file still present.
                SQLFileSystem stored = new SQLFileSystem(infrastructure);
                stored.LoadFilesFromLevel(SQLLevels.SchemaImage, 0);
                Assert.Null(stored.GetFileByID(file.ID));
                Assert.NotNull(stored.GetFileByID(builtInFile));
                Assert.Null(holder.ImageIdentifier.SelectedImage);
            });
        }
    }
}
