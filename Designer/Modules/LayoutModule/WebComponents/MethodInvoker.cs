/*
 * Declares the layout module's method invoker, which adds nothing to ModuleMethodInvoker.
 */
using Quaretix.InShop.Designer.Modules.Actions;

namespace Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents
{
    public class MethodInvoker : ModuleMethodInvoker
    {

    }

 }
