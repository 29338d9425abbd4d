namespace Quaretix.InShop.Designer.Modules.Heureka
{
    using Quaretix.InShop.BusinessLayer;

    /// <summary>
    /// The Heureka cart's key and switch for one language, stored as language values of the shared
    /// tag (CartKey, CartEnabled) over their defaults.
    /// </summary>
    public class HeurekaCartSettings
    {
        public bool Enabled { get; set; }

        public string Key { get; set; }

        /// <summary>
        /// The language takes the default values again.
        /// </summary>
        public static void ResetLangVersion(Language lang, HeurekaInfrastructure infrastructure)
        {
            infrastructure.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_CARTKEY, lang.IDLanguage);
            infrastructure.DefaultHeurekaSetting.ResetLangValue(HeurekaInfrastructure.HEUREKA_CARTENABLED, lang.IDLanguage);
        }

        public virtual void Load(HeurekaInfrastructure infrastructure, int IDLanguage)
        {
            Key = (string)infrastructure.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_CARTKEY, IDLanguage);
            Enabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagLangValue(HeurekaInfrastructure.HEUREKA_CARTENABLED, IDLanguage);
        }

        /// <summary>
        /// lang must not be null; the default subclass writes the default values instead.
        /// </summary>
        public virtual void UpdateInfrastructure(HeurekaInfrastructure infrastructure, Language lang)
        {
            infrastructure.DefaultHeurekaSetting.SetTagLangValue(HeurekaInfrastructure.HEUREKA_CARTKEY, lang.IDLanguage, Key);
            infrastructure.DefaultHeurekaSetting.SetTagLangValue(HeurekaInfrastructure.HEUREKA_CARTENABLED, lang.IDLanguage, Enabled);
        }

        public void AssignFromCart(HeurekaCartSettings defCart)
        {
            Key = defCart.Key;
            Enabled = defCart.Enabled;
        }
    }
}
