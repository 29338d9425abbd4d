/*
 * Per-language Heureka conversion-tracking settings, a key and an on/off flag, are loaded from and
 * written back to the per-language values of two tags; ResetLangVersion clears those two values
 * for a language.
 */
namespace Quaretix.InShop.Designer.Modules.Heureka
{
    using Quaretix.InShop.BusinessLayer;
    using Quaretix.InShop.LayoutModule;

    public class HeurekaConversion
    {
        public bool Enabled { get; set; }

        public string Key { get; set; }

        public static void ResetLangVersion(Language lang, HeurekaInfrastructure infrastructure)
        {
            infrastructure.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_CONVERSIONKEY, lang.IDLanguage);                                                  
            infrastructure.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_CONVERSIONENABLED, lang.IDLanguage);            
        }

        /// <summary>
        /// The casts throw if the stored key is not a string, or if the flag is null or not a bool.
        /// </summary>
        public virtual void Load(HeurekaInfrastructure infrastructure, int IDLanguage)
        {            
            Key = (string)infrastructure.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_CONVERSIONKEY, IDLanguage);                                  
            Enabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_CONVERSIONENABLED, IDLanguage);            
        }

        public virtual void UpdateInfrastructure(HeurekaInfrastructure infrastructure, Language lang)
        {
            infrastructure.DefaultHeurekaSetting.SetTagLangValue(HeurekaInfrastructure.HEUREKA_CONVERSIONKEY, lang.IDLanguage, Key);                                  
            infrastructure.DefaultHeurekaSetting.SetTagLangValue(HeurekaInfrastructure.HEUREKA_CONVERSIONENABLED, lang.IDLanguage, Enabled);                        
        }

        /// <summary>
        /// Copies both values from another instance, such as the default profile's conversion;
        /// nothing reaches the infrastructure until UpdateInfrastructure runs.
        /// </summary>
        public void AssignFromConversion(HeurekaConversion defConversion)
        {
            Key = defConversion.Key;
            Enabled = defConversion.Enabled;
            
        }
    }
}
