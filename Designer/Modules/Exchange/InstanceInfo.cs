/*
 * Static links that ExchangeModule.InitInfrastructure sets before other classes read them.
 */
namespace Quaretix.InShop.Designer.Modules.Exchange
{
    internal class InstanceInfo
    {
        public static InterModuleMethodInvoker Invoker;
        public static DesignerInfrastructure Infrastructure;
        public static IDesignerModule ModuleInstance;
    }
}
