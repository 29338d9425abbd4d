namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    /// <summary>
    /// The designer module of the wizards: it tells whether the first-run wizard is due on this
    /// machine for this user.
    /// </summary>
    public interface IWizardModule
    {
        /// <summary>
        /// True when the shop's basic settings or the server settings are missing and the user
        /// has not chosen "don't show again" here.
        /// </summary>
        bool ShowFirstRunWizardNeeded();
    }
}
