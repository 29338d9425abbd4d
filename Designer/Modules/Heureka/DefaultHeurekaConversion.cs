namespace Quaretix.InShop.Designer.Modules.Heureka
{
    using Quaretix.InShop.BusinessLayer;

    /// <summary>
    /// The shared default conversion-tracking settings: the tag's values without a language.
    /// </summary>
    public class DefaultHeurekaConversion : HeurekaConversion
    {
        /// <summary>
        /// IDLanguage is ignored.
        /// </summary>
        public override void Load(HeurekaInfrastructure infrastructure, int IDLanguage)
        {
            Key = (string)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_CONVERSIONKEY);
            Enabled = (bool)infrastructure.DefaultHeurekaSetting.GetTagValue(HeurekaInfrastructure.HEUREKA_CONVERSIONENABLED);
        }

        /// <summary>
        /// lang is ignored.
        /// </summary>
        public override void UpdateInfrastructure(HeurekaInfrastructure infrastructure, Language lang)
        {
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_CONVERSIONKEY, Key);
            infrastructure.DefaultHeurekaSetting.SetTagValue(HeurekaInfrastructure.HEUREKA_CONVERSIONENABLED, Enabled);
        }
    }
}
