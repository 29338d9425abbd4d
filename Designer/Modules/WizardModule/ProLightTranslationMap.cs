/*
 * Holds the language-manager keys for the first-run wizard's texts. WizardModule.CreateTreeItems
 * uses ModuleLaunchFirstRunWizard as the caption of the wizard's tree item.
 */
namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    /// <summary>
    /// Keys of the first-run wizard's texts (LanguageManager.GetString).
    /// </summary>
    public static class ProLightTranslationMap
    {
        public const string ModuleLaunchFirstRunWizard = "WizardModule.FirstRunWizard";

        public const string ModuleLaunchFirstRunWizardTitle = "WizardModule.FirstRunWizard.Title";

        public const string ModuleLaunchFirstRunWizardDontShow = "WizardModule.FirstRunWizard.DontShow";
    }
}
