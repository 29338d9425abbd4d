using Quaretix.InShop.BusinessLayer;

namespace Quaretix.InShop.Designer.Modules.GoogleAnalytics
{
    /// <summary>
    /// Helper class for module.
    /// </summary>
    internal class InstanceInfo
    {
        /// <summary>
        /// Controler of module
        /// </summary>
        static public ModuleControl Instance;

        /// <summary>
        /// Interface defining methods that are called by others modules
        /// </summary>
        static public InterModuleMethodInvoker Invoker;

        /// <summary>
        /// Common infrastructure classes used for designer modules
        /// </summary>
        static public DesignerInfrastructure Infrastructure;

        /// <summary>
        /// Module instance
        /// </summary>
        static public IDesignerModule ModuleInstance;


        /// <summary>
        /// Returns section name from SQL configuration for current module
        /// </summary>
        /// <returns></returns>
        static public string GetSQLConfigModuleSectionName()
        {
            // Builds the configuration section key from the module name, for example a module
            // named "GoogleAnalytics" gives "Modules.GoogleAnalytics". ModuleInstance must be
            // assigned before this is called, otherwise reading ModuleName throws a
            // NullReferenceException.
            return string.Format("Modules.{0}", 
                ModuleInstance.ModuleName);
        }
    }
}
