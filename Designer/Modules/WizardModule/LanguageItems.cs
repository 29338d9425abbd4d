namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    /// <summary>
    /// Keys of the layout wizard's texts (LanguageManager.GetString).
    /// </summary>
    public static class LanguageItems
    {
        public const string I_ERROR = "LayoutWizard.Error";

        /// <summary>
        /// No template set is chosen.
        /// </summary>
        public const string I_SCHEMA_MISSING = "LayoutWizard.TemplateSetMissing";

        /// <summary>
        /// No colour schema is chosen.
        /// </summary>
        public const string I_SCHEMA_SCHEMA_MISSING = "LayoutWizard.SchemaMissing";

        public const string I_TEMPLATESET = "LayoutWizard.TemplateSet";

        public const string I_SCHEMA = "LayoutWizard.Schema";

        /// <summary>
        /// The mark of the skin's default template set and schema.
        /// </summary>
        public const string I_VYCHOZI = "LayoutWizard.Default";
    }
}
