/*
 * Opens the slider agenda through the designer's main window and works it as a user would: reading
 * the slide list and a painted row, adding, removing and moving slides, and saving. WithSlider
 * starts a new infrastructure and main window each time, so what one call saves is what the next
 * call reads. The module instance is disposed even when a check fails. Slides without a title show
 * as # and their Index, so added slides can be followed across saves, and the last start checks
 * that the database is back at its seeded counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quaretix.InShop.Designer;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents;
using Quaretix.InShop.Designer.Modules.Menu;
using Quaretix.InShop.Designer.SQLFS;
using Xunit;

using static Tests.Private;

namespace Tests
{
    /// <summary>
    /// The home-page slider agenda opened from the designer's main window, on the seeded shop (two
    /// slides, the one of slot 1 first). What the test adds, it
    /// removes again through the agenda.
    /// </summary>
    public class SliderTests
    {


        /// <summary>
        /// Starts the designer anew, opens the slider's tree item and hands its module control on.
        /// </summary>
        static void WithSlider(Action<DesignerInfrastructure, ModuleControl> test)
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            using (MainForm form = new MainForm(infrastructure))
            {
                // Opens the agenda tree's top-level item with this ItemID; the module instance is
                // then taken from the form's modules by name.
                form.OpenItem(form.AgendaTree.Nodes.Cast<TreeNode>().First(n => ((TreeItemInfo)n.Tag).ItemID == 600100200));
                IDesignerModule module = form.Modules.First(m => m.ModuleName == "LayoutModuleWebComponents");
                try
                {
                    test(infrastructure, (ModuleControl)module.ClientInstance);
                }
                finally
                {
                    // Runs in finally, so a failed check still releases the module before the form
                    // is disposed.
                    module.DisposingInstance();
                }
            }
        }

        static string[] Titles(Slider slider)
        {
            // Slides with no title text are shown as # and their Index, so the slides added here
            // read #2, #3 and #4.
            return Field<ListBox>(slider, "pSliderList").Items.Cast<SliderItem>().Select(i => i.Title.TextValue ?? "#" + i.Index).ToArray();
        }

        static void Click(ModuleControl control, string button)
        {
            Field<ToolStripButton>(control, button).PerformClick();
        }

        static void Select(Slider slider, int index)
        {
            Field<ListBox>(slider, "pSliderList").SelectedIndex = index;
        }

        /// <summary>
        /// A picture file of one colour, 200 x 100.
        /// </summary>
        static string PictureFile(string name, Color color)
        {
            string path = Path.Combine(Path.GetTempPath(), name + ".png");
            using (Bitmap bitmap = new Bitmap(200, 100))
            {
                // The Graphics is disposed before the bitmap is saved.
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void SlidesAreListedInTheirOrderWithThumbnails()
        {
            WithSlider((infrastructure, control) =>
            {
                Slider slider = control.Slider;
                Assert.Equal(new[] { "Letní výprodej", "Jarní kolekce" }, Titles(slider));
                // Every seeded slide must have its thumbnail assigned before the row painting is
                // checked.
                Assert.All(slider.list.List, i => Assert.True(i.SqlFile.IsThumbnailAssigned()));

                // The row of the first slide, as the list paints it: its thumbnail (the seeded
                // picture's orange) sits in the frame at the left, centred in 80 x 60.
                ListBox list = Field<ListBox>(slider, "pSliderList");
                using (Bitmap row = new Bitmap(list.Width, list.ItemHeight))
                using (Graphics g = Graphics.FromImage(row))
                {
                    // The private DrawItem handler paints row 0 into an off-screen bitmap the size
                    // of one list row.
                    MethodInfo draw = typeof(Slider).GetMethod("pSliderList_DrawItem", BindingFlags.Instance | BindingFlags.NonPublic);
                    draw.Invoke(slider, new object[] { list, new DrawItemEventArgs(g, list.Font, new Rectangle(0, 0, row.Width, row.Height), 0, DrawItemState.None) });
                    Assert.Equal(Color.FromArgb(220, 130, 30).ToArgb(), row.GetPixel(5 + 13 + 5, 22 + 15 + 12).ToArgb());
                }
            });
        }

        [Fact]
        public void SlidesAreAddedMovedRemovedAndSavedAsTheNextStartShowsThem()
        {
            List<string> files = new List<string>();
            WithSlider((infrastructure, control) =>
            {
                Slider slider = control.Slider;
                Quaretix.InShop.LayoutModule.LayoutModule layModule = Field<Quaretix.InShop.LayoutModule.LayoutModule>(slider, "layModule");
                // what "Přidat slide" does with the file chosen in its dialog
                ListBox list = Field<ListBox>(slider, "pSliderList");
                foreach (string name in new[] { "A", "B", "C" })
                    files.Add(slider.list.AddNewSlide(PictureFile("slide" + name, Color.Blue), layModule).SqlFile.ID);
                // Setting DataSource to null first makes the list rebind to the changed slide
                // list.
                list.DataSource = null;
                list.DataSource = slider.list.List;
                // five slides at most
                Assert.Null(slider.list.AddNewSlide(PictureFile("slideD", Color.Blue), layModule));
                Assert.Equal(new[] { "Letní výprodej", "Jarní kolekce", "#2", "#3", "#4" }, Titles(slider));

                // slide C, never saved, is removed; B moves above A (at the top nothing moves)
                Select(slider, 4);
                Field<ToolStripButton>(slider, "toolStripButton2").PerformClick();
                Select(slider, 0);
                Click(control, "btnMoveUp");
                Select(slider, 3);
                Click(control, "btnMoveUp");
                // Titles keep each slide's own Index, so B moved above A reads #3 before #2.
                Assert.Equal(new[] { "Letní výprodej", "Jarní kolekce", "#3", "#2" }, Titles(slider));
                Click(control, "btnSave");
            });

            WithSlider((infrastructure, control) =>
            {
                Slider slider = control.Slider;
                Assert.Equal(new[] { "Letní výprodej", "Jarní kolekce", "#3", "#2" }, Titles(slider));
                // After the restart the order is kept, while the ImageSrc TextIDs are numbered 0
                // to 3 by position.
                Assert.Equal(new[] { "0", "1", "2", "3" }, slider.list.List.Select(i => i.ImageSrc.TextID));
                SQLFileSystem stored = new SQLFileSystem(infrastructure);
                stored.LoadFilesFromLevel(SQLLevels.slUser, 100);
                Assert.True(stored.GetFileByID(files[0]).IsThumbnailAssigned());
                Assert.True(stored.GetFileByID(files[1]).IsThumbnailAssigned());
                // The files of A and B keep their thumbnails; C's file was never stored.
                Assert.Null(stored.GetFileByID(files[2]));

                // the added slides are removed again
                Select(slider, 3);
                Field<ToolStripButton>(slider, "toolStripButton2").PerformClick();
                Select(slider, 2);
                Field<ToolStripButton>(slider, "toolStripButton2").PerformClick();
                Click(control, "btnSave");
            });

            WithSlider((infrastructure, control) =>
            {
                Assert.Equal(new[] { "Letní výprodej", "Jarní kolekce" }, Titles(control.Slider));
                // Each count minus its seeded value (2 slider images, 4 slider texts, 2 files on
                // level 5) is summed, and the sum is expected to be 0.
                Assert.Equal(0, Convert.ToInt32(infrastructure.DbEngine.ExecuteScalar(CommandType.Text,
                    "SELECT (SELECT COUNT(*) FROM LayoutImages WHERE ExternalID LIKE 'SLIDER_SRC_%') - 2 + (SELECT COUNT(*) FROM UserTexts WHERE TextID LIKE 'Slider_%') - 4 + (SELECT COUNT(*) FROM DSG_SQLFiles WHERE Level = 5) - 2")));
            });
        }
    }
}
