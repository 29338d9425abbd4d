/*
 * Static slots shared by the layout module's classes: the ModuleControl, the infrastructure, the
 * invoker and the module instance.
 */
using Quaretix.InShop.Designer.Modules.LayoutModule;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    class InstanceInfo
    {
        public static ModuleControl Instance;
        public static InterModuleMethodInvoker Invoker;
        public static DesignerInfrastructure Infrastructure;
        public static IDesignerModule ModuleInstance;

       /// <summary>
       /// ModuleInstance must be set by InitInfrastructure first; a module name "X" gives
       /// "Modules.X".
       /// </summary>
       public static string GetSQLConfigModuleSectionName()
        {
            return string.Format("Modules.{0}", ModuleInstance.ModuleName);
        }
    
    }
}
