/*
 * Loads, saves and clones the CSS, schema and skin data that the layout module edits, and keeps
 * the levels tree colored to show which CSS elements have changes. Each CSS file is stored at SQL
 * level 4 under the hash code of its "Directory/name" path. That path is built from the selected
 * layout's position in the schema's LayoutIdentifiers, used as an index into PossibleSchemata. All
 * reads and writes go through the one shared cssSQLFileSystem, whose Files list is cleared and
 * reloaded before each use. Saving runs as a fixed chain: schema, skin, CSS (only when the schema
 * is not built-in), then profile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quaretix.InShop.Designer.SQLFS;
using Quaretix.InShop.Designer.GUI.Dialogs;
using System.Xml;
using System.IO;
using Quaretix.InShop.LayoutModule;
using Quaretix.InShop.Designer.GUI.Components;
using System.Drawing.Design;
using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;
using Quaretix.Utils;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
	public partial class ModuleControl : UserControl
	{
		#region GUI Methods

		#region Tree Levels
		/// <summary>
		/// Recolors a node and then all of its ancestors: Red for modified, Blue for unsaved,
		/// otherwise the tree's default color. A modified state skips the child scan and passes
		/// straight up, so every ancestor turns Red. Any other state is first raised by scanning
		/// the children. For example, if a leaf is unsaved, its parent turns Blue; the grandparent
		/// still scans, and if it finds a Red sibling it becomes Red.
		/// </summary>
		private void showNodeState(TreeNode node, DesignerUtilities.ElementStateEnum state)
		{
			//recursive function for show state (saved/changed) od parent node 
			//if state is not saved this function try to find any change or save element recursively into tree

			if (state != DesignerUtilities.ElementStateEnum.modified)
			{
				// A modified child outranks an unsaved one, so "saved" here tracks the modified
				// state that maps to Red.
				bool anyChangedFounded = false, anySavedFounded = false;
				DesignerUtilities.EnhCSSParser activeCssParser = this.CachedCssParser;
				foreach (TreeNode tn in node.Nodes)
				{
					CssXmlElement xe = tn.Tag as CssXmlElement;
					if (xe != null)
					{
						DesignerUtilities.BaseElement el = null;
						// Level nodes are never looked up in the parser, so el stays null for them
						// and they fall through to the color check below.
						if (!xe.IsLevel)
							el = activeCssParser.GetElement(xe.StyleName, xe.ElementName);
						if (el != null)
						{ //element is in css
							if (el.ElementState == DesignerUtilities.ElementStateEnum.unsaved) anyChangedFounded = true;
							else if (el.ElementState == DesignerUtilities.ElementStateEnum.modified)
							{
								anySavedFounded = true;
								// A single modified element settles the result, so there is no
								// need to scan further.
								break;
							}
						}
						else
						{ //element is not in css, should be marked according to any child element
							// A child that is not a level and has no element in the parser adds
							// nothing to the result.
							if (xe.IsLevel)
							{
								// For a level child, its color is read as its state, which works
								// only because children are colored before their parents.
								if (tn.ForeColor == Color.Red)
								{
									anySavedFounded = true;
								}
								else if (tn.ForeColor == Color.Blue) anyChangedFounded = true;
							}
						}
					}
				}
				// Unsaved never overrides modified, and a modified result wins over everything.
				if (anySavedFounded) state = DesignerUtilities.ElementStateEnum.modified;
				else if (anyChangedFounded && state != DesignerUtilities.ElementStateEnum.unsaved) state = DesignerUtilities.ElementStateEnum.unsaved;
			}

			Color currentColor = this.tvLevels.ForeColor;
			if (state == DesignerUtilities.ElementStateEnum.modified) currentColor = Color.Red;
			else if (state == DesignerUtilities.ElementStateEnum.unsaved) currentColor = Color.Blue;
			node.ForeColor = currentColor;
			//set isChanged to all parents
			if (node.Parent != null) showNodeState(node.Parent, state);
		}
		#endregion

		#region Preview


		public void ShowPreview(string html)
		{
			// Setting DocumentText makes the WebBrowser render the given HTML string in place of
			// its current page.
			this.wbPreviewBrowser.DocumentText = html;
		}

		#endregion
		#endregion

		#region Load
		//funkce pro nacitani obrazku - pole SQLFSFile nalezn;cch se v SQLFSLEvel3 (images)
		private void LoadImagesFromDatabase()
		{
			// The images are loaded only once. The flag is set only after a load that does not
			// throw, so a failed load is retried on the next call.
			if (imagesLoaded) return;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				this.sqlFileSystem.LoadFilesFromLevel(SQLLevels.Level3, 0);
				imagesLoaded = true;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}
		#endregion
		#region Get File IDs
		private int GetActiveLayoutIndex()
		{
			// Returns the position of the selected layout in LayoutIdentifiers, or -1 when no
			// layout is selected or it is not listed. For example, with identifiers [A, B, C] and
			// B selected, it returns 1.
			Schema sch = (Schema)this.cbSchemata.SelectedItem;
			int index = -1;
			if (this.SelectedLayout.HasValue)
				for (int i = 0; i <= sch.LayoutIdentifiers.Count - 1; i++)
				{
					if (sch.LayoutIdentifiers[i] == this.SelectedLayout.Value)
					{
						index = i;
						break;
					}
				}

			return index;

		}

		private int GetLayoutIndex(Layout forLayout)
		{
			// Same search as GetActiveLayoutIndex, but for a given layout and with no null check
			// on it.
			Schema sch = (Schema)this.cbSchemata.SelectedItem;
			int index = -1;

			for (int i = 0; i <= sch.LayoutIdentifiers.Count - 1; i++)
			{
				if (sch.LayoutIdentifiers[i] == forLayout)
				{
					index = i;
					break;
				}
			}

			return index;

		}

		//zjisteni nazvu css souboru v konfigurovanem skinu
		private string GetActiveLayoutCssFileName()
		{
			// The index is used with PossibleSchemata, so the two lists are read as parallel:
			// entry i of LayoutIdentifiers pairs with file i.
			int idx = GetActiveLayoutIndex();

			Schema sch = (Schema)this.cbSchemata.SelectedItem;

			// GetActiveLayoutIndex returns -1 when no layout matches. This check guards both
			// bounds, so an empty name is returned when no layout is selected.
			if (idx >= 0 && idx < sch.PossibleSchemata.Count)
				return sch.Directory + "/" + sch.PossibleSchemata[idx];
			else
				return string.Empty;
		}

		private string getLayoutCssFileName(Layout forLayout)
		{
			int idx = GetLayoutIndex(forLayout);

			Schema sch = (Schema)this.cbSchemata.SelectedItem;

			// Yields an empty string when the layout is not listed in the selected schema.
			if (idx >= 0 && idx < sch.PossibleSchemata.Count)
				return sch.Directory + "/" + sch.PossibleSchemata[idx];
			else
				return string.Empty;
		}

		//zjisteni nazvu css souboru v konfigurovanem skinu
		private string GetActiveLayoutoOriginalCssFileName()
		{
			// An empty result means "no original CSS". It is returned when no layout is selected
			// or when the layout's CSS is an inserted one, and the loaders then skip the second
			// load.
			if (this.SelectedLayout != null)
			{
				Layout lout = (Layout)this.SelectedLayout;

				Schema sch = (Schema)this.cbSchemata.SelectedItem;

				if (!sch.IsInsertedLayoutCss(lout))
					return sch.GetOriginalCssFile(lout);
				else
					return string.Empty;
			}
			else
				return string.Empty;

		}

		private string GetLayoutoOriginalCssFileName(Layout forLayout)
		{
			Schema sch = (Schema)this.cbSchemata.SelectedItem;
			
			// Unlike the active-layout variant, there is no null check, because the caller
			// supplies the layout.
			bool isinserted = sch.IsInsertedLayoutCss(forLayout);
			
			if (!isinserted)
				return sch.GetOriginalCssFile(forLayout);
			else
				return string.Empty;

		}

		private string GetDefaultLayoutCssFileName()
		{
			// Builds the same "Directory/name" path, and returns empty only when the position is
			// past the end of PossibleSchemata.
			int idx = GetActiveLayoutIndex();
			Schema sch = (Schema)this.cbSchemata.SelectedItem;
			if (idx < sch.PossibleSchemata.Count)
				return sch.Directory + "/" + sch.PossibleSchemata[idx];
			else
				return string.Empty;
		}

		private string GetDefaultLayoutCssFileName(Layout forLayout)
		{
			int idx = GetLayoutIndex(forLayout);
			Schema sch = (Schema)this.cbSchemata.SelectedItem;
			if (idx < sch.PossibleSchemata.Count)
				return sch.Directory + "/" + sch.PossibleSchemata[idx];
			else
				return string.Empty;
		}
		#endregion
		#region CSS loading
		private void LoadLayoutCssFromDatabase()
		{
			if (SelectedLayout == null)
				return;

			// The file ID is the hash code of the path. Save and clone compute their IDs the same
			// way, so all three agree on which record holds a given CSS.
			string fileName = GetActiveLayoutCssFileName();
			int fid = fileName.GetHashCode();

			//clear for ryhcleji lading
			this.cssSQLFileSystem.InternalDeleteFiles();

			string default_css = string.Empty;
			string original_css = string.Empty;

			this.cssSQLFileSystem.Clear();
			this.cssSQLFileSystem.LoadFilesFromLevel(SQLLevels.Level4, fid);

			if (this.cssSQLFileSystem.Files.Count == 0)
			{ //css is not in database
				// When nothing is stored yet, an empty css XML document wrapped in a CSS comment
				// stands in as the default text.
				default_css = "/*<?xml version=\"1.0\" encoding=\"UTF-8\"?><css></css>*/";

				//try get default css
				string foc = this.GetActiveLayoutoOriginalCssFileName();
				original_css = string.Empty;
				if (foc != string.Empty)
				{
					// Files is cleared first, so after this load Files[0] is the original file and
					// no longer the layout file. This is why SaveCss reloads before writing.
					this.cssSQLFileSystem.Files.Clear();
					this.cssSQLFileSystem.LoadFilesFromLevel(SQLLevels.Level4, foc.GetHashCode());
					if (this.cssSQLFileSystem.Files.Count != 0)
						original_css = System.Text.Encoding.UTF8.GetString(this.cssSQLFileSystem.Files[0].Data);
				}

				// The original CSS is passed first and the stored (or empty) default second. The
				// user is told about the missing file only after parsing.
				ParseCSSFile(original_css, default_css);

				MessageBox.Show("CSS soubor neni v databazi: " + fileName + "\nID:" + fid.ToString());
			}
			else
			{
				SQLFile file = this.cssSQLFileSystem.Files[0];
				//file is in database
				default_css = System.Text.Encoding.UTF8.GetString(file.Data);

				//default css                
				string foc = this.GetActiveLayoutoOriginalCssFileName();
				original_css = string.Empty;
				if (foc != string.Empty)
				{
					this.cssSQLFileSystem.Files.Clear();
					this.cssSQLFileSystem.LoadFilesFromLevel(SQLLevels.Level4, foc.GetHashCode());
					if (this.cssSQLFileSystem.Files.Count != 0)
						original_css = System.Text.Encoding.UTF8.GetString(this.cssSQLFileSystem.Files[0].Data);
				}

				ParseCSSFile(original_css, default_css);
			}

		}

		private void LoadLayoutCssFromDatabase(Layout forLayout)
		{
			string fileName = getLayoutCssFileName(forLayout);

			// This overload fills the parser kept for the given layout instead of the active one.
			// Otherwise it follows the same steps, including the message when the file is missing.
			DesignerUtilities.EnhCSSParser cssParser = getCssParser(forLayout);

			int fid = fileName.GetHashCode();

			//clear for ryhcleji lading
			this.cssSQLFileSystem.InternalDeleteFiles();

			string default_css = string.Empty;
			string original_css = string.Empty;

			this.cssSQLFileSystem.Clear();
			this.cssSQLFileSystem.LoadFilesFromLevel(SQLLevels.Level4, fid);

			if (this.cssSQLFileSystem.Files.Count == 0)
			{ //css is not in database
				default_css = "/*<?xml version=\"1.0\" encoding=\"UTF-8\"?><css></css>*/";

				//try get default css
				string foc = this.GetLayoutoOriginalCssFileName(forLayout);
				original_css = string.Empty;

				if (foc != string.Empty)
				{
					this.cssSQLFileSystem.Files.Clear();
					this.cssSQLFileSystem.LoadFilesFromLevel(SQLLevels.Level4, foc.GetHashCode());

					if (this.cssSQLFileSystem.Files.Count != 0)
						original_css = System.Text.Encoding.UTF8.GetString(this.cssSQLFileSystem.Files[0].Data);
				}

				ParseCSSFile(cssParser, original_css, default_css);

				MessageBox.Show("CSS soubor neni v databazi: " + fileName + "\nID:" + fid.ToString());
			}
			else
			{

				SQLFile file = this.cssSQLFileSystem.Files[0];
				//file is in database
				default_css = System.Text.Encoding.UTF8.GetString(file.Data);

				//default css                
				string foc = this.GetLayoutoOriginalCssFileName(forLayout);
				original_css = string.Empty;
				if (foc != string.Empty)
				{
					this.cssSQLFileSystem.Files.Clear();
					this.cssSQLFileSystem.LoadFilesFromLevel(SQLLevels.Level4, foc.GetHashCode());
					if (this.cssSQLFileSystem.Files.Count != 0)
						original_css = System.Text.Encoding.UTF8.GetString(this.cssSQLFileSystem.Files[0].Data);
				}

				ParseCSSFile(cssParser, original_css, default_css);
			}

		}
		#endregion
		#region Save
		#region Support
		private void updateCssOptionsXml()
		{
			//save fonts
			XmlDocument xd = new XmlDocument();
			// With no resolver set, LoadXml does not fetch external DTDs or entities.
			xd.XmlResolver = null;

			try
			{
				// Unparsable or empty options text is ignored, and a fresh OPTIONS tree is built
				// instead.
				xd.LoadXml(this.CurrentCssParser.OptionsXMLInnerText);
			}
			catch { }

			XmlNode opt = xd.SelectSingleNode("/OPTIONS");
			if (opt == null)
			{
				opt = xd.CreateElement("OPTIONS");
				xd.AppendChild(opt);
			}

			XmlNode cfont = opt.SelectSingleNode("FONTS");
			if (cfont == null)
			{
				cfont = xd.CreateElement("FONTS");
				opt.AppendChild(cfont);
			}
			// FONTS is emptied before writing, so fonts removed by the user do not linger in the
			// saved options.
			cfont.RemoveAll();

			OwnFontFamilies.SaveToXml(cfont);

			// The whole OPTIONS element, not just FONTS, is written back, which keeps any other
			// option nodes that were loaded.
			CurrentCssParser.OptionsXMLInnerText = opt.OuterXml;
		}
		#endregion

		private void SaveCss()
		{
			if (this.OwnFontFamilies.HasChanges)
			{
				// Font options are written into the parser before its DifCss is read below.
				updateCssOptionsXml();
			}
			//save current css

			string fileName = GetActiveLayoutCssFileName();
			cssSQLFileSystem.Files.Clear();
			// Reloads by the path's hash code, because Files may still hold the original CSS left
			// by the last load.
			this.cssSQLFileSystem.LoadFilesFromLevel(SQLLevels.Level4, fileName.GetHashCode());

			if (cssSQLFileSystem.Files.Count == 0)
			{
				//create css in database
				int fid = fileName.GetHashCode();
				// The code relies on CreateFile adding the new file to Files, since Files[0] is
				// read right after.
				this.cssSQLFileSystem.CreateFile(SQLLevels.Level4, fid);
			}
			SQLFile file = cssSQLFileSystem.Files[0];
			file.OriginalExtension = ".css";
			file.OriginalFileName = Path.GetFileNameWithoutExtension(fileName);

			// Only DifCss is stored, as UTF-8, and the elements are marked saved before
			// ApplyChanges writes the data.
			string dif = this.CurrentCssParser.DifCss;
			this.CurrentCssParser.MarkAllAsSaved();
			OwnFontFamilies.HasChanges = false;

			byte[] datau = System.Text.Encoding.UTF8.GetBytes(dif);
			file.AssignDataFromArray(datau);

			cssSQLFileSystem.ApplyChanges();

			// The tree is recolored only for editable schemas.
			if (CanEditActualSchema()) updateLevelsTreeNodesState();

			//save another layouts that was created but not saved here
			foreach (Layout l in this.cssParsers.Keys)
			{
				if (l != this.SelectedLayout.Value)
				{
					saveCss(l, true);
				}
			}
		}

		private void saveCss(Layout forLayout, bool onlyCreated)
		{
			DesignerUtilities.EnhCSSParser cssParser = null;
			if (this.cssParsers.ContainsKey(forLayout))
				cssParser = this.cssParsers[forLayout];
			else
			{
				// With onlyCreated, a layout that was never opened is left untouched.
				if (onlyCreated)
					return;
				LoadLayoutCssFromDatabase(forLayout);
			}
			//save current css

			string fileName = getLayoutCssFileName(forLayout);
			cssSQLFileSystem.Files.Clear();
			this.cssSQLFileSystem.LoadFilesFromLevel(SQLLevels.Level4, fileName.GetHashCode());

			if (cssSQLFileSystem.Files.Count == 0)
			{
				//create css in database
				int fid = fileName.GetHashCode();
				this.cssSQLFileSystem.CreateFile(SQLLevels.Level4, fid);
			}
			SQLFile file = cssSQLFileSystem.Files[0];
			file.OriginalExtension = ".css";
			file.OriginalFileName = Path.GetFileNameWithoutExtension(fileName);

			// Same write steps as SaveCss, without the font options or the tree refresh.
			string dif = cssParser.DifCss;
			cssParser.MarkAllAsSaved();

			byte[] datau = System.Text.Encoding.UTF8.GetBytes(dif);
			file.AssignDataFromArray(datau);

			cssSQLFileSystem.ApplyChanges();

		}

		private void updateLevelsTreeNodesState()
		{
			// BeginUpdate and EndUpdate suppress redrawing while every node is recolored, and the
			// finally block makes sure drawing resumes even after an error.
			tvLevels.BeginUpdate();
			try
			{
				foreach (TreeNode tn in tvLevels.Nodes)
					updateLevelsNodeState(tn);
			}
			finally
			{
				tvLevels.EndUpdate();
			}
		}

		private void updateLevelsNodeState(TreeNode node)
		{
			// Visits the nodes in pre-order, calling showNodeIsSaved on this node and then
			// recursing into each child.
			showNodeIsSaved(node);
			foreach (TreeNode tn in node.Nodes)
				updateLevelsNodeState(tn);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			SaveData();
		}

		//!!------------funkce pro ukladani dat potomku (endpoint - saveDataInner)
		private void SaveData()
		{
			// The wait cursor covers the whole save chain and is restored even if a step throws.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				saveDataInner();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void saveDataInner()
		{
			((Schema)this.cbSchemata.SelectedItem).AssignForUpdate();

			if (this.SelectedLayout != null)
			{
				((Schema)this.cbSchemata.SelectedItem).SelectedLayout = (Layout)this.SelectedLayout;
				string fileName = GetActiveLayoutCssFileName();
				((Schema)this.cbSchemata.SelectedItem).FilesPath = Path.GetFileName(fileName);
			}

			((Schema)this.cbSchemata.SelectedItem).Save();
			this.activeSkin.Save();

			// CSS is written only for schemas not flagged as built-in. The same test is made in
			// CanEditActualSchema.
			if (!((Schema)this.cbSchemata.SelectedItem).ISObject.BuiltIn)
				SaveCss();

			((Profile)this.profiles[this.cbProfiles.SelectedIndex]).Save();

			// The button is disabled only after every step succeeds. If any save throws, it stays
			// enabled.
			this.btnSave.Enabled = false;
		}
		#endregion



		//this function check to edit actual schema
		//actual schema can be edited only if is not marked as built-in
		//this function have to return false if most of loaded data instead it's allowd
		//it is for precious care when is builtin flag not set to yes, but data are builtin
		private bool CanEditActualSchema()
		{
			// Decides only by the BuiltIn flag of the selected schema.
			return !(this.cbSchemata.SelectedItem as Schema).ISObject.BuiltIn;

		}

		//this function check to edit actual skin
		//actual skin can be edited only if is not marked as built-in
		//this function have to return false if most of loaded data instead it's allowd
		//it is for precious care when is builtin flag not set to yes, but data are builtin
		private bool CanEditActualSkin()
		{

			// Decides only by the BuiltIn flag of the selected skin.
			return !(this.lbSkins.SelectedItem as Skin).ISObject.BuiltIn;

		}

		private void DoCloneActualSkin()
		{
			if (StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SkinSettingsModule.StrCloningSkinQueryTitle),
				InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SkinSettingsModule.StrCloningSkinQuery),
				MessageBoxButtons.YesNo,
				 MessageBoxIcon.Question,
				 InstanceInfo.Infrastructure.LanguageManager
				) != DialogResult.Yes)
			{
				return;
			}

			// queryResult 0 asks again, 1 goes on to clone, and 2 stops.
			short queryResult = 0;
			string newName = string.Empty;
			do
			{
				if (!InputQuery.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SkinSettingsModule.StrCloningSkinQueryTitle),
					 InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SkinSettingsModule.StrCloningSkinQueryTitle),
					 " " + InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SkinSettingsModule.StrCloningSkinQueryInfoText),
					InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SkinSettingsModule.StrCloningSkinQueryCaption),
					 newName,
					 InstanceInfo.Infrastructure,
					 out newName)
					)
				{
					return;
				}
				// The name is stripped of diacritics and then turned into an identifier. If
				// nothing usable is left, it comes back empty.
				newName = DiacriticRemover.NormalizeToStringIdentifier(DiacriticRemover.RemoveDiacritic(newName));
				if (newName == string.Empty)
				{
					if (StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SkinSettingsModule.StrCloningSkinQueryTitle),
					InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SkinSettingsModule.StrCloningSkinQueryCaptionInvalidName),
					MessageBoxButtons.OKCancel,
					 MessageBoxIcon.Hand
					) == DialogResult.OK
					)
					{
						// OK asks again, with the emptied name as the prompt's initial text, while
						// Cancel ends without cloning.
						queryResult = 0;
					}
					else queryResult = 2;

				}
				else queryResult = 1;

			}
			while (queryResult == 0);
			if (queryResult == 2) return;

			CloneActualSkin(newName);
		}

		private void DoCloneActualSchema()
		{
			DoCloneActualSchema(true);
		}

		private void CheckSchemaName(string StringID)
		{

		}

		private void DoCloneActualSchema(bool force)
		{
			short queryResult = 0;
			string newStringID;

			// Passing false skips the yes/no confirmation and goes straight to the ID prompt.
			if (force)
			{
				if (StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SchemataModule.StrCloningSchemaQueryTitle),
				InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SchemataModule.StrCloningSchemaQuery),
				MessageBoxButtons.YesNo,
				 MessageBoxIcon.Question,
				 InstanceInfo.Infrastructure.LanguageManager
				) != DialogResult.Yes)
				{
					return;
				}
			}

			newStringID = string.Empty;
			do
			{
				if (!InputQuery.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SchemataModule.StrQueryNewSchemaStrIDTitle),
					 InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SchemataModule.StrQueryNewSchemaStrIDTitle),
					 " " + InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SchemataModule.StrClonedSchemaStrIDInfoText),
					 InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SchemataModule.StrClonedSchemaStrIDCaption),
					newStringID,
					 InstanceInfo.Infrastructure,
					 out newStringID)
					)
				{
					return;
				}

				// Each pass sets queryResult to 1 or 2, so the prompt is shown once. A false
				// result from CheckDuplicalSchema goes on to cloning, and a true result ends
				// without cloning. The ref call may change newStringID.
				if (!CheckDuplicalSchema(ref newStringID))
				{
					queryResult = 1;
				}
				else queryResult = 2;

			}
			while (queryResult == 0);
			if (queryResult == 2) return;

			CloneActualSchema(newStringID);
		}

		private bool CloneActualSchema(string stringID)
		{
			bool result = true;
			// The normalized ID names the new directory and the clone, while the text typed by the
			// user is kept as TextID.
			string newStringID = DiacriticRemover.NormalizeToStringIdentifier(DiacriticRemover.RemoveDiacritic(stringID));
			//make copy of actual schema  in data base
			Cursor.Current = Cursors.WaitCursor;
			Schema oldSchema = ((Schema)this.cbSchemata.SelectedItem);

			try
			{
				Schema newSchema = oldSchema.Clone(newStringID);
				newSchema.TextID = stringID;
				newSchema.Save();

				for (int i = 0; i < oldSchema.PossibleSchemata.Count; i++)
				{
					string oldFile = oldSchema.Directory + "/" + oldSchema.PossibleSchemata[i];
					// Each file keeps its name but moves to the new ID's directory. For example,
					// "shop/main.css" becomes "shop2/main.css", and the stored procedure receives
					// both hash codes.
					string newFile = newStringID + "/" + oldSchema.PossibleSchemata[i];

					int oldfid = oldFile.GetHashCode();
					int newfid = newFile.GetHashCode();

					InstanceInfo.Infrastructure.DbEngine.ExecuteNonQuery("DSG_LayoutModule_CloneSchemeFiles", new object[] { oldfid, newfid });
				}

				// The list is reloaded, and the clone is reselected by PrimaryKey because the item
				// objects are new.
				ShowPrefferedSchemata();
				for (int i = 0; i <= cbSchemata.Items.Count - 1; i++)
				{
					if (((Schema)this.cbSchemata.Items[i]).PrimaryKey == newSchema.PrimaryKey)
					{
						this.cbSchemata.SelectedIndex = i;
						break;
					}
				}

			}
			catch (Exception ex)
			{
				// Any failure during saving, file copying or reselection is shown with the full
				// exception text and reported as false.
				StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(1518),
				string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(1517), ex.ToString()),
				 MessageBoxButtons.OK,
				 MessageBoxIcon.Error
				);
				result = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			return result;
		}

		private bool CloneActualSkin(string newName)
		{
			bool result = true;

			Cursor.Current = Cursors.WaitCursor;
			Skin oldSkin = ((Skin)this.lbSkins.SelectedItem);

			try
			{

				Skin newSkin = new Skin(InstanceInfo.Infrastructure.BusinessCore);

				// The clone takes the currently selected schema and template set as both its
				// current and its default choices.
				newSkin.DefaultSchema = this.cbSchemata.SelectedItem as Schema;
				newSkin.Schema = this.cbSchemata.SelectedItem as Schema;
				newSkin.TemplateSet = this.cbTemplateSets.SelectedItem as TemplateSet;
				// The name is used as given; DoCloneActualSkin has already normalized it.
				newSkin.TextID = newName;
				newSkin.Name = newName;
				newSkin.DefaultTemplateSet = this.cbTemplateSets.SelectedItem as TemplateSet;

				newSkin.Save();


				// The list is reloaded so that the new skin can be selected.
				ShowSkinsInSelectedProfile();
				for (int i = 0; i <= lbSkins.Items.Count - 1; i++)
				{
					if (((Skin)this.lbSkins.Items[i]).PrimaryKey == newSkin.PrimaryKey)
					{
						this.lbSkins.SelectedIndex = i;
						break;
					}
				}


			}
			catch (Exception ex)
			{
				StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(1518),
				string.Format(InstanceInfo.Infrastructure.LanguageManager.GetString(1517), ex.ToString()),
				 MessageBoxButtons.OK,
				 MessageBoxIcon.Error
				);
				result = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			return result;
		}

		//colorise items for indentify default items for skin
		private void cbTemplateSets_NeedColor(object sender, DrawItemEventArgs e, int index, object listItem, ref Brush foreColorBrush, ref Brush backColorBrush)
		{
			// The template set matching the selected skin's default is drawn with a left-to-right
			// gradient from light blue to the window color; all others get a plain window
			// background.
			if (this.lbSkins.SelectedItem != null && (listItem as TemplateSet).PrimaryKey == (this.lbSkins.SelectedItem as Skin).DefaultTemplateSet.PrimaryKey)
			{
				//selected item color isn't  changed!!
				foreColorBrush = new SolidBrush(SystemColors.ControlText);
				backColorBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, Color.FromArgb(192, 237, 255), SystemColors.Window, 0f);
			}
			else
			{
				foreColorBrush = new SolidBrush(SystemColors.ControlText);
				backColorBrush = new SolidBrush(SystemColors.Window);
			}
		}
	}
}
