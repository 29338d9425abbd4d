/*
 * Keeps static references shared across the discounts designer module, and builds its SQL config
 * section name from the module's name.
 */
namespace Quaretix.InShop.Designer.Modules.Discounts
{
    internal class InstanceInfo
    {
        public static ModuleControl Instance;
        public static InterModuleMethodInvoker Invoker;
        public static DesignerInfrastructure Infrastructure;
        public static IDesignerModule ModuleInstance;

        public static string GetSQLConfigModuleSectionName()
        {
            // ModuleInstance must be assigned first, or this throws; a module named "Discounts"
            // yields "Modules.Discounts".
            return "Modules." + ModuleInstance.ModuleName;
        }
    }
}
