namespace Quaretix.InShop.Designer.Modules.WizardModule
{
    using System.ComponentModel;
    using System.Windows.Forms;
 
    public partial class BasicSettings : System.Windows.Forms.UserControl
    {

    }
}
