namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// Values that the designer's agendas share.
    /// </summary>
    public static class GlobalBusinessLayerHelper
    {
        /// <summary>
        /// The forms that agenda tree items open (TreeItemInfo.MaintenanceForm).
        /// </summary>
        public enum MaintenanceForms
        {
            WizardFirstRun,
            ExternalToolsSettings
        }
    }
}
