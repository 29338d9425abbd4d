/*
 * Hosts the designer page for editing shop layouts, their skins and per-layout CSS, and wires it
 * to the shared infrastructure services. The constructor builds the layout module and two SQL file
 * systems, fills the predefined font table, localizes every caption, adds a data-exchange
 * toolstrip whose upload actions save pending edits first, and finally restores saved view
 * properties. CSS parsers are kept per layout in the cssParsers dictionary and created on first
 * request. The eventsLock counter is raised around each block of programmatic setup, and the
 * enabled state of btnSave marks unsaved changes that SaveSettings and BeforeAction act on.
 */
#region Using Directives

using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Compression;
using System.Collections.Generic;

using Quaretix.InShop.Designer.DesignerUtilities;

using Quaretix.InShop.Designer.GUI.Components;

using Quaretix.InShop.Designer.GUI.Dialogs;


using Quaretix.InShop.Logging;
using Quaretix.InShop.Designer.Modules.CssSettingsClientComponents;
using Quaretix.InShop.LayoutModule;
using Quaretix.InShop.Designer.SQLFS;
using System.Xml.Serialization;

#endregion

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
	public partial class ModuleControl : UserControl
	{
        /// <summary>
        /// Resolves the parser on every read, so it follows the layout selected at that moment and
        /// throws ELayoutNotSelected when none is selected.
        /// </summary>
        public EnhCSSParser CurrentCssParser { get { return this.getCurrentCssParser(); } }
        /// <summary>
        /// Reads CurrentCssParser once and keeps that instance; later layout changes are not
        /// reflected until cachedCssParser is set back to null. If no layout is selected on the
        /// first read, the exception passes through and the cache stays empty.
        /// </summary>
        private EnhCSSParser CachedCssParser {
            get { 
                if (cachedCssParser == null)
                    cachedCssParser = CurrentCssParser;
                return cachedCssParser;
            }
        }
        /// <summary>
        /// Handler for the data-exchange strip's BeforeAction event. When edits are pending
        /// (btnSave enabled) and the action is a sync or an upload, it saves first by calling the
        /// save handler directly, so the upload sends the current state; download actions go ahead
        /// without saving.
        /// </summary>
        private void BeforeAction(object sender, EventArgs e)
        {
            if (sender != null && sender is ToolStripButton && btnSave.Enabled)
                if ((sender as ToolStripButton).Name == "tsSync" || (sender as ToolStripButton).Name == "tsUploadAll" || (sender as ToolStripButton).Name == "tsUploadChanges")
                    this.btnSave_Click(this.btnSave, EventArgs.Empty); // simulate click to the save button
        }
		private System.ComponentModel.IContainer components = null;
		private bool imagesLoaded = false;
		/// <summary>
		/// Three-placeholder format, filled in order with two dimensions and a third value;
		/// UpdateGUI replaces it with the localized string 551.
		/// </summary>
		private string strSizeFormat = "{0}x{1} pixelu, {2}";

        /// <summary>
        /// Instances of CSS client components held by this control; the list starts empty and is
        /// never null.
        /// </summary>
        private List<CssClientComponentInstance> cssClientComponentInstances = new List<CssClientComponentInstance>();
        /// <summary>
        /// Nesting counter, not a flag: each setup block increments it and decrements it in a
        /// finally, so the constructor's call to UpdateGUI takes it from 1 to 2 and back, and an
        /// exception cannot leave it raised.
        /// </summary>
        private int eventsLock = 0;
        private Skin activeSkin = null;
        private bool isRetry = false;
        private bool isCondensedLayout = false;
        /// <summary>
        /// Backing field for CachedCssParser; null means the parser has not been resolved yet.
        /// </summary>
        private EnhCSSParser cachedCssParser = null;
        private ControlLayoutSetting fullLayoutSetting = null;
        
        public ModuleControl()
		{
            // The counter stays raised for the whole setup, including nested calls, until the
            // finally below.
            eventsLock++;
            try
            {
                // Designer-created controls must exist before any of the following steps touch
                // them.
                InitializeComponent();

                // settings
                PropertiesToLoad = "infoPanel1.Visible;PreviewWidth;PreviewHeight;PreviewPosition".Split(';');
                
                // structure
                CreateComponentsEx();

                // wizzard stuff
                ShowTemplateSets();
                LoadProfiles();

                // Localizes captions and fills the selection combos once; their items are
                // appended, so this belongs in construction only.
                UpdateGUI();

                // toolstrip
                DataExchangeStrip des = new DataExchangeStrip();
                // The strip is added to the toolbar before it is configured and loaded.
                toolStrip2.Items.Add(des);

                DataExchangeStrip.SyncStructure ss = new DataExchangeStrip.SyncStructure();
                // Subscribed before LoadStrips so the save-before-upload hook is in place before
                // the strip's buttons become usable.
                des.BeforeAction += new EventHandler(BeforeAction);
                // Full download, full upload and change upload are offered; download of changes
                // and sync are turned off by the next line.
                ss.DownloadAll = ss.UploadAll = ss.UploadChanges = true;
                ss.SyncType = "LAYOUT"; ss.DownloadChanges = ss.SyncEnabled = false;
                des.Infrastructure = InstanceInfo.Infrastructure;
                // Builds the strip's buttons from the structure just configured, using the
                // infrastructure assigned above.
                des.LoadStrips(ss);

                // Saved view properties are applied last, after every control they name has been
                // created and localized.
                LoadSettings();
            }
            finally
            {
                eventsLock--;
            }
            // Set after the unlock so the control opens with no pending changes; while this stays
            // false, SaveSettings and BeforeAction do not save.
            btnSave.Enabled = false;
		}

        private int oldCssSplitterLeft = 0;

        void CreateComponentsEx()
        {
            // The module is built from the infrastructure's database engine, log, cache and
            // business core.
            layoutModule = new Quaretix.InShop.LayoutModule.LayoutModule(InstanceInfo.Infrastructure.DbEngine, InstanceInfo.Infrastructure.LogObject, 
                                            InstanceInfo.Infrastructure.CacheManager, InstanceInfo.Infrastructure.BusinessCore);
            // Two separate file-system instances are created; cssSQLFileSystem is the one kept
            // apart for CSS files.
            sqlFileSystem = new SQLFileSystem(InstanceInfo.Infrastructure);
            cssSQLFileSystem = new SQLFileSystem(InstanceInfo.Infrastructure);
            // Fills predefinedFonts, replacing any earlier dictionary.
            this.fillPredefinedFonts();
            
            // The user's own font families start as an empty list, separate from the predefined
            // table.
            this.OwnFontFamilies = new Modules.CssSettingsClientComponents.ListWebFontFamilyList();
        }

        /// <summary>
        /// Looks up or lazily creates the parser for the selected layout. EnsureCssParsersForSkin
        /// runs first so the dictionary is ready for the active skin. Example: the first call for a
        /// layout stores a new EnhCSSParser under it, and the next call for the same layout returns
        /// that same instance. With no selected layout it throws ELayoutNotSelected instead of
        /// returning null.
        /// </summary>
        private EnhCSSParser getCurrentCssParser()
        {
            Layout? selectedLayout = this.SelectedLayout;
            if (selectedLayout.HasValue)
            {
                this.EnsureCssParsersForSkin();
                EnhCSSParser ret = null;
                if (this.cssParsers.ContainsKey(selectedLayout.Value))
                    ret = this.cssParsers[selectedLayout.Value];
                else
                {
                    ret = new EnhCSSParser();
                    this.cssParsers.Add(selectedLayout.Value, ret);
                }
                return ret;
            }
            else
                throw new ELayoutNotSelected();
        }

        /// <summary>
        /// Same lookup-or-create as getCurrentCssParser, but for a given layout and without the
        /// selection check, so it does not throw when nothing is selected.
        /// </summary>
        private EnhCSSParser getCssParser(Layout forLayout)
        {
            this.EnsureCssParsersForSkin();
            EnhCSSParser ret = null;
            if (this.cssParsers.ContainsKey(forLayout))
                ret = this.cssParsers[forLayout];
            else
            {
                ret = new EnhCSSParser();
                this.cssParsers.Add(forLayout, ret);
            }
            return ret;
        }


        /// <summary>
        /// Builds a new table of font families keyed by the lowercased font name, so "Times New
        /// Roman" is stored as "times new roman" and callers must lowercase before lookup. Each
        /// text comes from getText with a resource key and a built-in fallback. Some entries give
        /// only a description, others a short label plus a description, and the final entry also
        /// passes a stylesheet address. Dictionary.Add throws if two names collide after
        /// lowercasing, so each new entry needs a distinct name.
        /// </summary>
        void fillPredefinedFonts()
        {
            this.predefinedFonts = new Dictionary<string, WebFontFamily>();
            WebFontFamily ff = new WebFontFamily("serif", this.getText("font.serif.description", "Základní patkové písmo"));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("sans-serif", this.getText("font.sans-serif.description", "Základní bezpatkové písmo"));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("monospace", this.getText("font.monospace.description", "Základní neproporcionální písmo"));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);

            // Generic families come first, then named fonts, each base name usually followed by
            // its "CE" variant as a separate entry.
            ff = new WebFontFamily("cursive", this.getText("font.monospace.description", "Základní kurzíva."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("fantasy", this.getText("font.fantasy.short", "Generické ozdobné"), this.getText("font.fantasy.description", "Je to celá skupina fontů s ozdobnými charakteristikami."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Times New Roman", this.getText("font.times new roman.short", "Oblíbené patkové"),
                this.getText("font.times new roman.description", "Times New Roman bývá základní font prohlížečů. Pokud font nezadáte, použije prohlížeč obvykle toto písmo. Jeho patky napomáhají čitelnosti z papíru. Čitelnost na obrazovce je horší, přesto je Times považováno za nejlepší písmo."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Times New Roman CE", this.getText("font.times new roman.short", "Oblíbené patkové"),
                this.getText("font.times new roman.description", "Times New Roman bývá základní font prohlížečů. Pokud font nezadáte, použije prohlížeč obvykle toto písmo. Jeho patky napomáhají čitelnosti z papíru. Čitelnost na obrazovce je horší, přesto je Times považováno za nejlepší písmo."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Times", this.getText("font.times.short", "Rodina patkových písem"),
                this.getText("font.times.description", "Jedná se o celou rodinu patkových písem, používá se jako náhradní pro případ, kdy konkrétní Times písmo není dostupné."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Times CE", this.getText("font.times.short", "Rodina patkových písem"),
                this.getText("font.times ce.description", "Jedná se o celou rodinu patkových písem, používá se jako náhradní pro případ, kdy konkrétní Times písmo není dostupné."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Times New", this.getText("font.timesnew.short", "Patkové písmo"), this.getText("font.times.description", "Varianta Times New Roman. Používá se jako záložní."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Times New CE", this.getText("font.timesnewce.short", "Patkové písmo"), this.getText("font.times ce.description", "Varianta Times New Roman. Používá se jako záložní."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Helvetica", this.getText("font.helvetica.short", "Rodina bezpatkových písem"), this.getText("font.helvetica.description", "Hojně používaná rodina bezpatkového písma. Obvykle se používá jako záložní pro další typy bezpatkových písem"));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Helvetica CE", this.getText("font.helvetica.short", "Rodina bezpatkových písem"), 
                this.getText("font.helvetica ce.description", "Hojně používaná rodina bezpatkového písma s podporou českých znaků. Obvykle se používá jako záložní pro další typy bezpatkových písem"));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Garamond", this.getText("font.garamond.short", "Patkové písmo"),
                this.getText("font.Garamond.description", "Garamond je patkové písmo renesančního řezu. Pozoruhodná je zejména kurzíva. Díky patkám je dobře čitelné. Používá se zejména na nadpisy. Pro běžný text se však příliš nedoporučuje, protože je velmi vzdušné. Často toto písmo nebývá nainstalované, proto se jistí Timesem. Řídce se vyskytují problémy s českými znaky."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Arial", this.getText("font.arial.short", "Běžné bezpatkové písmo"),
                this.getText("font.Arial.description", "Jedná se o jednoduché bezpatkové písmo, je velmi často používáno. Chybějící patky snižují jeho čitelnost z papíru, ale pro obrazovku je velmi vhodné. Jeho atraktivitu snižuje \"okoukanost\" a velká zahuštěnost. Nebývají s ním problémy, protože patří do základních instalací na všech systémech. Přesto se někdy jistí Helveticou a sans-serifem. Chybuje v češtině na Win 3.11 (a tak je lepší deklarovat ho jako \"Arial CE\"). Je třeba dávat pozor na to, že Arial je písmo opticky i fakticky vyšší, protože má vysoké malé znaky. Používáte-li Arial zárověň s Timesem, zmenšete Arial."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Arial CE", this.getText("font.arial.short", "Běžné bezpatkové písmo"),
                this.getText("font.Arial CE.description", "Jedná se o jednoduché bezpatkové písmo s podporou českých znaků, je velmi často používáno. Chybějící patky snižují jeho čitelnost z papíru, ale pro obrazovku je velmi vhodné. Jeho atraktivitu snižuje \"okoukanost\" a velká zahuštěnost. Nebývají s ním problémy, protože patří do základních instalací na všech systémech. Přesto se někdy jistí Helveticou a sans-serifem. Chybuje v češtině na Win 3.11 (a tak je lepší deklarovat ho jako \"Arial CE\"). Je třeba dávat pozor na to, že Arial je písmo opticky i fakticky vyšší, protože má vysoké malé znaky. Používáte-li Arial zárověň s Timesem, zmenšete Arial."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Verdana", this.getText("font.verdana.short", "Oblíbené bezpatkové písmo"),
                this.getText("font.Verdana.description", "Nové písmo vynikající svou kulatostí, nyní velmi oblíbené. Patří do skupin bezpatkových písem, je trochu podobné Arialu. Na rozdíl od něj má širší znaky a o něco vyšší malé znaky. Je velmi špatně čitelné, což je možné kompenzovat nastavením malé velikost a vysokého řádkování. Na mnoha starších systémech se nevyskytuje a občas má problémy s českými znaky. Jistí se Arialem nebo Courierem. "));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Verdana CE", this.getText("font.verdana.short", "Oblíbené bezpatkové písmo"), this.getText("font.Verdana CE.description", "Nové písmo vynikající svou kulatostí, nyní velmi oblíbené, s podporou českých znaků. Patří do skupin bezpatkových písem, je trochu podobné Arialu. Na rozdíl od něj má širší znaky a o něco vyšší malé znaky. Je velmi špatně čitelné, což je možné kompenzovat nastavením malé velikost a vysokého řádkování. Na mnoha starších systémech se nevyskytuje. Řeší problémy základní varianty s českými znaky. Jistí se Arialem nebo Courierem."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Lucida Grande CE", this.getText("font.Lucida grande CE.short", "Bezpatkové písmo"), 
                this.getText("font.Lucida Grande CE.description", "Patří do skupiny bezpatkových písem Lucida, působí dojmem lehkosti a uměleckého stylu. Má dobrou podporu na systémech Mac OS X a v prohlížeči Safari, proto se používá jako záložní pro fonty vyskytující se na jiných systémech, např. fontu Verdana"));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Lucida", this.getText("font.lucida.short", "Rodina bezpatkových písem"), 
                this.getText("font.Lucida.description", "Jedná se o celou skupinu bezpatkových písem. Má dobrou podporu na mnoha systémech, proto se používá jako záloha pro bezpatková písma, např. Verdana."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Tahoma", this.getText("font.Tahoma.description", "Alternativní bezpatkové písmo"));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Tahoma CE", this.getText("font.Tahoma.description", "Alternativní bezpatkové písmo s podporou pro české znaky"));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Courier New", this.getText("font.courier new.short", "Neproporcionální písmo"),
                this.getText("font.Courier New.description", "Strojové písmo. Jeho předností je fakt, že má všechny znaky stejně široké (označuje se jako \"monotype\"). Proto se používá pro různé výpisy kódů, ve kterých musí znaky pod sebe zapadat. Občas se dá použít pro poutavé nadpisy. Prohlížeče toto písmo používají pro elementy <code>, <pre> a podobné. Jistí se starší variantou Courier a generickým monotype."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Courier New CE", this.getText("font.courier new ce.short", "Neproporcionální písmo"),
                this.getText("font.Courier New.description", "Strojové písmo. Jeho předností je fakt, že má všechny znaky stejně široké (označuje se jako \"monotype\"). Proto se používá pro různé výpisy kódů, ve kterých musí znaky pod sebe zapadat. Občas se dá použít pro poutavé nadpisy. Prohlížeče toto písmo používají pro elementy <code>, <pre> a podobné. Jistí se starší variantou Courier a generickým monotype."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Courier", this.getText("font.courier.short", "Neproporcionální písmo"),
                this.getText("font.Courier.description", "Starší typ strojového písma."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Courier CE", this.getText("font.courier ce.short", "Neproporcionální písmo"),
                this.getText("font.Courier.description", "Starší typ strojového písma."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Geneva", this.getText("font.geneva.short", "Starší bezpatkové písmo"),
                this.getText("font.Geneva.description", "Jedno z nejstarších bezpatkových písem dodávaných s OS Macintosh, používá se jako záložní."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Geneva CE", this.getText("font.geneva.short", "Starší bezpatkové písmo"),
                this.getText("font.GenevaCE.description", "Jedno z nejstarších bezpatkových písem dodávaných s OS Macintosh, s rozšířenou podporou pro české znaky. Používá se jako záložní."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("MS Sans Serif", this.getText("font.MSSansSerif.short", "Bezpatkové písmo"),
                this.getText("font.MSSansSerif.description", "Systémové písmo. Je na všech PC s OS Windows. Je možné jej jistit sekundárním fontem Geneva. Mívá problémy s českými znaky. Přestože jde o písmo systémové, není moc k vidění. Pohledné jsou obzvláště menší řezy. Kurzívu je lépe nepoužívat."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("MS Sans Serif CE", this.getText("font.MSSansSerif.short", "Bezpatkové písmo"),
                this.getText("font.MSSansSerifCE.description", "Systémové písmo. Je na všech PC s OS Windows. Je možné jej jistit sekundárním fontem Geneva. Mělo by mít vyřešeny problémy s českými znaky. Přestože jde o písmo systémové, není moc k vidění. Pohledné jsou obzvláště menší řezy. Kurzívu je lépe nepoužívat."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Georgia", this.getText("font.Georgia.description", "Elegantnější patkové písmo"));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Georgia CE", this.getText("font.GeorgiaCE.description", "Elegantnější patkové písmo, rozšířená podpora českých znaků."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("New York CE", this.getText("font.New York CE.description", "Klasické patkové písmo, rozšířená podpora českých znaků."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Impact CE", this.getText("font.ImpactCe.description", "Velmi tučné úzké titulkové písmo."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Impact", this.getText("font.Impact.description", "Velmi tučné úzké titulkové písmo."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Sand CE", this.getText("font.SandCe.description", "Rukou psané tiskací písmo."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Techno CE", this.getText("font.TechnoCe.description", "Technické písmo."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Comic Sans MS", this.getText("font.ComicSansMS.description", "Bezpatkové, veselé oblé znaky."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Comic Sans MS CE", this.getText("font.ComicSansMSCE.description", "Bezpatkové, veselé oblé znaky, rozšířená podpora pro české znaky."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            ff = new WebFontFamily("Trebuchet MS", this.getText("font.TrebuchetMS.description", "Elegantní bezpatkové písmo."));
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
            // This is the only entry built with the four-argument constructor, whose last argument
            // is a stylesheet address.
            ff = new WebFontFamily("Open Sans", this.getText("font.OpenSans.short", "Moderní bezpatkové písmo z Google Web Fonts"), 
                this.getText("font.Open Sans.description", "Google web font. Bezpatkové písmo s neutrálním, ale příjemným vzhledem. Optimalizované pro web, tisk a mobilní prohlížeče."), "http://fonts.googleapis.com/css?family=Open+Sans:400,300italic,300,400italic,600,600italic,700,700italic,800,800italic&subset=latin,latin-ext");
            this.predefinedFonts.Add(ff.Name.ToLower(), ff);
        }


		/// <summary>
		/// Restores the PropertiesToLoad values stored under this module instance's unique ID;
		/// SaveUserSettings writes under the same ID, which is what makes the round trip work.
		/// </summary>
		public void LoadSettings()
		{
			InstanceInfo.Infrastructure.FormPlacementManager.LoadProperties(this, InstanceInfo.ModuleInstance.ModuleUniqueID.ToString(), PropertiesToLoad);
		}

		/// <summary>
		/// Saves only when btnSave is enabled. With ask set, the user confirms through a Yes/No
		/// dialog whose title joins the parent form's caption and string 1506. On Yes, SaveData
		/// runs and the button is disabled so the same changes are not saved again. It returns true
		/// on every path, including No, so the result does not tell whether data was saved.
		/// ParentForm must be set when ask is true.
		/// </summary>
		public bool SaveSettings(bool ask)
		{
			if (btnSave.Enabled)
			{
				bool answer = true;
				if (ask)
					answer = StandardHTMLDialog.Show(ParentForm.Text + " - " + InstanceInfo.Infrastructure.LanguageManager.GetString(1506), getText("QuerySaveChanges"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

				if (answer)
				{
					this.SaveData();
					btnSave.Enabled = false;
				}
			}
			return true;
		}

		/// <summary>
		/// Stores all tracked properties of this control under the module's unique ID, the key
		/// LoadSettings reads.
		/// </summary>
		private void SaveUserSettings()
		{
			InstanceInfo.Infrastructure.FormPlacementManager.SaveProperties(this, InstanceInfo.ModuleInstance.ModuleUniqueID.ToString());
		}

		/// <summary>
		/// Sets captions from the language manager by numeric or named string IDs, fills the
		/// picture and CSS selection combos, and themes the control. All of this runs under a
		/// raised eventsLock, because setting SelectedIndex and similar properties can raise change
		/// events while the control is being prepared.
		/// </summary>
		private void UpdateGUI()
		{
            eventsLock++;
            try
            {
                ulLayout.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(2314);

                avThickPanel1.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1435);

                tpStructure.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1092);
                
                // A leading space is prefixed to several tab and label captions before the
                // localized text.
                tpSlimStructure.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1094);
                

                tpSlimSkins.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1095);
                tsbSetDefaultSkin.Text = tsbSetDefaultSkin.ToolTipText = InstanceInfo.Infrastructure.LanguageManager.GetString(1102);

                tpScheme.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1206);
                tpTemplatesSet.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1207);

                tpSlimSkins.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1095);

                tpColors.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1475);

                tpImages.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1425);
                btnChangeImage.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1427);
                btnRemoveImage.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1428);
                lblImageWidth.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1429);
                lblImageHeight.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1430);
                btnSetDefaultSize.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1431);
                btnSetDefaultSize.ToolTipText = InstanceInfo.Infrastructure.LanguageManager.GetString(1432);
                tsShowPictsLabel.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1209);

                strSizeFormat = InstanceInfo.Infrastructure.LanguageManager.GetString(551);

                leImageName.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(555);
                leImageType.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(556);
                leImageSize.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(557);
                leImagePath.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(558);

                tpCssSettingsTitle.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1483);
                tpTemplateStruct.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1484);
                tpElementSettings.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1485);
                // Fixed row height for the image list, independent of the language.
                lbImages.ItemHeight = 115;
                tpPreview.Text = " " + InstanceInfo.Infrastructure.LanguageManager.GetString(1491);
                btnSetDefaultCss.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1490);
                lblImageWarning.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1433);
                btnSave.Text = btnSave.ToolTipText = InstanceInfo.Infrastructure.LanguageManager.GetString(1505);
                tpSkinUsageCondition.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1508);
                btnExportCss.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1526);
                btnExportCss.ToolTipText = InstanceInfo.Infrastructure.LanguageManager.GetString(1527);
                btnImportCss.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1528);
                btnImportCss.ToolTipText = InstanceInfo.Infrastructure.LanguageManager.GetString(1529);
                btnProfLanguages.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1613);
                leDefaultPriceList.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1717);
                leDefaultCategory.LabelText = InstanceInfo.Infrastructure.LanguageManager.GetString(1718);
                // Five picture-filter choices are appended and the first one is selected below;
                // calling this method again would append five more.
                tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1210));
                tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(2241));
                tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1211));
                tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1212));
                tsPictureSel.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1213));
                // Resizes the combo to fit its items, so it must run after the items are added.
                AVLabeledEdit.SetWidthOfComboBox(tsPictureSel);
                tsPictureSel.SelectedIndex = 0;
                tsSelCssLabel.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(1214);
                // Two CSS-scope entries are appended; index 0 is selected after the label is set.
                tsSelCssCombo.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1215));
                tsSelCssCombo.Items.Add(InstanceInfo.Infrastructure.LanguageManager.GetString(1216));
                
                // Assigned after the earlier assignment above, so the label ends up showing string
                // 2240.
                tsSelCssLabel.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(2240);
                tsSelCssCombo.SelectedIndex = 0;
                AVLabeledEdit.SetWidthOfComboBox(tsSelCssCombo);
                // Replaces existing entries by index, so cbSelCss must already hold at least two
                // items from the designer or this throws ArgumentOutOfRangeException. Index 1
                // ("basic") becomes the default selection.
                this.cbSelCss.Items[0] = this.getText("cbSelCss.Items:all");
                this.cbSelCss.Items[1] = this.getText("cbSelCss.Items:basic");
                this.cbSelCss.SelectedIndex = 1;
                this.toolTip1.SetToolTip(this.cbSelCss, this.getText("cbSelCss.ToolTip"));
                infoPanel1.Text = InstanceInfo.Infrastructure.LanguageManager.GetString("LayoutModuleConfigSkins.InfoText");
                // Applies theme colors to this control and its children.
                ThemeColorManager.ThemeForm(this);
                // Copied after theming so the button takes on the panel's themed background color.
                btnPosLayout.BackColor = panel16.BackColor;
                toolTip1.SetToolTip(tsCloneSchema, InstanceInfo.Infrastructure.LanguageManager.GetString(2315));
                tsCloneSkin.AutoToolTip = true;
                tsCloneSkin.ToolTipText = InstanceInfo.Infrastructure.LanguageManager.GetString(2316);
                avLayout.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(2321);
                avSchemaPanel.Text = InstanceInfo.Infrastructure.LanguageManager.GetString(2320);
                toolTip1.SetToolTip(tsDeleteSchema, InstanceInfo.Infrastructure.LanguageManager.GetString(2317));
                tsDeleteSkin.ToolTipText = InstanceInfo.Infrastructure.LanguageManager.GetString(2318);
                tsDeleteSkin.AutoToolTip = true;
                toolTip1.SetToolTip(btnPosLayout, InstanceInfo.Infrastructure.LanguageManager.GetString(2319));
                // Theming runs a second time, and the button color is copied again so it follows
                // the final themed panel color.
                ThemeColorManager.ThemeForm(this);
                btnPosLayout.BackColor = panel16.BackColor;
            }
            finally
            {
                // Decremented in the finally so an exception during localization still restores
                // the counter to its value before the call.
                eventsLock--;
            }
		}

	}
}
