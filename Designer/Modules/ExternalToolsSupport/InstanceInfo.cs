/*
 * Holds static references that the rest of the module shares, and builds the module's SQL
 * configuration section name.
 */
namespace Quaretix.InShop.Designer.Modules.ExternalToolsSupport
{
    class InstanceInfo
    {
        public static ModuleControl Instance;
        public static InterModuleMethodInvoker Invoker;
        public static DesignerInfrastructure Infrastructure;
        public static IDesignerModule ModuleInstance;

        public static string GetSQLConfigModuleSectionName() {
            // ModuleInstance must be assigned before this call; for a ModuleName of "X" the result
            // is "Modules.X".
            return "Modules." + ModuleInstance.ModuleName;
        }
    }
}
