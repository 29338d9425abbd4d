/*
 * Static slots the newsletter module's InitInfrastructure and CreatingInstance fill for its
 * controls to read.
 */
namespace Quaretix.InShop.Designer.Modules.Mailing
{
    internal class InstanceInfo
    {
        public static ModuleControl Instance;
        public static InterModuleMethodInvoker Invoker;
        public static DesignerInfrastructure Infrastructure;
        public static IDesignerModule ModuleInstance;
    }
}
