/*
 * Represents one Heureka profile: a request server plus certificate, conversion and cart settings,
 * either for one language or, when Language is null, for the shop-wide default. The constructor
 * picks the default or per-language component types from that. LoadFromInfrastructure,
 * UpdateInfrastructure and ResetLangVersion walk the same components in turn, with the default
 * reading global values and the others per-language values. AssignFromProfile fills a language
 * profile from the default one.
 */
namespace Quaretix.InShop.Designer.Modules.Heureka
{
    using Quaretix.InShop.BusinessLayer;
    using Quaretix.InShop.Misc.General;

    public class HeurekaProfile
    {
        public string Server { get; set; }

        public HeurekaCertificat Certificat {get; private set;}

        public HeurekaConversion Conversion { get; private set; }

        public HeurekaCartSettings Cart { get; private set; }

        public Language Language { get; set; }

        /// <summary>
        /// The certificate is copied by the default certificate's CopyTo, which also sets this
        /// certificate's infrastructure and language and carries over forLanguage's confirm text.
        /// </summary>
        public void AssignFromProfile(HeurekaProfile defProfile, Language forLanguage)
        {
            Cart.AssignFromCart(defProfile.Cart);                  
            defProfile.Certificat.CopyTo(Certificat, forLanguage);            
            Conversion.AssignFromConversion(defProfile.Conversion);
            Server = defProfile.Server;            
         }



        /// <summary>
        /// Server starts empty, and the components hold no stored values until
        /// LoadFromInfrastructure runs.
        /// </summary>
        public HeurekaProfile(Language lang)
        {
            Language = lang;
            Server = string.Empty;
             
            if (lang == null)
            {
                Certificat = new DefaultHeurekaCertificat();
                Conversion = new DefaultHeurekaConversion();
                Cart = new DefaultHeurekaCart();
            }
            else
            {
                Certificat = new HeurekaCertificat();
                Conversion = new HeurekaConversion();
                Cart = new HeurekaCartSettings();
            } 
        }

        public static void ResetLangVersion(Language lang, HeurekaInfrastructure infrastructure)
        {
            infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_REQUEST_SERVER).ResetTextValue(lang);
            HeurekaCartSettings.ResetLangVersion(lang, infrastructure);
            HeurekaCertificat.ResetLangVersion(lang, infrastructure);
            HeurekaConversion.ResetLangVersion(lang, infrastructure);
        }

        /// <summary>
        /// The default profile reads the server from the tag and passes language id 0 to the
        /// components; a language profile reads the server text for its own language id.
        /// </summary>
        public void LoadFromInfrastructure(HeurekaInfrastructure infrastructure)
        {
            if (Language == null)
                Server = (string) infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_REQUEST_SERVER);
            else
                Server = infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_REQUEST_SERVER).GetTextValue(Language.IDLanguage);

            Certificat.Load(infrastructure, Language == null ? 0 : Language.IDLanguage);
            Conversion.Load(infrastructure, Language == null ? 0 : Language.IDLanguage);
            Cart.Load(infrastructure, Language == null ? 0 : Language.IDLanguage);
        }

        public void UpdateInfrastructure(HeurekaInfrastructure infrastructure)
        {
            if (Language == null)
                infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_REQUEST_SERVER, this.Server);
            else
                infrastructure.HeurekaTexts.GetUserText(HeurekaInfrastructure.HEUREKA_TEXTPREFIX + HeurekaInfrastructure.HEUREKA_REQUEST_SERVER).SetTextValue(Server, Language);
            
            Certificat.UpdateInfrastructure(infrastructure, Language);
            Conversion.UpdateInfrastructure(infrastructure, Language);
            Cart.UpdateInfrastructure(infrastructure, Language);
        }

        /// <summary>
        /// Builds a profile for lang, or for the default when lang is null, and loads it at once.
        /// </summary>
        public static HeurekaProfile LoadHeurekaProfile(HeurekaInfrastructure infrastructure, Language lang)
        {
            HeurekaProfile profile = new HeurekaProfile(lang);
            profile.LoadFromInfrastructure(infrastructure);
            return profile;
        }
    }
}
