/*
 * Loads and holds the Heureka configuration of a layout module: one settings tag inside a tag
 * group, a text group for language texts, and the shop's languages. HeurekaLanguages builds, on
 * first read, one HeurekaLanguage for the shop-wide default profile followed by one per language,
 * and decides from each language's ProfileEnabled tag value whether it has a profile. Editing code
 * changes the profiles, UpdateInfrastructure writes every entry back into the tag and text group,
 * and Save persists both. FindHeurekaLanguage, GetDefaultProfile and UpdateInfrastructure read the
 * cached list field directly, so HeurekaLanguages must be read before they are called.
 */
namespace Quaretix.InShop.Designer.Modules.Heureka
{
    using System.Collections.Generic;

    using Quaretix.InShop.BusinessLayer;
    using Quaretix.InShop.LayoutModule;
    using Quaretix.InShop.Misc.General;
    using Quaretix.InShop.Misc.Xml;

    public class HeurekaInfrastructure
    {
        public Quaretix.InShop.LayoutModule.Tag DefaultHeurekaSetting { get; set; }

        public Quaretix.InShop.LayoutModule.TagGroups DefaultHeurekaGroupSetting { get; set; }

        public Quaretix.InShop.LayoutModule.TextGroup HeurekaTexts { get; private set; }
        /// <summary>
        /// Returns the entry whose language id matches, or null; the default entry has no Language,
        /// so it is never returned.
        /// </summary>
        public HeurekaLanguage FindHeurekaLanguage(int idlanguage)
        {
            foreach (var item in heurekaLanguages)
            {
                if (item.Language != null && item.Language.IDLanguage == idlanguage) 
                    return item;
            }
            return null;
        }

        public HeurekaCartCodeBook HeurekaCartCodeBook { get; set; }

        /// <summary>
        /// Only the group, tag, texts and language list are fetched here; profiles are not built
        /// until HeurekaLanguages is read.
        /// </summary>
        public static HeurekaInfrastructure LoadHeurekaInfrastructure(Quaretix.InShop.LayoutModule.LayoutModule layoutManager)
        {
            HeurekaInfrastructure infrastructure = new HeurekaInfrastructure();
            
            infrastructure.DefaultHeurekaGroupSetting = layoutManager.GetTagGroups(HEUREKA_TAGGROUP);
            infrastructure.DefaultHeurekaSetting = infrastructure.DefaultHeurekaGroupSetting.Tags.FindTag(HEUREKA_TAG);
            infrastructure.HeurekaTexts = layoutManager.GetTextGroup(HEUREKA_TEXTGROUP);
            infrastructure.Languages.Clear();
            LanguageCollection languages = layoutManager.Core.GetLanguages();
            for (int i = 0; i < languages.Count; i++)
            {
                infrastructure.Languages.Add(languages[i]);
            }
           
            return infrastructure;
        }

        /// <summary>
        /// Returns the profile of the entry without a Language, which LoadHeurekaLanguages puts
        /// first.
        /// </summary>
        public HeurekaProfile GetDefaultProfile()
        {
            foreach (var item in heurekaLanguages)
            {
                if (item.Language == null) 
                    return item.Profile;
            }
            return null;
        }
       
        /// <summary>
        /// Persists only what is already in the text group and the tag group, texts first; call
        /// UpdateInfrastructure before this so that edited profiles reach them.
        /// </summary>
        public void Save()
        {
            HeurekaTexts.AllUserTexts.SaveCollection(true);
            DefaultHeurekaGroupSetting.Save(true);                    
        }        

       

        /// <summary>
        /// Set as a side effect of building HeurekaLanguages, and null before that.
        /// </summary>
        public HeurekaProfile DefaultHeurekaProfile { get; private  set; }

        public List<HeurekaLanguage> HeurekaLanguages
        {
            get
            {
                if(heurekaLanguages==null)
                    heurekaLanguages = LoadHeurekaLanguages();
                return heurekaLanguages;
            }
        }

        

        public string VYPNUTO = string.Empty;

        public void UpdateInfrastructure()
        {
            foreach (var item in heurekaLanguages)
            {
                item.UpdateInfrastructure(this);
            }            
        }

        public List<Language> Languages = new List<Language>();

        /// <summary>
        /// Marks the language's profile enabled, loads its profile from the stored values and
        /// attaches it to that language's existing entry. lang must be one of the languages in
        /// HeurekaLanguages, since a missing entry leaves heurlang null and the assignment throws.
        /// </summary>
        public void AddNewProfile(Language lang)
        {
            DefaultHeurekaSetting.SetTagLangValue(HEUREKA_PROFILEENABLED, lang.IDLanguage, true);
            HeurekaProfile profile = HeurekaProfile.LoadHeurekaProfile(this, lang);
            HeurekaLanguage heurlang = FindHeurekaLanguage(lang.IDLanguage);
            heurlang.Profile = profile;
        }

        private List<HeurekaLanguage> heurekaLanguages = null;
        
