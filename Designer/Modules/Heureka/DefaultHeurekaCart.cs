namespace Quaretix.InShop.Designer.Modules.Heureka
{
    using Quaretix.InShop.BusinessLayer;

    /// <summary>
    /// The shared default cart settings: the tag's values without a language.
    /// </summary>
    public class DefaultHeurekaCart : HeurekaCartSettings
    {
        /// <summary>
        /// IDLanguage is ignored.
        /// </summary>
        public override void Load(HeurekaInfrastructure infrastructure, int IDLanguage)
        {
            Key = (string)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_CARTKEY);
            Enabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_CARTENABLED);
        }

        /// <summary>
        /// lang is ignored.
        /// </summary>
        public override void UpdateInfrastructure(HeurekaInfrastructure infrastructure, Language lang)
        {
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_CARTKEY, Key);
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_CARTENABLED, Enabled);
        }
    }
}
