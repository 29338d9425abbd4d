/*
 * Lets the user pick a CSS font-family value from a combo box of font stacks, either built in or
 * defined by the user, and shows a preview of the choice. UpdateGUI must run first: it loads
 * localized texts, builds the predefined fonts and stacks, and fills the combo. The Value property
 * then selects, or creates, a stack from a comma-separated CSS string and reads the selected stack
 * back as names. A selection change goes through cbFontFamilies_SelectedIndexChanged, which
 * updates the buttons and the description; unless the eventsLock counter is raised, it also
 * renders a preview through ParentWindow and saves through its SaveCssValue. Custom stacks come
 * from NewWebfontFamilyForm and are merged into OwnFontFamilies, whose HasChanges flag is set when
 * they are added or edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Modules.LayoutModule;
using System.Drawing.Imaging;

namespace Quaretix.InShop.Designer.Modules.CssSettingsClientComponents
{
	[CssElementIdentifier("font-family")]
	public partial class FontFamilySelect : UserControl, ICssFontFamilySettingsClientComponent
	{
		/// <summary>
		/// A nesting counter rather than a flag, so a section that locks and then calls another
		/// locking section stays locked until the outermost unlock. While it is above zero,
		/// selection changes skip the preview and saving.
		/// </summary>
		private int eventsLock = 0;

		/// <summary>
		/// The built-in font stacks, created as a new list by createPredefinedList on every
		/// UpdateGUI. It is null until then, and isUserDefined and setOwnFontFamilies dereference
		/// it when they get a non-null stack or a non-empty list.
		/// </summary>
		private ListWebFontFamilyList predefinedFamilies;
		/// <summary>
		/// The predefined stacks followed by the user's own stacks. It stays null while there are
		/// no own stacks, and AllFontFamilies then falls back to predefinedFamilies.
		/// </summary>
		private ListWebFontFamilyList allFontFamilies;
		/// <summary>
		/// Single fonts keyed by their lower-cased name, so lookups through getPredefinedFont
		/// ignore case: "times" and "Times" find the same entry.
		/// </summary>
		private Dictionary<string, WebFontFamily> predefinedFonts;

		private void lockEvents()
		{
			eventsLock++;
		}

		/// <summary>
		/// Clamps at zero, so an extra unlock never drives the counter negative.
		/// </summary>
		private void unlockEvents()
		{
			if (eventsLock > 0) eventsLock--;
		}

		private bool eventsLocked()
		{
			return eventsLock > 0;
		}

		/// <summary>
		/// The dictionary exists from construction, so getPredefinedFont works before UpdateGUI; it
		/// stays empty until createPredefinedList fills it.
		/// </summary>
		public FontFamilySelect()
		{
			InitializeComponent();
			predefinedFonts = new Dictionary<string, WebFontFamily>();
		}

		/// <summary>
		/// The source that refillComboFontFamilies lists and that both font dialogs receive as
		/// their alternative families.
		/// </summary>
		public ListWebFontFamilyList AllFontFamilies
		{
			get
			{
				if (allFontFamilies != null) return allFontFamilies;
				else return predefinedFamilies;
			}
		}


		/// <summary>
		/// Rebuilds the font dictionary and the predefined stacks, with descriptions taken from the
		/// current language through getText and falling back to the Czech defaults. Every name must
		/// stay unique after lower-casing, because Dictionary.Add throws ArgumentException on a
		/// duplicate key; the Clear at the start is what lets the method run again on the next
		/// UpdateGUI.
		/// </summary>
		private void createPredefinedList()
		{
			predefinedFonts.Clear();
			WebFontFamily fontFamily;

			// The two-argument form takes a name and one description; later entries pass a short
			// text and a long description as separate arguments.
			fontFamily = new WebFontFamily("serif", getText("font.serif.description", "Základní patkové písmo"));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("sans-serif", getText("font.sans-serif.description", "Základní bezpatkové písmo"));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("monospace", getText("font.monospace.description", "Základní neproporcionální písmo"));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("cursive", getText("font.monospace.description", "Základní kurzíva."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("fantasy", getText("font.fantasy.short", "Generické ozdobné"),
				getText("font.fantasy.description", "Je to celá skupina fontů s ozdobnými charakteristikami."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Times New Roman", getText("font.times new roman.short", "Oblíbené patkové"),
				getText("font.times new roman.description",
					"Times New Roman bývá základní font prohlížečů. Pokud font nezadáte, použije prohlížeč obvykle toto písmo. Jeho patky napomáhají čitelnosti z papíru. Čitelnost na obrazovce je horší, přesto je Times považováno za nejlepší písmo.")
				);
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Times New Roman CE", getText("font.times new roman.short", "Oblíbené patkové"),
				getText("font.times new roman.description",
					"Times New Roman bývá základní font prohlížečů. Pokud font nezadáte, použije prohlížeč obvykle toto písmo. Jeho patky napomáhají čitelnosti z papíru. Čitelnost na obrazovce je horší, přesto je Times považováno za nejlepší písmo.")
				);
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Times", getText("font.times.short", "Rodina patkových písem"),
				getText("font.times.description",
					"Jedná se o celou rodinu patkových písem, používá se jako náhradní pro případ, kdy konkrétní Times písmo není dostupné.")
				);
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Times CE", getText("font.times.short", "Rodina patkových písem"),
				getText("font.times ce.description",
					"Jedná se o celou rodinu patkových písem, používá se jako náhradní pro případ, kdy konkrétní Times písmo není dostupné.")
				);
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Times New", getText("font.timesnew.short", "Patkové písmo"),
				getText("font.times.description", "Varianta Times New Roman. Používá se jako záložní."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Times New CE", getText("font.timesnewce.short", "Patkové písmo"),
				getText("font.times ce.description", "Varianta Times New Roman. Používá se jako záložní."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);


			fontFamily = new WebFontFamily("Helvetica", getText("font.helvetica.short", "Rodina bezpatkových písem"),
				getText("font.helvetica.description",
					"Hojně používaná rodina bezpatkového písma. Obvykle se používá jako záložní pro další typy bezpatkových písem"));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Helvetica CE", getText("font.helvetica.short", "Rodina bezpatkových písem"),
				getText("font.helvetica ce.description",
					"Hojně používaná rodina bezpatkového písma s podporou českých znaků. Obvykle se používá jako záložní pro další typy bezpatkových písem"));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Garamond", getText("font.garamond.short", "Patkové písmo"),
				getText("font.Garamond.description",
					"Garamond je patkové písmo renesančního řezu. Pozoruhodná je zejména kurzíva. Díky patkám je dobře čitelné. Používá se zejména na nadpisy. Pro běžný text se však příliš nedoporučuje, protože je velmi vzdušné. Často toto písmo nebývá nainstalované, proto se jistí Timesem. Řídce se vyskytují problémy s českými znaky."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Arial", getText("font.arial.short", "Běžné bezpatkové písmo"),
				getText("font.Arial.description",
					"Jedná se o jednoduché bezpatkové písmo, je velmi často používáno. Chybějící patky snižují jeho čitelnost z papíru, ale pro obrazovku je velmi vhodné. Jeho atraktivitu snižuje \"okoukanost\" a velká zahuštěnost. Nebývají s ním problémy, protože patří do základních instalací na všech systémech. Přesto se někdy jistí Helveticou a sans-serifem. Chybuje v češtině na Win 3.11 (a tak je lepší deklarovat ho jako \"Arial CE\"). Je třeba dávat pozor na to, že Arial je písmo opticky i fakticky vyšší, protože má vysoké malé znaky. Používáte-li Arial zárověň s Timesem, zmenšete Arial."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Arial CE", getText("font.arial.short", "Běžné bezpatkové písmo"),
				getText("font.Arial CE.description",
					"Jedná se o jednoduché bezpatkové písmo s podporou českých znaků, je velmi často používáno. Chybějící patky snižují jeho čitelnost z papíru, ale pro obrazovku je velmi vhodné. Jeho atraktivitu snižuje \"okoukanost\" a velká zahuštěnost. Nebývají s ním problémy, protože patří do základních instalací na všech systémech. Přesto se někdy jistí Helveticou a sans-serifem. Chybuje v češtině na Win 3.11 (a tak je lepší deklarovat ho jako \"Arial CE\"). Je třeba dávat pozor na to, že Arial je písmo opticky i fakticky vyšší, protože má vysoké malé znaky. Používáte-li Arial zárověň s Timesem, zmenšete Arial."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Verdana", getText("font.verdana.short", "Oblíbené bezpatkové písmo"),
				getText("font.Verdana.description",
					"Nové písmo vynikající svou kulatostí, nyní velmi oblíbené. Patří do skupin bezpatkových písem, je trochu podobné Arialu. Na rozdíl od něj má širší znaky a o něco vyšší malé znaky. Je velmi špatně čitelné, což je možné kompenzovat nastavením malé velikost a vysokého řádkování. Na mnoha starších systémech se nevyskytuje a občas má problémy s českými znaky. Jistí se Arialem nebo Courierem. "));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Verdana CE", getText("font.verdana.short", "Oblíbené bezpatkové písmo"),
				getText("font.Verdana CE.description",
					"Nové písmo vynikající svou kulatostí, nyní velmi oblíbené, s podporou českých znaků. Patří do skupin bezpatkových písem, je trochu podobné Arialu. Na rozdíl od něj má širší znaky a o něco vyšší malé znaky. Je velmi špatně čitelné, což je možné kompenzovat nastavením malé velikost a vysokého řádkování. Na mnoha starších systémech se nevyskytuje. Řeší problémy základní varianty s českými znaky. Jistí se Arialem nebo Courierem."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Lucida Grande CE", getText("font.Lucida grande CE.short", "Bezpatkové písmo"),
				getText("font.Lucida Grande CE.description",
					"Patří do skupiny bezpatkových písem Lucida, působí dojmem lehkosti a uměleckého stylu. Má dobrou podporu na systémech Mac OS X a v prohlížeči Safari, proto se používá jako záložní pro fonty vyskytující se na jiných systémech, např. fontu Verdana"));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Lucida", getText("font.lucida.short", "Rodina bezpatkových písem"),
				getText("font.Lucida.description",
					"Jedná se o celou skupinu bezpatkových písem. Má dobrou podporu na mnoha systémech, proto se používá jako záloha pro bezpatková písma, např. Verdana."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Tahoma", getText("font.Tahoma.description", "Alternativní bezpatkové písmo"));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Tahoma CE", getText("font.Tahoma.description", "Alternativní bezpatkové písmo s podporou pro české znaky"));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Courier New", getText("font.courier new.short", "Neproporcionální písmo"),
				getText("font.Courier New.description",
					"Strojové písmo. Jeho předností je fakt, že má všechny znaky stejně široké (označuje se jako \"monotype\"). Proto se používá pro různé výpisy kódů, ve kterých musí znaky pod sebe zapadat. Občas se dá použít pro poutavé nadpisy. Prohlížeče toto písmo používají pro elementy <code>, <pre> a podobné. Jistí se starší variantou Courier a generickým monotype."
					));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Courier New CE", getText("font.courier new ce.short", "Neproporcionální písmo"),
				getText("font.Courier New.description",
					"Strojové písmo. Jeho předností je fakt, že má všechny znaky stejně široké (označuje se jako \"monotype\"). Proto se používá pro různé výpisy kódů, ve kterých musí znaky pod sebe zapadat. Občas se dá použít pro poutavé nadpisy. Prohlížeče toto písmo používají pro elementy <code>, <pre> a podobné. Jistí se starší variantou Courier a generickým monotype."
					));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Courier", getText("font.courier.short", "Neproporcionální písmo"),
				getText("font.Courier.description", "Starší typ strojového písma."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Courier CE", getText("font.courier ce.short", "Neproporcionální písmo"),
				getText("font.Courier.description", "Starší typ strojového písma."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Geneva", getText("font.geneva.short", "Starší bezpatkové písmo"),
				getText("font.Geneva.description",
					"Jedno z nejstarších bezpatkových písem dodávaných s OS Macintosh, používá se jako záložní."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Geneva CE", getText("font.geneva.short", "Starší bezpatkové písmo"),
				getText("font.GenevaCE.description",
					"Jedno z nejstarších bezpatkových písem dodávaných s OS Macintosh, s rozšířenou podporou pro české znaky. Používá se jako záložní."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("MS Sans Serif", getText("font.MSSansSerif.short", "Bezpatkové písmo"),
				getText("font.MSSansSerif.description",
					"Systémové písmo. Je na všech PC s OS Windows. Je možné jej jistit sekundárním fontem Geneva. Mívá problémy s českými znaky. Přestože jde o písmo systémové, není moc k vidění. Pohledné jsou obzvláště menší řezy. Kurzívu je lépe nepoužívat."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("MS Sans Serif CE", getText("font.MSSansSerif.short", "Bezpatkové písmo"),
				getText("font.MSSansSerifCE.description",
					"Systémové písmo. Je na všech PC s OS Windows. Je možné jej jistit sekundárním fontem Geneva. Mělo by mít vyřešeny problémy s českými znaky. Přestože jde o písmo systémové, není moc k vidění. Pohledné jsou obzvláště menší řezy. Kurzívu je lépe nepoužívat."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Georgia", getText("font.Georgia.description", "Elegantnější patkové písmo"));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Georgia CE", getText("font.GeorgiaCE.description",
				"Elegantnější patkové písmo, rozšířená podpora českých znaků."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("New York CE", getText("font.New York CE.description",
				"Klasické patkové písmo, rozšířená podpora českých znaků."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Impact CE", getText("font.ImpactCe.description", "Velmi tučné úzké titulkové písmo."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Impact", getText("font.Impact.description", "Velmi tučné úzké titulkové písmo."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Sand CE", getText("font.SandCe.description", "Rukou psané tiskací písmo."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Techno CE", getText("font.TechnoCe.description", "Technické písmo."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Comic Sans MS", getText("font.ComicSansMS.description", "Bezpatkové, veselé oblé znaky."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Comic Sans MS CE", getText("font.ComicSansMSCE.description",
				"Bezpatkové, veselé oblé znaky, rozšířená podpora pro české znaky."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			fontFamily = new WebFontFamily("Trebuchet MS", getText("font.TrebuchetMS.description", "Elegantní bezpatkové písmo."));
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			// The only entry with a fourth argument, a stylesheet URL. getFontUrls, the import
			// builders and isUserDefined all react to a non-empty Url.
			fontFamily = new WebFontFamily("Open Sans", getText("font.OpenSans.short", "Moderní bezpatkové písmo z Google Web Fonts"),
				getText("font.Open Sans.description",
					"Google web font. Bezpatkové písmo s neutrálním, ale příjemným vzhledem. Optimalizované pro web, tisk a mobilní prohlížeče."),
				"http://fonts.googleapis.com/css?family=Open+Sans:400,300italic,300,400italic,600,600italic,700,700italic,800,800italic&subset=latin,latin-ext");
			predefinedFonts.Add(fontFamily.Name.ToLower(), fontFamily);

			// Each stack has a title followed by font names in fallback order. createFamilyList
			// resolves those names against predefinedFonts, so this part must come after the
			// dictionary is filled.
			predefinedFamilies = new ListWebFontFamilyList();
			WebFontFamilyList family;

			// The lower-case "times" still resolves to the "Times" font, because the lookup
			// lower-cases both sides.
			family = createFamilyList("Times", "Times New Roman CE", "Times New CE", "Times CE", "Times New Roman", "times", "serif");
			predefinedFamilies.Add(family);

			family = createFamilyList("Garamond", "Garamond", "Times New Roman", "serif");
			predefinedFamilies.Add(family);

			family = createFamilyList("Arial", "Arial CE", "Helvetica CE", "Arial", "helvetica", "sans-serif");
			predefinedFamilies.Add(family);

			family = createFamilyList("Verdana", "Verdana CE", "Helvetica CE", "Arial", "helvetica", "sans-serif");
			predefinedFamilies.Add(family);

			family = createFamilyList("Tahoma", "Tahoma CE", "Arial CE", "Helvetica CE", "Tahoma", "Arial", "lucida", "sans-serif");
			predefinedFamilies.Add(family);

			family = createFamilyList("Courier New", "Courier New CE", "Courier CE", "Courier New", "courier", "monospace");
			predefinedFamilies.Add(family);

			family = createFamilyList("MS Sans Serif", "MS Sans Serif CE", "MS Sans Serif", "Geneva", "sans-serif");
			predefinedFamilies.Add(family);

			family = createFamilyList("Geneva", "Geneva CE", "Arial CE", "Geneva", "Arial", "sans-serif");
			predefinedFamilies.Add(family);

			family = createFamilyList("Georgia", "Georgia CE", "Times New CE", "New York CE", "Times CE", "Georgia", "times", "serif");
			predefinedFamilies.Add(family);

			family = createFamilyList("Impact", "Impact CE", "Arial CE", "Techno CE", "Helvetica CE", "Impact", "lucida", "sans-serif");
			predefinedFamilies.Add(family);

			family = createFamilyList("Comic Sans", "Comic Sans MS CE", "Arial CE", "Sand CE", "Helvetica CE", "Comic Sans MS", "lucida",
				"fantasy");
			predefinedFamilies.Add(family);

			family = createFamilyList("Trebuchet", "Trebuchet MS", "Geneva CE", "lucida", "sans-serif");
			predefinedFamilies.Add(family);

			// Its first font carries a Url, so isUserDefined reports this predefined stack as user
			// defined and the edit button is enabled for it.
			family = createFamilyList("Open Sans", "Open Sans", "Arial CE", "Helvetica CE", "Arial", "helvetica", "sans-serif");
			predefinedFamilies.Add(family);
		}

		/// <summary>
		/// Names not found in predefinedFonts are dropped without error, so a stack can end up
		/// shorter than its arguments, or empty. A null array gives a stack that has only a title.
		/// </summary>
		private WebFontFamilyList createFamilyList(string title, params string[] fonts)
		{
			WebFontFamilyList family = new WebFontFamilyList();
			family.Title = title;
			if (fonts != null)
				foreach (string font in fonts)
				{
					WebFontFamily fontFamily = getPredefinedFont(font);
					if (fontFamily != null) family.Families.Add(fontFamily);
				}
			return family;
		}

		/// <summary>
		/// Returns null for an unknown name. The name must not be null, because it is lower-cased
		/// before the lookup.
		/// </summary>
		private WebFontFamily getPredefinedFont(string name)
		{
			if (predefinedFonts != null && predefinedFonts.ContainsKey(name.ToLower()))
				return predefinedFonts[name.ToLower()];
			else
				return null;
		}

		/// <summary>
		/// The fallback is an empty string, so when no translation exists, callers such as
		/// UpdateGUI set empty texts.
		/// </summary>
		private string getText(string key)
		{
			return getText(key, string.Empty);
		}

		/// <summary>
		/// Keys are prefixed with "CssFontFamilySettingComponent." and read from the "Normal"
		/// group. An empty translation counts as missing and yields defValue. Infrastructure must
		/// be set before the first call, because infrastructure is dereferenced without a check.
		/// </summary>
		private string getText(string key, string defValue)
		{
			String text = string.Empty;
			if (infrastructure.LanguageManager != null)
			{
				text = infrastructure.LanguageManager.GetString("Normal", "CssFontFamilySettingComponent." + key);
				if (!string.IsNullOrEmpty(text)) return text;
			}
			return defValue;
		}

		#region ICssSettingsClientComponent
		/// <summary>
		/// The host embeds this same instance.
		/// </summary>
		public UserControl Control
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Supplies LanguageManager to getText and is passed to both font dialogs.
		/// </summary>
		private DesignerInfrastructure infrastructure;
		public DesignerInfrastructure Infrastructure
		{
			get
			{
				return infrastructure;
			}
			set
			{
				infrastructure = value;
			}
		}

		private ModuleControl parentWindow;
		/// <summary>
		/// NEcha access k jiným komponentám. Window mé komponenty je předáno 
		/// případně dalším komponentám, ze kterých se dá použít
		/// NEvolat volání na vlastní komponentu v setteru, ještě není inicilializována!
		/// </summary>
		public ModuleControl ParentWindow
		{
			get
			{
				return parentWindow;
			}
			set
			{
				parentWindow = value;
			}
		}

		private string styleName;
		public string StyleName
		{
			get
			{
				return styleName;
			}
			set
			{
				styleName = value;
			}
		}

		/// <summary>
		/// Applied only by SetDefaultValue; setting it stores the string and selects nothing.
		/// </summary>
		private string defaultValue;
		public string DefaultValue
		{
			get
			{
				return defaultValue;
			}
			set
			{
				defaultValue = value;

			}
		}

		private string elementName;
		public string ElementName
		{
			get
			{
				return elementName;
			}
			set
			{
				elementName = value;
			}
		}

		/// <summary>
		/// Saving is delegated to the parent window's SaveCssValue; without a parent window nothing
		/// happens.
		/// </summary>
		public void SaveData()
		{
			if (parentWindow != null) parentWindow.SaveCssValue();
		}

		#endregion

		#region ICssFontFamilySettingsClientComponent

		/// <summary>
		/// The user's own stacks as assigned through OwnFontFamilies. addCustomFamily appends to
		/// this same list object and sets its HasChanges flag.
		/// </summary>
		private ListWebFontFamilyList ownFontFamilies;

		/// <summary>
		/// Vrací hodnotu css property a zároveň tuto hodnotu nastavuje
		/// </summary>
		public string Value
		{
			get
			{
				// The leading empty-string item is not a WebFontFamilyList, so selecting it yields
				// an empty value, the same as selecting nothing.
				WebFontFamilyList selected = getSelectedFamilyList();
				if (selected != null)
				{
					return selected.Names;
				}
				
				else return string.Empty;
			}
			set
			{
				// Locked so that the SelectedIndexChanged raised by assigning SelectedItem only
				// updates the buttons and the description, without previewing or saving. This
				// setter previews once after unlocking and never saves.
				lockEvents();
				try
				{
					// A value with no equal item in the combo produces a newly built stack, which
					// is appended as an extra item so that it still shows as selected.
					WebFontFamilyList list = findFamilyListByNames(value);
					if (list != null && cbFontFamilies.Items.IndexOf(list) == -1)
					{
						cbFontFamilies.Items.Add(list);
					}
					// A null list clears the selection.
					cbFontFamilies.SelectedItem = list;
					// list is null for an empty value; isUserDefined then gives false.
					btnEditFont.Enabled = isUserDefined(list);

				}
				finally
				{
					// Placed in finally so that an exception while selecting cannot leave the
					// counter raised and silence later user changes.
					unlockEvents();
				}
				ShowPreview();
			}
		}

		private WebFontFamilyList getSelectedFamilyList()
		{
			return cbFontFamilies.SelectedItem as WebFontFamilyList;
		}

		/// <summary>
		/// First looks for a combo item whose own Equals accepts the string. Otherwise it splits
		/// the value on commas and resolves each trimmed name against predefinedFonts, creating a
		/// plain WebFontFamily for unknown names. For example, "Arial CE, Foo" gives a stack of the
		/// predefined Arial CE font plus a new font for Foo, titled "Arial CE". Null or blank input
		/// returns null.
		/// </summary>
		private WebFontFamilyList findFamilyListByNames(string value)
		{
			foreach (Object item in cbFontFamilies.Items)
			{
				// This type test skips the empty-string item at index 0.
				if (item is WebFontFamilyList)
				{
					WebFontFamilyList list = item as WebFontFamilyList;
					if (list != null)
					{
						if (list.Equals(value))
						{
							return list;
						}
					}
				}
			}

			if (value != null && value.Trim() != string.Empty)
			{
				WebFontFamilyList list = new WebFontFamilyList();
				string[] names = value.Split(new char[] { ',' });
				foreach (string name in names)
				{
					WebFontFamily fontFamily = getPredefinedFont(name.Trim());
					if (fontFamily == null)
					{
						fontFamily = new WebFontFamily(name);
					}
					list.Families.Add(fontFamily);
				}
				// The title becomes the first font's name, which is also the text the combo shows
				// through cbFontFamilies_Format.
				if (list.Families.Count > 0) list.Title = list.Families[0].Name;
				return list;
			}
			else
				return null;
		}

		/// <summary>
		/// nastavení GUI z resourcu v jazyce
		/// </summary>
		public void UpdateGUI()
		{
			// Must run before the control is used: it creates predefinedFamilies and fills the
			// combo, and the Value setter, isUserDefined and setOwnFontFamilies depend on both.
			lockEvents();
			try
			{
				strFontNotSelected = getText("FontNotSelected");
				lblSelectFamilies.Text = getText("lblSelectFamilies");
				lblPreviewText.Text = getText("lblPreviewText");
				ePreviewText.Text = getText("ePreviewText.CZ");

				toolTip1.SetToolTip(ePreviewText, getText("ePreviewText.ToolTip"));
				toolTip1.SetToolTip(lblSelectFamilies, getText("lblSelectFamilies.ToolTip"));
				toolTip1.SetToolTip(btnAddFont, getText("btnAddFont.ToolTip"));
				// The fonts and stacks are rebuilt first, so the refill that follows lists the
				// freshly built stacks through AllFontFamilies.
				createPredefinedList();
				refillComboFontFamilies();
			}
			finally
			{
				unlockEvents();
			}

		}

		/// <summary>
		/// Item 0 is always an empty string, which Value treats as no selection and DrawItem paints
		/// with the "not selected" text; the stacks follow in AllFontFamilies order. Clearing the
		/// items drops the current selection, so the value has to be set again afterwards.
		/// BeginUpdate and EndUpdate keep the list from repainting after each added item.
		/// </summary>
		private void refillComboFontFamilies()
		{
			cbFontFamilies.BeginUpdate();
			cbFontFamilies.Items.Clear();
			cbFontFamilies.Items.Add(string.Empty);
			foreach (WebFontFamilyList family in AllFontFamilies)
			{
				cbFontFamilies.Items.Add(family);
			}
			cbFontFamilies.EndUpdate();
		}


		/// <summary>
		/// función, ktorá sa volá predtým, než je Control zobrazený na GUI výberu a slúži k jeho definitívnej konfigurácii,
		/// inicializácii a pod.
		/// </summary>
		public void BeforeControlShow()
		{
		}

		/// <summary>
		/// Metoda pro nastavení defaultní hodnoty, která je obvykle inherited.
		/// </summary>
		public void SetDefaultValue()
		{
			// Goes through the Value setter, so the combo selection and the preview follow, but
			// nothing is saved.
			Value = defaultValue;
		}
		#endregion

		/// <summary>
		/// Recomputed on each read from the current selection.
		/// </summary>
		public List<string> FontUrls
		{
			get
			{
				return getFontUrls();
			}
		}

		public WebFontFamilyList SelectedFontFamily
		{
			get { return getSelectedFamilyList(); }
		}

		public ListWebFontFamilyList OwnFontFamilies
		{
			get
			{
				return ownFontFamilies;
			}
			set
			{
				setOwnFontFamilies(value);
			}
		}

		/// <summary>
		/// A null or empty list removes the merged list, and refills the combo only if a merged
		/// list existed before. Otherwise the merged list gets the predefined stacks first, then
		/// each own stack it does not already contain, judged by Contains and so by the stack
		/// type's equality. This branch iterates predefinedFamilies, so UpdateGUI must run before a
		/// non-empty list is assigned.
		/// </summary>
		private void setOwnFontFamilies(ListWebFontFamilyList list)
		{
			ownFontFamilies = list;
			if (list == null || list.Count == 0)
			{
				if (allFontFamilies == null)
				{
					return;
				}
				else
				{
					allFontFamilies = null;
					refillComboFontFamilies();
				}
			}
			else
			{
				if (allFontFamilies == null) allFontFamilies = new ListWebFontFamilyList();
				else
				{
					if (allFontFamilies != null)
					{
						allFontFamilies.Clear();
					}
				}

				foreach (WebFontFamilyList family in predefinedFamilies)
				{
					allFontFamilies.Add(family);
				}

				if (list != null)
				{
					foreach (WebFontFamilyList family in list)
					{
						if (!allFontFamilies.Contains(family))
							allFontFamilies.Add(family);
					}
				}
				refillComboFontFamilies();
			}
		}

		/// <summary>
		/// Returns the URLs in stack order, skipping fonts without one. No selection, or a stack
		/// without URLs, gives an empty list, never null.
		/// </summary>
		private List<string> getFontUrls()
		{
			List<string> fonts = new List<string>();
			WebFontFamilyList selectedFamilyList = getSelectedFamilyList();
			if (selectedFamilyList != null)
			{
				foreach (WebFontFamily family in selectedFamilyList.Families)
				{
					if (!string.IsNullOrEmpty(family.Url))
					{
						fonts.Add(family.Url);
					}
				}
			}
			return fonts;
		}

		/// <summary>
		/// Builds a preview that shows the sample text four times, plain, italic, bold and bold
		/// italic, under a font-family rule for the selected stack, with link tags for its web
		/// fonts. parentWindow is dereferenced without a check, so a preview needs ParentWindow
		/// set.
		/// </summary>
		private void ShowPreview()
		{
			// Returns immediately while events are locked; the Value setter relies on calling this
			// after its own unlock.
			if (eventsLocked()) return;

			string text = ePreviewText.Text;
			string html = string.Format("<div>{0}</div><div><em>{0}</em></div><div><strong>{0}</strong></div><div><strong><em>{0}</em></strong></div>", text);
			string import = string.Empty;
			WebFontFamilyList selectedFamilyList = getSelectedFamilyList();
			if (selectedFamilyList != null)
			{
				import = getHtmlFontImport(selectedFamilyList);
			}
			// Value is an empty string when nothing is selected, which gives the bare rule
			// "font-family: ".
			string previewCode = HTMLPreviewCodeGenerator.GenerateCode("font-family: " + Value, html, import);
			parentWindow.ShowPreview(previewCode);
		}

		private static string getCssFontImport(WebFontFamilyList selectedFamilyList)
		{
			string import = string.Empty;

			string googleFonts = string.Empty;
			bool hasNonGoogleUrl = false;
			List<string> otherParts = new List<string>();
			foreach (WebFontFamily family in selectedFamilyList.Families)
			{
				if (!string.IsNullOrEmpty(family.Url))
				{
					if (family.isGoogleFont())
					{
						string fontDef = family.getGoogleFamilyDef();
						List<string> parts = family.getGoogleOtherUrlParts();
						// The separator is added only between two non-empty definitions, so an
						// empty definition leaves no stray "|".
						if (!string.IsNullOrEmpty(googleFonts) && !string.IsNullOrEmpty(fontDef))
							googleFonts += "|";
						googleFonts += fontDef;
						if (parts != null && parts.Count > 0)
						{
							otherParts.AddRange(parts);
						}
					}
					else
					{
						if (!string.IsNullOrEmpty(family.Url)) hasNonGoogleUrl = true;
					}
				}
			}

			if (!string.IsNullOrEmpty(googleFonts))
			{
				string otherUrlParts = string.Empty;
				if (otherParts != null && otherParts.Count > 0)
				{
					// The dictionary only records which parts have already been appended.
					Dictionary<string, bool> dictParts = new Dictionary<string, bool>();
					foreach (string part in otherParts)
					{
						if (!dictParts.ContainsKey(part))
						{
							dictParts.Add(part, true);
							otherUrlParts += "&" + part;
						}
					}
				}
				import = "@import url(http://fonts.googleapis.com/css?family=" + googleFonts + otherUrlParts + ")";
				import += "\r\n";
			}
			// The second pass places the non-Google imports after the combined Google one, in
			// stack order.
			if (hasNonGoogleUrl)
			{
				foreach (WebFontFamily family in selectedFamilyList.Families)
				{
					if (!string.IsNullOrEmpty(family.Url))
					{
						if (!family.isGoogleFont())
						{
							string line = "@import url(";
							string url = family.Url.Contains(" ") ? "\"" + family.Url + "\"" : family.Url;
							line += url + ")";
							import += line;
							import += "\r\n";
						}
					}
				}
			}
			return import;
		}

		private static string getHtmlFontImport(WebFontFamilyList selectedFamilyList)
		{
			string import = string.Empty;

			string googleFonts = string.Empty;
			bool hasNonGoogleUrl = false;
			List<string> otherParts = new List<string>();
			foreach (WebFontFamily family in selectedFamilyList.Families)
			{
				if (!string.IsNullOrEmpty(family.Url))
				{
					if (family.isGoogleFont())
					{
						string fontDef = family.getGoogleFamilyDef();
						List<string> parts = family.getGoogleOtherUrlParts();
						if (!string.IsNullOrEmpty(googleFonts) && !string.IsNullOrEmpty(fontDef))
							googleFonts += "|";
						googleFonts += fontDef;
						if (parts != null && parts.Count > 0)
						{
							otherParts.AddRange(parts);
						}
					}
					else
					{
						if (!string.IsNullOrEmpty(family.Url)) hasNonGoogleUrl = true;
					}
				}
			}

			if (!string.IsNullOrEmpty(googleFonts))
			{
				string otherUrlParts = string.Empty;
				if (otherParts != null && otherParts.Count > 0)
				{
					Dictionary<string, bool> dictParts = new Dictionary<string, bool>();
					foreach (string part in otherParts)
					{
						if (!dictParts.ContainsKey(part))
						{
							dictParts.Add(part, true);
							otherUrlParts += "&" + part;
						}
					}
				}
				import = "<link href=\"http://fonts.googleapis.com/css?family=" + googleFonts + otherUrlParts + "\" type=\"text/css\">";
				import += "\r\n";
			}
			if (hasNonGoogleUrl)
			{
				foreach (WebFontFamily family in selectedFamilyList.Families)
				{
					if (!string.IsNullOrEmpty(family.Url))
					{
						if (!family.isGoogleFont())
						{
							string line = "<link href=\"";
							string url = family.Url.Contains(" ") ? "\"" + family.Url + "\"" : family.Url;
							line += url + "\" type=\"text/css\">";
							import += line;
							import += "\r\n";
						}
					}
				}
			}
			return import;
		}

		/// <summary>
		/// Previews and saves, unless events are locked.
		/// </summary>
		private void cbPrimaryFont_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (eventsLocked()) return;
			ShowPreview();
			SaveData();
		}

		/// <summary>
		/// Saves without previewing, unless events are locked.
		/// </summary>
		private void cbSecondaryFont_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (eventsLocked()) return;
			SaveData();
		}
		/// <summary>
		/// The buttons and the description are updated before the lock check, so selections made by
		/// Value, UpdateGUI or the dialog handlers still refresh them; only the preview and saving
		/// are skipped while locked.
		/// </summary>
		private void cbFontFamilies_SelectedIndexChanged(object sender, EventArgs e)
		{
			WebFontFamilyList list = cbFontFamilies.SelectedItem as WebFontFamilyList;
			bool userDefined = isUserDefined(list);
			btnEditFont.Enabled = userDefined;
			btnAddFont.Enabled = true;
			showFontFamilyInfo(list);


			if (eventsLocked()) return;
			ShowPreview();
			SaveData();
		}

		/// <summary>
		/// True for any stack not found in predefinedFamilies by Contains, and also for a
		/// predefined stack whose first font has a URL. For example, the predefined Open Sans stack
		/// counts as user defined, while the Arial stack does not. A null stack gives false.
		/// </summary>
		private bool isUserDefined(WebFontFamilyList family)
		{
			return family != null && (!predefinedFamilies.Contains(family) || (family.Families.Count > 0 && !string.IsNullOrEmpty(family.Families[0].Url)));
		}

		/// <summary>
		/// A null stack leaves the description and the names box showing their previous text.
		/// </summary>
		private void showFontFamilyInfo(WebFontFamilyList family)
		{
			if (family != null)
			{
				lblDescription.Text = family.Description;
				editFontFamilies.Text = family.Names;
			}
		}

		/// <summary>
		/// A stack is shown by its Title; other items, such as the empty string, keep their default
		/// text.
		/// </summary>
		private void cbFontFamilies_Format(object sender, ListControlConvertEventArgs e)
		{
			WebFontFamilyList list = e.ListItem as WebFontFamilyList;
			if (list != null)
			{
				e.Value = list.Title;
			}
		}

		/// <summary>
		/// The localized label for the empty first item, loaded in UpdateGUI and null until then.
		/// </summary>
		string strFontNotSelected;


		/// <summary>
		/// Owner-drawn, because InitializeComponent sets DrawMode to OwnerDrawFixed. The closed box
		/// (the ComboBoxEdit state) shows only the title, or the "not selected" text when index 0
		/// is selected. Dropdown rows have two columns: a 140-pixel left column with a gradient and
		/// the title indented by 16 pixels, and a right column with the short description drawn in
		/// the stack's own title font. For a 359-pixel-wide row, relative to the row, rect1 spans
		/// 0–140, rect3 16–140 and rect2 140–359.
		/// </summary>
		private void cbFontFamilies_DrawItem(object sender, DrawItemEventArgs e)
		{
			int col1Width = 140;
			string strNotSelected = strFontNotSelected;
			//draw the background of the ListBox control for each item.
			e.DrawBackground();
			ComboBox combo = sender as ComboBox;

			string name = string.Empty;
			string desc = string.Empty;
			// Index 0 is the empty-string item and -1 means no item, so both leave name and desc
			// empty.
			if (e.Index > 0)
			{
				WebFontFamilyList family = combo.Items[e.Index] as WebFontFamilyList;
				if (family != null)
				{
					name = family.Title;
					desc = family.ShortDescription;
				}
			}

			if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
			{
				using (StringFormat stringFormat = new StringFormat())
				{
					stringFormat.Alignment = StringAlignment.Near;
					stringFormat.LineAlignment = StringAlignment.Center;
					stringFormat.Trimming = StringTrimming.EllipsisCharacter;

					stringFormat.FormatFlags = StringFormatFlags.NoWrap;
					// Checks combo.SelectedIndex rather than e.Index to decide whether to show the
					// "not selected" text.
					e.Graphics.DrawString(
						combo.SelectedIndex == 0 ? strNotSelected : name,
						combo.Font,
						(e.State & DrawItemState.Selected) == DrawItemState.Selected
							? SystemBrushes.HighlightText
							: SystemBrushes.ControlText,
						e.Bounds,
						stringFormat);
				}

			}
			else
			{
				Rectangle rect1 = new Rectangle(e.Bounds.X, e.Bounds.Y, col1Width, e.Bounds.Height);
				Rectangle rect2 = new Rectangle(e.Bounds.X + col1Width, e.Bounds.Y, e.Bounds.Width - col1Width, e.Bounds.Height);
				Rectangle rect3 = new Rectangle(e.Bounds.X + 16, e.Bounds.Y, col1Width - 16, e.Bounds.Height);

				if (e.Index == 0)
				{
					using (Font font = new Font(combo.Font, FontStyle.Bold))
					{
						using (StringFormat stringFormat = new StringFormat())
						{
							stringFormat.Alignment = StringAlignment.Near;
							stringFormat.LineAlignment = StringAlignment.Center;
							stringFormat.Trimming = StringTrimming.EllipsisCharacter;
							stringFormat.FormatFlags = StringFormatFlags.NoWrap;
							// The gradient is painted only on unselected rows, so the highlight
							// background from DrawBackground stays visible on the selected row.
							if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
							{
								using (
									LinearGradientBrush brush = new LinearGradientBrush(rect1, Color.FromArgb(0xff, 220, 220), SystemColors.ControlLightLight, 0f)
									)
								{
									e.Graphics.FillRectangle(brush, rect1);
								}
							}

							e.Graphics.DrawString(
								strNotSelected,
								font,
								(e.State & DrawItemState.Selected) == DrawItemState.Selected
									? SystemBrushes.HighlightText
									: SystemBrushes.ControlText,
								rect3,
								stringFormat);
						}
					}
				}
				else
				{
					// The font is created from the stack title, so the description is drawn in
					// that face; a title that is not an installed family gets a substitute font
					// from GDI+.
					using (Font font = new Font(name, Font.Size))
					{
						using (StringFormat stringFormat = new StringFormat())
						{
							stringFormat.Alignment = StringAlignment.Near;
							stringFormat.LineAlignment = StringAlignment.Center;
							stringFormat.Trimming = StringTrimming.EllipsisCharacter;
							stringFormat.FormatFlags = StringFormatFlags.NoWrap;
							if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
							{
								using (
									LinearGradientBrush brush = new LinearGradientBrush(rect1, ControlPaint.LightLight(SystemColors.ControlLight),
										SystemColors.ControlLightLight, 0f)
									)
								{
									e.Graphics.FillRectangle(brush, rect1);
								}
							}

							// The title uses the combo's own font, so it stays readable whatever
							// face the stack names.
							e.Graphics.DrawString(
								name,
								combo.Font,
								(e.State & DrawItemState.Selected) == DrawItemState.Selected
									? SystemBrushes.HighlightText
									: SystemBrushes.ControlText,
								rect3,
								stringFormat);

							if (!string.IsNullOrEmpty(desc)) e.Graphics.DrawString(
								desc,
								font,
								(e.State & DrawItemState.Selected) == DrawItemState.Selected
									? SystemBrushes.HighlightText
									: SystemBrushes.ControlText,
								rect2,
								stringFormat);
						}
					}
				}
			}
			e.DrawFocusRectangle();


		}

		/// <summary>
		/// Opens the dialog with all stacks as alternatives and the predefined font dictionary. On
		/// OK, the new stack is added to the combo and to OwnFontFamilies, then selected. That
		/// selection is not locked, so SelectedIndexChanged previews and saves it.
		/// </summary>
		private void btnAddFont_Click(object sender, EventArgs e)
		{
			NewWebfontFamilyForm form = new NewWebfontFamilyForm(infrastructure);
			form.AlternativeFamilies = AllFontFamilies;
			form.AllFontFamilies = predefinedFonts;
			if (form.ShowDialog() == DialogResult.OK)
			{
				if (form.WebFontFamily != null)
				{
					WebFontFamilyList family = form.WebFontFamily;
					cbFontFamilies.Items.Add(family);

					// Recorded in OwnFontFamilies before the selection below raises
					// SelectedIndexChanged.
					addCustomFamily(family);
					cbFontFamilies.SelectedItem = family;
					showFontFamilyInfo(family);
					btnEditFont.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Does nothing when no own list was assigned. A stack that Contains already finds is not
		/// added twice, and HasChanges is set only on an actual add.
		/// </summary>
		private void addCustomFamily(WebFontFamilyList family)
		{
			if (ownFontFamilies != null)
			{
				if (!ownFontFamilies.Contains(family))
				{
					ownFontFamilies.Add(family);
					ownFontFamilies.HasChanges = true;
				}
			}
		}

		private void btnShowMore_Click(object sender, EventArgs e)
		{
			pnlMore.Visible = true;
		}

		private void btnHideMore_Click(object sender, EventArgs e)
		{
			pnlMore.Visible = false;
		}

		/// <summary>
		/// Keeps the icon in step with the enabled state, using the gray image while the button is
		/// disabled.
		/// </summary>
		private void btnEditFont_EnabledChanged(object sender, EventArgs e)
		{
			if (btnEditFont.Enabled)
				btnEditFont.Image = Modules.Properties.Resources.font_edit_24x24;
			else
				btnEditFont.Image = Modules.Properties.Resources.font_edit_gray_24x24;
		}

		/// <summary>
		/// Applies the dialog result to the selected stack object through UpdateWith instead of
		/// replacing the combo item, so every list holding that object refers to the edited stack.
		/// Returns early when nothing is selected. OwnFontFamilies gets HasChanges only when it
		/// contains a font named like the stack's first font.
		/// </summary>
		private void btnEditFont_Click(object sender, EventArgs e)
		{
			NewWebfontFamilyForm form = new NewWebfontFamilyForm(infrastructure);
			form.AlternativeFamilies = AllFontFamilies;
			form.AllFontFamilies = predefinedFonts;
			form.Editing = true;
			WebFontFamilyList family = getSelectedFamilyList();
			form.WebFontFamily = family;
			// Both no selection and the empty item give null here.
			if (form.WebFontFamily == null) return;
			if (form.ShowDialog() == DialogResult.OK)
			{
				if (form.WebFontFamily != null)
				{
					WebFontFamilyList newFont = form.WebFontFamily;
					family.UpdateWith(newFont);
					editFontFamilies.Text = family.Names;
					// Matched through ContainsName using the first font's name.
					if (ownFontFamilies != null && family.Families.Count > 0 && ownFontFamilies.ContainsName(family.Families[0].Name))
					{
						ownFontFamilies.HasChanges = true;
					}
				}
			}
		}

	}
}
