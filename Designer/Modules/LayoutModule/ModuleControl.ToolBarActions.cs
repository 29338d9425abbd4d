using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Quaretix.InShop.Designer.DesignerUtilities;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;
using Quaretix.InShop.Designer.SQLFS;
using Quaretix.InShop.LayoutModule;
using Quaretix.Utils;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
	/// <summary>
	/// The layout agenda's state and the handlers of its buttons and filters.
	/// </summary>
	public partial class ModuleControl
	{
		private const int THUMBNAIL_WIDTH = 80;
		private const int THUMBNAIL_HEIGHT = 60;

		private Quaretix.InShop.LayoutModule.LayoutModule layoutModule;
		private SQLFileSystem sqlFileSystem;
		private SQLFileSystem cssSQLFileSystem;
		private Dictionary<string, WebFontFamily> predefinedFonts;
		private CSSParsersForSkin cssParsers;
		private ProfileCollection profiles;
		private SkinCollection skins;
		private SkinUsageConditionCodebook skinUsageConditionCodebook;
		private CssXmlElement selectedCssElement;
		private CssClientComponentInstance activeCssInstance;

		/// <summary>
		/// The properties kept in the user's settings (LoadSettings, SaveUserSettings).
		/// </summary>
		private string[] PropertiesToLoad;

		/// <summary>
		/// The families of web fonts that the schema's stylesheet defines itself.
		/// </summary>
		public ListWebFontFamilyList OwnFontFamilies { get; private set; }

		public int PreviewWidth
		{
			get { return pnlPreview.Width; }
			set { pnlPreview.Width = value; }
		}

		public int PreviewHeight
		{
			get { return pnlPreview.Height; }
			set { pnlPreview.Height = value; }
		}

		/// <summary>
		/// The side of the element's editor at which the preview stands.
		/// </summary>
		public DockStyle PreviewPosition
		{
			get { return pnlPreview.Dock; }
			set { pnlPreview.Dock = splPreview.Dock = value; }
		}

		/// <summary>
		/// The cached parsers belong to one skin; another skin starts with none.
		/// </summary>
		private void EnsureCssParsersForSkin()
		{
			if (cssParsers == null || cssParsers.Skin != SelectedSkin) cssParsers = new CSSParsersForSkin(SelectedSkin);
		}

		/// <summary>
		/// The selected profile's price list (the currency of its default language) and its default
		/// category.
		/// </summary>
		private void ShowSelectedProfileProperties()
		{
			Profile profile = profiles[cbProfiles.SelectedIndex] as Profile;
			ProfileLanguage language = profile.ProfileLanguages.FindDefaultInProfile();
			leDefaultPriceList.Text = language != null && language.Language != null && language.Language.Currency != null ? language.Language.Currency.Name : string.Empty;
			leDefaultCategory.Text = profile.DefaultLevel == null ? string.Empty : profile.DefaultLevel.Name;
		}

		/// <summary>
		/// True, after a message, when a schema of that name or directory exists already; the name
		/// comes back trimmed.
		/// </summary>
		private bool CheckDuplicalSchema(ref string stringID)
		{
			stringID = stringID.Trim();
			string directory = DiacriticRemover.NormalizeToStringIdentifier(DiacriticRemover.RemoveDiacritic(stringID));
			foreach (Schema schema in layoutModule.GetSchemata())
			{
				if (string.Equals(schema.ISObject.TextID, stringID, StringComparison.CurrentCultureIgnoreCase) || string.Equals(schema.Directory, directory, StringComparison.OrdinalIgnoreCase))
				{
					StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(ResourcesText.SchemataModule.StrQueryNewSchemaStrIDTitle),
						string.Format(getText("DuplicalSchema"), stringID), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Applies the changes of the parser's layout to the schema's other layouts.
		/// </summary>
		private void updateCssInOtherLayouts(EnhCSSParser parser)
		{
			foreach (Layout layout in ((Schema)cbSchemata.SelectedItem).LayoutIdentifiers)
			{
				if (layout == SelectedLayout.Value) continue;
				if (!cssParsers.ContainsKey(layout)) LoadLayoutCssFromDatabase(layout);
				getCssParser(layout).ApplyChanges(parser.GetDifRules(), parser.GetDifStyles(), true);
			}
			btnSave.Enabled = true;
		}

		/// <summary>
		/// Returns the elements that the layout's config does not offer to their inherited values,
		/// or drops them where they are not inherited at all.
		/// </summary>
		private void removeCssChangesOfUndefinedElements()
		{
			List<CssXmlElement> defined = getAllCssXmlElements();
			foreach (BaseStyle style in CurrentCssParser.GetDifStyles())
			{
				foreach (BaseElement element in style.Elements)
				{
					if (existsElement(defined, style.Name, element.Name)) continue;
					BaseElement current = CurrentCssParser.GetElement(style.Name, element.Name);
					if (current == null) continue;
					if (string.IsNullOrEmpty(current.InheritedValue)) CurrentCssParser.DeleteElement(style.Name, element.Name);
					else current.RawValue = current.InheritedValue;
				}
			}
			ParseAndShowCSSXmlElements();
			btnSave.Enabled = true;
		}

		private void btnPosLayout_Click(object sender, EventArgs e)
		{
			using (LayoutForm form = new LayoutForm())
			{
				form.InitForm(InstanceInfo.Infrastructure, ilLayouts, (Schema)cbSchemata.SelectedItem, SelectedLayout);
				if (form.ShowDialog(this) != DialogResult.OK || !(form.SelectedItem is Layout)) return;
				Layout layout = (Layout)form.SelectedItem;
				if (SelectedLayout == layout) return;
				SetLayout(layout);
				btnSave.Enabled = true;
			}
		}

		private void tsCloneSkin_Click(object sender, EventArgs e)
		{
			DoCloneActualSkin();
		}

		private void tsCloneSchema_Click(object sender, EventArgs e)
		{
			DoCloneActualSchema();
		}

		/// <summary>
		/// Deletes the selected own skin, after a question; a built-in skin stays.
		/// </summary>
		private void tsDeleteSkin_Click(object sender, EventArgs e)
		{
			Skin skin = SelectedSkin;
			if (skin == null || skin.ISObject.BuiltIn) return;
			if (StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2318), string.Format(getText("QueryDeleteSkin"), skin.ISObject.TextID),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			skin.SignedAsDeleted(false);
			skin.Save();
			lbSkins.SelectedIndex = -1;
			ShowSkinsInSelectedProfile();
		}

		/// <summary>
		/// Deletes the selected own schema with its stylesheets, after a question; a built-in
		/// schema, or one that a skin uses, stays.
		/// </summary>
		private void tsDeleteSchema_Click(object sender, EventArgs e)
		{
			Schema schema = cbSchemata.SelectedItem as Schema;
			if (schema == null || schema.ISObject.BuiltIn) return;
			if (layoutModule.GetAllSkins().Cast<Skin>().Any(s => s.Schema != null && s.Schema.PrimaryKey == schema.PrimaryKey
				|| s.DefaultSchema != null && s.DefaultSchema.PrimaryKey == schema.PrimaryKey))
			{
				StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2317), getText("SchemaInUse"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2317), string.Format(getText("QueryDeleteSchema"), schema.ISObject.TextID),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			foreach (string file in schema.PossibleSchemata)
			{
				cssSQLFileSystem.Clear();
				cssSQLFileSystem.LoadFilesFromLevel(SQLLevels.Level4, (schema.Directory + "/" + file).GetHashCode());
				foreach (SQLFile css in cssSQLFileSystem.Files.ToList()) cssSQLFileSystem.DeleteFile(css.ID);
				cssSQLFileSystem.ApplyChanges();
			}
			schema.SignedAsDeleted(false);
			schema.Save();
			cssParsers = null;
			ShowPrefferedSchemata();
		}

		private void cbSelCss_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (eventsLock > 0 || SelectedLayout == null) return;
			ParseAndShowCSSXmlElements();
		}

		private void tsPictureSel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (eventsLock == 0) LoadImages();
		}

		/// <summary>
		/// Writes the whole stylesheet of the layout (its original with the changes) to a file.
		/// </summary>
		private void btnExportCss_Click(object sender, EventArgs e)
		{
			if (SelectedLayout == null) return;
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = getText("CssFilter", "CSS (*.css)|*.css");
				dialog.FileName = Path.GetFileName(GetActiveLayoutCssFileName());
				if (dialog.ShowDialog(this) == DialogResult.OK)
					File.WriteAllText(dialog.FileName, CurrentCssParser.ExportCss(), Encoding.UTF8);
			}
		}

		/// <summary>
		/// Takes a stylesheet file as the layout's own; saved with the agenda's save.
		/// </summary>
		private void btnImportCss_Click(object sender, EventArgs e)
		{
			if (SelectedLayout == null) return;
			if (!CanEditActualSchema()) DoCloneActualSchema();
			if (!CanEditActualSchema()) return;
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = getText("CssFilter", "CSS (*.css)|*.css");
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
				if (CurrentCssParser.ImportData(File.ReadAllText(dialog.FileName)))
				{
					ParseAndShowCSSXmlElements();
					ParseCSSOptions();
					btnSave.Enabled = true;
				}
				else if (CurrentCssParser.LastError != null)
					StandardHTMLDialog.Show(InstanceInfo.Infrastructure.LanguageManager.GetString(2449), InstanceInfo.Infrastructure.LanguageManager.GetString(2450), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnProfLanguages_Click(object sender, EventArgs e)
		{
			using (ProfileSupportedLanguages dialog = new ProfileSupportedLanguages())
			{
				dialog.Profile = profiles[cbProfiles.SelectedIndex] as Profile;
				dialog.ShowDialog(this);
			}
			ShowSelectedProfileProperties();
		}
	}
}
