using System;
using System.ComponentModel;
using System.Windows.Forms;
using Quaretix.InShop.Designer;
using Quaretix.InShop.Designer.Modules.LayoutModule.TagProperties;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Modules.LayoutModule
{
	/// <summary>
	/// Info o instanci pluginu pro processing engine
	/// </summary>
	internal class InstanceInfo
	{
		/// <summary>
		/// These static fields are shared by every user of this class and hold only one plugin
		/// instance at a time.
		/// </summary>
		public static ModuleControl Instance;
		public static InterModuleMethodInvoker Invoker;
		public static DesignerInfrastructure Infrastructure;
		public static IDesignerModule ModuleInstance;

		/// <summary>
		/// Vrati cestu k sekci v SQL,do ktere se uklada konfigurace modulu
		/// </summary>
		public static string GetSQLConfigModuleSectionName()
		{
			// ModuleInstance must be assigned before this is called; the result is "Modules."
			// followed by the module name, e.g. "Modules.Layout" when ModuleName is "Layout".
			return String.Format( "Modules.{0}", ModuleInstance.ModuleName );
		}
	}

}
