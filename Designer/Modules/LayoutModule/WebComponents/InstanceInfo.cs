namespace Quaretix.InShop.Designer.Modules.LayoutModule.WebComponents
{
    class InstanceInfo
    {
        /// <summary>
        /// Instance ovladacího prvku tohoto modulu
        /// </summary>
        static public ModuleControl Instance;

        /// <summary>
        /// Invoker pro vyvolávání z Actions
        /// </summary>
        static public InterModuleMethodInvoker Invoker;

        /// <summary>
        /// Infrastruktura aplikace
        /// </summary>
        static public DesignerInfrastructure Infrastructure;

        /// <summary>
        /// Instance objektu modulu
        /// </summary>
        static public IDesignerModule ModuleInstance;

        /// <summary>
        /// Builds the config section name "Modules.&lt;module name&gt;". ModuleInstance must be set
        /// first.
        /// </summary>
        static public string GetSQLConfigModuleSectionName()
        {
            return string.Format("Modules.{0}", ModuleInstance.ModuleName);
        }
    }
}
