/*
 * Tests of the layout module's CSS editors, driven inside a running designer window on the test
 * database. WithAllElements opens the layout agenda, selects a skin and a CSS file, and passes
 * each test two things: the module's control and a selector function. Given an element name, the
 * selector selects that element's tree node and returns the editor the control then shows. Tests
 * set an editor's Value, write it with SaveCssValue and read it back through the control's
 * CurrentCssParser. Each WithAllElements call starts a new designer, so only what a test saved to
 * the database reaches the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quaretix.InShop.Designer;
using Quaretix.InShop.Designer.Modules;
using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using Xunit;

using static Tests.Private;

namespace Tests
{
    /// <summary>
    /// The CSS property editors, each shown by the layout agenda for its element of the own
    /// schema's layout A.
    /// </summary>
    public class CssEditorTests
    {


        /// <summary>
        /// Builds a fresh infrastructure and MainForm on every call. The control's inner widgets
        /// are reached by their field names through Field and Call, so renaming a designer field
        /// breaks these tests at run time rather than at compile time.
        /// </summary>
        static void WithAllElements(Action<ModuleControl, Func<string, ICssSettingsClientComponent>> test)
        {
            DesignerInfrastructure infrastructure = TestDatabase.CreateInfrastructure();
            using (MainForm form = new MainForm(infrastructure))
            {
                // Only top-level agenda nodes are searched here, unlike ExchangeTests.Find, which
                // recurses. First throws if no top-level node carries item ID 600100100.
                form.OpenItem(form.AgendaTree.Nodes.Cast<TreeNode>().First(n => ((Quaretix.InShop.Designer.Modules.Menu.TreeItemInfo)n.Tag).ItemID == 600100100));
                // First throws if opening the item did not load a module with this name.
                IDesignerModule module = form.Modules.First(m => m.ModuleName == "LayoutModuleConfigSkins");
                ModuleControl control = (ModuleControl)module.ClientInstance;
                try
                {
                    // The second skin (index 1) and the first CSS file are chosen before the
                    // levels tree is read and searched, so the selector works on the elements of
                    // that selection.
                    Field<ListBox>(control, "lbSkins").SelectedIndex = 1;
                    Field<ComboBox>(control, "cbSelCss").SelectedIndex = 0;
                    TreeView tree = Field<TreeView>(control, "tvLevels");
                    // The selector searches every node of the tree, at any depth, and throws from
                    // First for an element name that no CssXmlElement tag carries. The editor
                    // returned is whatever activeCssInstance holds after ShowSelectedSettings, so
                    // it always belongs to the node just selected.
                    test(control, element =>
                    {
                        tree.SelectedNode = All(tree.Nodes).First(n => ((CssXmlElement)n.Tag).ElementName == element);
                        Call(control, "ShowSelectedSettings");
                        return Field<CssClientComponentInstance>(control, "activeCssInstance").Instance;
                    });
                }
                finally
                {
                    // Sits in finally, so the module instance is disposed even when an assertion
                    // inside the test throws. The Save button is switched off first.
                    Field<ToolStripButton>(control, "btnSave").Enabled = false;
                    module.DisposingInstance();
                }
            }
        }

        /// <summary>
        /// Flattens the tree in pre-order: each node comes before all of its descendants. For
        /// example, root A with child B (which has child C) and a second child D yields A, B, C, D.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        /// <summary>
        /// Each editor's StyleName names the rule it writes to, so the read-back checks the
        /// declaration in the exact rule the editor targets. A failure here shows which property's
        /// round trip breaks.
        /// </summary>
        [Fact]
        public void EachEditorWritesItsValueIntoTheLayoutCssAndDefaultRestores()
        {
            WithAllElements((control, select) =>
            {
                Dictionary<string, string> values = new Dictionary<string, string> {
                    { "font-family", "Georgia, serif" }, { "font-size", "15px" }, { "color", "#ff0000" }, { "font-style", "italic" },
                    { "margin", "1px 2px 3px 4px" }, { "background-repeat", "repeat-x" }, { "background-position", "center bottom" },
                    { "height", "90px" }, { "text-align", "center" }, { "position", "absolute" }, { "top", "5px" }, { "left", "7px" },
                    { "list-style-type", "square" }, { "vertical-align", "top" }, { "text-decoration", "underline" }, { "width", "50%" },
                    { "float", "right" }, { "padding", "2px 4px 6px 8px" }, { "font-weight", "normal" } };
                // select is called anew for every property, so each value goes through the editor
                // of its own element, not one shared editor.
                foreach (KeyValuePair<string, string> value in values)
                {
                    ICssSettingsClientComponent editor = select(value.Key);
                    editor.Value = value.Value;
                    control.SaveCssValue();
                    Assert.Equal(value.Value, control.CurrentCssParser.GetElementData(editor.StyleName, value.Key));
                }

                // a negative margin keeps its sign
                ICssSettingsClientComponent margin = select("margin");
                // Written over the margin saved in the loop, so the assertion sees only the signed
                // value.
                margin.Value = "-1px 2px 3px 4px";
                control.SaveCssValue();
                Assert.Equal("-1px 2px 3px 4px", control.CurrentCssParser.GetElementData(margin.StyleName, "margin"));

                // an opaque colour is written once, without a fallback declaration
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(control.CurrentCssParser.DifCss, "#ff0000"));
                // a transparent one, written with spaces as CSS allows, gets its opaque fallback
                select("color").Value = "rgba(200, 30, 60, 0.5)";
                // The channels convert to hex: 200 is c8, 30 is 1e and 60 is 3c, so the opaque
                // fallback written next to the rgba value is #c81e3c.
                control.SaveCssValue();
                Assert.Contains("#c81e3c", control.CurrentCssParser.DifCss);

                ICssSettingsClientComponent height = select("height");
                // The handler is invoked with a null sender. The expected 120px differs from the
                // 90px saved in the loop, so a passing assert shows the default replaced the saved
                // value.
                Call(control, "btnSetDefaultCss_Click", null, EventArgs.Empty);
                Assert.Equal("120px", control.CurrentCssParser.GetElementData(height.StyleName, "height"));
            });
        }

        /// <summary>
        /// Checks two things. First, the position editor lists its allowed values in a fixed order.
        /// Second, its combo box shows the language manager's text rather than the raw value, and
        /// selecting combo index 0 maps back to the first allowed value, "absolute".
        /// </summary>
        [Fact]
        public void PositionOffersItsAllowedValuesInTheirOrderAndAnEmptyFontFamilyLoads()
        {
            WithAllElements((control, select) =>
            {
                Position position = (Position)select("position");
                position.Value = "relative";
                ComboBox choice = Field<ComboBox>(position, "cbValues");
                Assert.Equal(new[] { "absolute", "relative" }, position.AllowedValues);
                Assert.Equal(position.Infrastructure.LanguageManager.GetString("Normal", "CssPositionSettingComponent.cbValues.Items:relative"), choice.SelectedItem);
                choice.SelectedIndex = 0;
                Assert.Equal("absolute", position.Value);

                ICssSettingsClientComponent family = select("font-family");
                // Setting an empty font family must read back as empty, without the editor
                // substituting a value.
                family.Value = string.Empty;
                Assert.Equal(string.Empty, family.Value);
            });
        }
    

        /// <summary>
        /// Runs three designer sessions in sequence. The first creates a web font through the
        /// wizard and saves it. The second reloads the font, reopens it in the wizard's edit mode,
        /// changes the body colour and saves. The third checks that both the font and the colour
        /// survived reloading.
        /// </summary>
        [Fact]
        public void OwnWebFontFromTheWizardIsStoredInTheCssOptionsAndLoadedAgain()
        {
            string url = "http://fonts.googleapis.com/css?family=Roboto";
            WithAllElements((control, select) =>
            {
                using (NewWebfontFamilyForm wizard = new NewWebfontFamilyForm(TestDatabase.CreateInfrastructure()))
                {
                    // The wizard gets empty family collections. It is shown, then driven page by
                    // page through CurrentPage and MoveNext.
                    wizard.AlternativeFamilies = new List<WebFontFamilyList>();
                    wizard.AllFontFamilies = new Dictionary<string, WebFontFamily>();
                    wizard.Show();
                    object first = wizard.CurrentPage;
                    Field<RadioButton>(first, "rbWebFont").Checked = true;
                    Field<TextBox>(first, "eWebFontName").Text = "Roboto";
                    Field<TextBox>(first, "eWebFontUrl").Text = url;
                    wizard.MoveNext();
                    Field<TextBox>(wizard.CurrentPage, "eFamilies").Text = "Arial, sans-serif";
                    // The second MoveNext, after the fallback families are entered, ends the
                    // wizard; the assert that follows expects DialogResult OK.
                    wizard.MoveNext();
                    Assert.Equal(DialogResult.OK, wizard.DialogResult);
                    control.OwnFontFamilies.Add(wizard.WebFontFamily);
                }
                // HasChanges is set by hand before SaveData is called by name.
                control.OwnFontFamilies.HasChanges = true;
                Call(control, "SaveData");
            });
            WithAllElements((control, select) =>
            {
                // Single fails if saving produced no Roboto entry or a duplicate one. Names joins
                // the web font with its fallbacks, giving "Roboto, Arial, sans-serif".
                WebFontFamilyList roboto = control.OwnFontFamilies.Single(f => f.Families[0].Name == "Roboto");
                Assert.Equal(url, roboto.Families[0].Url);
                Assert.Equal("Roboto, Arial, sans-serif", roboto.Names);
                using (NewWebfontFamilyForm editor = new NewWebfontFamilyForm(TestDatabase.CreateInfrastructure()))
                {
                    editor.AlternativeFamilies = control.OwnFontFamilies;
                    editor.AllFontFamilies = new Dictionary<string, WebFontFamily>();
                    // Editing and WebFontFamily are set before Show, so the first page opens
                    // filled from the stored font; the URL text box shows this.
                    editor.Editing = true;
                    editor.WebFontFamily = roboto;
                    editor.Show();
                    Assert.Equal(url, Field<TextBox>(editor.CurrentPage, "eWebFontUrl").Text);
                }

                // the own sheet's first rule (body) is changed and saved again
                ICssSettingsClientComponent color = select("color");
                // The own sheet's first rule is body, so the colour lands in the own CSS; the
                // third session checks it in OwnCss.
                Assert.Equal("body", color.StyleName);
                color.Value = "#aa3300";
                control.SaveCssValue();
                Call(control, "SaveData");
            });
            WithAllElements((control, select) =>
            {
                Assert.Equal(url, control.OwnFontFamilies.Single(f => f.Families[0].Name == "Roboto").Families[0].Url);
                Assert.Contains("#aa3300", control.CurrentCssParser.OwnCss);
            });
        }
    

        [Fact]
        public void BackgroundImagePickedFromTheSkinsImagesIsWrittenIntoTheRule()
        {
            WithAllElements((control, select) =>
            {
                ICssSettingsClientComponent editor = select("background-image");
                // Opens the editor's picture list and reads its list box and filter combo by field
                // name. The counts 1 and 3 are what the seeded skin's images give: 1 for the first
                // view, 3 under filter 4, and 3 under filter 0 after switching through filter 1.
                Call(editor, "showPictureList");
                PictureList pictures = Field<PictureList>(editor, "pictureList");
                ListBox images = Field<ListBox>(pictures, "lbImages");
                Assert.Equal(1, images.Items.Count);
                ToolStripComboBox filter = Field<ToolStripComboBox>(pictures, "tsPictureSel");
                filter.SelectedIndex = 4;
                Assert.Equal(3, images.Items.Count);
                filter.SelectedIndex = 1;
                filter.SelectedIndex = 0;
                Assert.Equal(0, filter.SelectedIndex);
                Assert.Equal(3, images.Items.Count);
                // Picks the image whose identifier name is "banner". The click handler, called
                // with null event args, writes it as a relative url() into the editor's rule.
                images.SelectedIndex = images.Items.Cast<ImageListBoxImageHolder>().ToList().FindIndex(h => h.ImageIdentifier.Name == "banner");
                Call(pictures, "lbImages_MouseClick", images, null);
                Assert.Equal("url('images/banner.jpg')", control.CurrentCssParser.GetElementData(editor.StyleName, "background-image"));
            });
        }
    }
}
