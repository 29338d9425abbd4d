/*
 * Exercises SQLFileSystem against the seeded database. Files are found by a level and a key, where
 * the key is the hash of a path. A file is created when its key holds none, written back with
 * ApplyChanges, and copied between keys by a stored procedure. The second test checks that a
 * deletion reaches the database only on ApplyChanges, and that loading the Database level together
 * with Level3 yields the image once.
 */
using System.Text;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.SQLFS;
using Xunit;

namespace Tests
{
    public class SqlFileSystemTests
    {
        [Fact]
        public void LayoutCssIsFoundByTheHashOfItsPathSavedAndCloned()
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            SQLFileSystem files = new SQLFileSystem(infrastructure);
            // The seeded layout must sit under the hash of "original/layout_a.css" as exactly one
            // file whose text holds the levels markup.
            files.LoadFilesFromLevel(SQLLevels.Level4, "original/layout_a.css".GetHashCode());
            Assert.Single(files.Files);
            Assert.Contains("<css><levels>", Encoding.UTF8.GetString(files.Files[0].Data));

            string path = "test_schema/layout_a.css";
            // Clear empties the loaded list, so after the next load Files[0] is the test schema's
            // file and not the seeded one.
            files.Clear();
            files.LoadFilesFromLevel(SQLLevels.Level4, path.GetHashCode());
            // Reuses the file an earlier run saved under this key, or creates it, so the test also
            // passes on a database that already holds it.
            SQLFile file = files.Files.Count == 0 ? files.CreateFile(SQLLevels.Level4, path.GetHashCode()) : files.Files[0];
            file.OriginalFileName = "layout_a";
            file.AssignDataFromArray(Encoding.UTF8.GetBytes("body { color: red; }"));
            files.ApplyChanges();

            // The procedure copies the files of the first key (source path hash) to the second
            // (target path hash).
            infrastructure.DbEngine.ExecuteNonQuery("DSG_LayoutModule_CloneSchemeFiles", path.GetHashCode(), "test_clone/layout_a.css".GetHashCode());
            // A fresh instance reads from the database, not from the first instance's list.
            SQLFileSystem reread = new SQLFileSystem(infrastructure);
            reread.LoadFilesFromLevel(SQLLevels.Level4, "test_clone/layout_a.css".GetHashCode());
            Assert.Equal("body { color: red; }", Encoding.UTF8.GetString(reread.Files[0].Data));
            // The text "body { color: red; }" is 20 ASCII characters, so its UTF-8 form is 20
            // bytes.
            Assert.Equal(20, reread.Files[0].Size);
            // The clone is a new row, not the same file seen under a second key.
            Assert.NotEqual(file.ID, reread.Files[0].ID);
        }

        [Fact]
        public void DeletedImagesGoWithApplyChangesAndDatabaseLevelLoadsEveryLevel()
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            SQLFileSystem files = new SQLFileSystem(infrastructure);
            SQLFile image = files.CreateFile(SQLLevels.SchemaImage, 0);
            image.AssignDataFromArray(new byte[] { 1, 2, 3 });
            // The description is derived from the extension passed here.
            files.SetFileDescription(image, ".png");
            Assert.Equal("Soubor PNG", image.FileDescription);
            files.ApplyChanges();

            SQLFileSystem all = new SQLFileSystem(infrastructure);
            all.LoadFilesFromLevel(SQLLevels.Database, 0);
            all.LoadFilesFromLevel(SQLLevels.Level3, 0);
            // FindAll counts matches by ID, so a file returned by both loads would fail Single.
            Assert.Single(all.Files.FindAll(f => f.ID == image.ID));
            Assert.True(all.GetFileByID(image.ID).DataAssigned);

            // DeleteFile drops the file from this instance's list at once; another instance still
            // reads it from the database until ApplyChanges.
            all.DeleteFile(image.ID);
            Assert.Null(all.GetFileByID(image.ID));
            SQLFileSystem before = new SQLFileSystem(infrastructure);
            before.LoadFilesFromLevel(SQLLevels.Level3, 0);
            Assert.NotNull(before.GetFileByID(image.ID));

            all.ApplyChanges();
            SQLFileSystem after = new SQLFileSystem(infrastructure);
            after.LoadFilesFromLevel(SQLLevels.Level3, 0);
            Assert.Null(after.GetFileByID(image.ID));
        }
    }
}
