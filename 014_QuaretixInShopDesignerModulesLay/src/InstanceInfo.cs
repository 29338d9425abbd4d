/*
 * Holds static references shared across the layout module (its control, invoker, infrastructure
 * and module object) and builds the module's SQL configuration section name from the module's
 * name.
 */
using BussinesLayer.LayoutObjects;
using DBEngine;
using Quaretix.InShop.Designer.Interfaces;
using Quaretix.InShop.Designer.Interfaces.DesignerHelpers;
using Quaretix.InShop.Designer.Interfaces.DynamicMethodsMarshall;
using Quaretix.InShop.Designer.LayoutModule;
using Quaretix.InShop.Designer.LayoutModule.Forms;
using System.Windows.Forms;
using Quaretix.InShop.Designer.Interfaces.DesignerSettings;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
    internal class InstanceInfo
    {

        /// <summary>
        /// Static fields start null and are not set here, so they must be assigned before use.
        /// </summary>
        public static ModuleControl Instance;

        public static InterModuleMethodInvoker Invoker;

        public static DesignerInfrastructure Infrastructure;

        public static IDesignerModule ModuleInstance;

        public static string GetSQLConfigModuleSectionName()
        {
            // Throws if ModuleInstance is still null; a module named Layout yields
            // "Modules.Layout".
            return string.Format("Modules.{0}", ModuleInstance.ModuleName);
        }

    }
}
