using System.Windows.Forms;

namespace Quaretix.InShop.Designer.Modules.GoogleAnalytics
{
    /// <summary>
    /// The client control of the Google Analytics module, which InstanceInfo names. The module's
    /// entry and screen are not in the code, so nothing creates it and it holds nothing.
    /// </summary>
    public class ModuleControl : UserControl
    {
    }
}
