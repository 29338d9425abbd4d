/*
 * Tests the designer's start-up plumbing: dispatch by name in ModuleMethodInvoker, lookups in
 * LanguageManager text tables, the main window answering inter-module calls and storing its
 * placement, and SQLConfig holding writes until ApplyChanges. The main window and config tests run
 * against the test database; the first two need none.
 */
using System;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Designer;
using Quaretix.InShop.Designer.Languages;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.Actions;
using Xunit;

namespace Tests
{
    public class DesignerStartTests
    {
        /// <summary>
        /// Two Add overloads make dispatch choose by argument count; Fail checks that an exception
        /// thrown by the target reaches the caller with its own type and message.
        /// </summary>
        class Invoker : ModuleMethodInvoker
        {
            public string Echo(string text) { return "echo " + text; }
            public int Add(int a, int b) { return a + b; }
            public int Add(int a) { return a; }
            public void Fail() { throw new InvalidOperationException("failed"); }
        }

        [Fact]
        public void ModuleMethodInvokerDispatchesByNameAndArgumentCount()
        {
            Invoker invoker = new Invoker();
            Assert.Equal("echo x", invoker.InvokeMethod("Echo", "x"));
            Assert.Equal(5, invoker.InvokeMethod("Add", 2, 3));
            Assert.Equal(2, invoker.InvokeMethod("Add", 2));
            // An unknown method name gives null rather than an exception.
            Assert.Null(invoker.InvokeMethod("Missing", 1));
            Assert.Equal("failed", Assert.Throws<InvalidOperationException>(() => invoker.InvokeMethod("Fail")).Message);
        }

        [Fact]
        public void LanguageManagerFindsTextsByIdKeyAndSection()
        {
            // The second table overrides the first for ID 1506, a line without a bracketed key is
            // skipped, an escaped \n becomes a newline, and a section lookup joins section and key
            // with a dot; an absent ID gives an empty string.
            LanguageManager languages = new LanguageManager(
                new[] { "[1506]=Vzhled", "[LayoutModule.AgendTreeItem.Skins.ToolTip]=Řádek 1\\nŘádek 2", "no entry" },
                new[] { "[Normal.Filter.Name]=Název", "[1506]=Později" });
            Assert.Equal("Později", languages.GetString(1506));
            Assert.Equal("Řádek 1\nŘádek 2", languages.GetString("LayoutModule.AgendTreeItem.Skins.ToolTip"));
            Assert.Equal("Název", languages.GetString("Normal", "Filter.Name"));
            Assert.Equal(string.Empty, languages.GetString(7));
            Assert.NotEqual(string.Empty, new LanguageManager(DesignerTextTable.strings).GetString("MainForm.Caption"));
        }

        [Fact]
        public void MainWindowAnswersStatusBarCallsAndKeepsItsPlacement()
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            DbEngine db = infrastructure.DbEngine;

            using (MainForm form = new MainForm(infrastructure))
            {
                Assert.Equal("Připojeno k databázi shop", form.StatusText);
                // The status-label call leaves the connection text in place, while the records
                // call formats 12 and 3.
                infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(MainForm.MainWindowID, "UpdateStatusLabelInfo", "Načítám");
                infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(MainForm.MainWindowID, "ShowRecordsCount", 12, 3);
                Assert.Equal("Připojeno k databázi shop", form.StatusText);
                Assert.Equal("Záznamů: 12, vybráno: 3", form.RecordsText);
                // A call addressed to an unknown window ID returns null.
                Assert.Null(infrastructure.InterModuleMethodInvoker.InvokeModuleMethod(Guid.NewGuid(), "ShowRecordsCount", 1, 1));

                form.Bounds = new System.Drawing.Rectangle(10, 20, 900, 700);
                infrastructure.FormPlacementManager.SaveFormPlacement(form, 99);
            }
            using (System.Windows.Forms.Form other = new System.Windows.Forms.Form())
            {
                // A new manager over a fresh SQLConfig on the same engine restores the bounds
                // saved under 99, so the placement reached the database.
                new FormPlacementManager(new SQLConfig(db)).LoadFormPlacement(other, 99);
                Assert.Equal(new System.Drawing.Rectangle(10, 20, 900, 700), other.Bounds);
            }
        }

        [Fact]
        public void SqlConfigStoresOnlyAppliedChanges()
        {
            DbEngine db = new DbEngine(TestDatabase.ConnectionString);
            string section = "Test." + Guid.NewGuid();
            SQLConfig config = new SQLConfig(db);
            config.WriteValue(section, "Flag", true);
            config.WriteValue(section, "Count", 4);
            Assert.True(config.ReadBoolean(section, "Flag"));
            // The writer reads its own pending value, but a second SQLConfig does not see it
            // before ApplyChanges.
            Assert.False(new SQLConfig(db).ValueExists(section, "Flag"));

            config.ApplyChanges();
            SQLConfig reread = new SQLConfig(db);
            Assert.True(reread.ReadBoolean(section, "Flag"));
            Assert.Equal(4, reread.ReadInteger(section, "Count"));
            // A missing key reads as null.
            Assert.Null(reread.ReadString(section, "Missing"));
        }
    }
}