        /// <summary>
        /// Builds the list with the default entry at index 0, then one entry per Languages item in
        /// the same order. A language whose ProfileEnabled value is empty is judged from its
        /// request-server and ID texts, and the result is written back to ProfileEnabled so that
        /// later loads take the other branch.
        /// </summary>
        private List<HeurekaLanguage> LoadHeurekaLanguages()
        {
            List<HeurekaLanguage> languages = new List<HeurekaLanguage>();            
            DefaultHeurekaProfile = HeurekaProfile.LoadHeurekaProfile(this, null);            
            HeurekaLanguage defaultLang = new HeurekaLanguage();
            defaultLang.Profile = DefaultHeurekaProfile;
            languages.Add(defaultLang);

            string profileEnabledValue = string.Empty;
            bool inUse = false;
            bool pouzit = false;
            string requestserver;
            string heurekaId;
            HeurekaLanguage profileLang = null;
            for (int i = 0; i < Languages.Count; i++)
            {
                profileLang = new HeurekaLanguage();
                profileLang.Language = Languages[i];
                profileEnabledValue = (string)DefaultHeurekaSetting.GetTagLangValue(HEUREKA_PROFILEENABLED, Languages[i].IDLanguage);
               
                // Example: a request-server text of "Disabled" lowercases to the marker, so the
                // entry is disabled and the text is cleared; with an empty ID text, inUse is then
                // false and no profile is loaded. With a server of "heureka.cz", inUse is true and
                // the profile is loaded.
                if (string.IsNullOrEmpty(profileEnabledValue))
                {
                    requestserver = HeurekaTexts.GetUserText(HEUREKA_TEXTPREFIX + HEUREKA_REQUEST_SERVER).GetTextValue(Languages[i].IDLanguage);
                    heurekaId = HeurekaTexts.GetUserText(HEUREKA_TEXTPREFIX + HEUREKA_ID).GetTextValue(Languages[i].IDLanguage);

                    bool disabled = false;
                    if (!string.IsNullOrEmpty(requestserver))
                    {
                       disabled = requestserver.ToLower()==DISABLED;
                        if (disabled)
                        {
                            requestserver = string.Empty;
                            HeurekaTexts.GetUserText(HEUREKA_TEXTPREFIX + HEUREKA_REQUEST_SERVER).SetTextValue(requestserver, Languages[i]);
                        }

                    }

                    profileLang.Disabled = disabled;

                    inUse = !string.IsNullOrEmpty(requestserver) || !string.IsNullOrEmpty(heurekaId);

                    DefaultHeurekaSetting.SetTagLangValue(HEUREKA_PROFILEENABLED, Languages[i].IDLanguage, XmlFormatter.Format(inUse));

                    if (inUse)
                    {
                        profileLang.Profile = HeurekaProfile.LoadHeurekaProfile(this, Languages[i]);
                    }
                }
                else
                {
                    // Here the marker match is case-sensitive; any other value is converted to
                    // bool, and a profile is loaded only when it is true.
                    if (profileEnabledValue == DISABLED)
                        profileLang.Disabled = true;
                    else
                    {
                        pouzit = (bool)StaticFunctions.ConvertValueFromString(profileEnabledValue, typeof(bool));
                        if (pouzit) 
                            profileLang.Profile = HeurekaProfile.LoadHeurekaProfile(this, Languages[i]);
                    }
                }
                languages.Add(profileLang);
            }
            return languages;
        }

       


        public const string HEUREKA_TAGGROUP = "Heureka";
        public const string HEUREKA_TAG = "Heureka";
        public const string HEUREKA_TEXTPREFIX = "Heureka_";
        public const string HEUREKA_TEXTGROUP = "Heureka";
        public const string HEUREKA_CONFIRMTEXT = "CustomerConfirm";

        public const string HEUREKA_ID = "ID";
        public const string HEUREKA_CARTKEY = "CartKey";
        public const string HEUREKA_CARTENABLED = "CartEnabled";
        public const string HEUREKA_DEFAULTPAYMENT = "Cart_DefaultPayment";
        public const string HEUREKA_CART_PAYMENTBINDING = "Cart_PaymentBinding";
        public const string HEUREKA_CART_DELIVERYBINDING = "Cart_DeliveryBinding";
        public const string HEUREKA_CART_ORDERSTATEBINDING = "Cart_OrderStateBinding";
        public const string HEUREKA_CONVERSIONENABLED = "ConversionEnabled";
        public const string HEUREKA_CONVERSIONKEY = "ConversionKey";
        public const string HEUREKA_WIDGETCODE = "WidgetCode";
        public const string HEUREKA_REQUEST_SERVER = "Requestserver";
        public const string HEUREKA_ASKCUSTOMER = "AskCustomer";
        public const string HEUREKA_DELIVERYBINDING = "DeliveryBinding";
        public const string HEUREKA_PAYMENTBINDING = "PaymentBinding";
        public const string HEUREKA_ORDERSTATEBINDING = "OrderstateBinding";
        public const string HEUREKA_ORDERINFO = "OrderInfo";
        public const string HEUREKA_TEXT_CERTIFICATENABLED = "CertificatEnabled";
        public const string HEUREKA_CERTIFICATENABLED = "Enabled";
        public const string HEUREKA_WIDGETENABLED = "WidgetEnabled";
        public const string HEUREKA_AVAILABILITYENABLED = "AvailabilityFeed";
        public const string HEUREKA_PROFILEENABLED = "ProfileEnabled";

        static public string[] REQUEST_SERVERS = new string[] { "heureka.cz", "heureka.sk" };

        private const string HEUREKA_DEFTEXTCS = "Souhlasím se zařazením do průzkumu Heureka.cz - ověřeno zákazníky";
        private const string HEUREKA_DEFTEXTEN = "I agree to the inclusion in the survey Heureka.cz - Verified Customers";
        private const string HEUREKA_DEFTEXTDE = "Ich bin mit der Aufnahme in die Studie Heureka.cz - Verified Customer";
        private const string HEUREKA_DEFTEXTSK = "Súhlasím so zaradením do prieskumu Heureka.cz - overené zákazníkmi";
        private const string CZECH = "CS";
        private const string SLOVAK = "SK";
        private const string ENGLISH = "EN";
        private const string DEUTCH = "DE";
        public const string REQUEST_SERVER = "RequestServer";
        /// <summary>
        /// Marker stored in ProfileEnabled for a switched-off language, and also compared with the
        /// lowercased request-server text.
        /// </summary>
        public const string DISABLED = "disabled";
    }
}
