using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.DBEngine;
using Quaretix.InShop.Logging;
using Quaretix.InShop.Designer.Languages;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// What the program's start hands every module: the database, texts, settings and services.
    /// </summary>
    public class DesignerInfrastructure
    {
        public DbEngine DbEngine { get; set; }

        public LanguageManager LanguageManager { get; set; }

        public SQLConfig SQLConfig { get; set; }

        public global::Quaretix.InShop.ConfigManager.ConfigManager ConfigManager { get; set; }

        public FormPlacementManager FormPlacementManager { get; set; }

        public DesignerPaths DesignerPaths { get; set; }

        public LogObject LogObject { get; set; }

        public global::Quaretix.InShop.Modules.CacheManager.CacheManager CacheManager { get; set; }

        public BusinessCore BusinessCore { get; set; }

        /// <summary>
        /// The shop's root currency, as the first-run wizard set it last; null until then.
        /// </summary>
        public Currency DefaultCurrency { get; set; }

        public InterModuleMethodInvoker InterModuleMethodInvoker { get; set; }

        /// <summary>
        /// Which shop connection (Config/config.xml section "Shop.Connection.&lt;n&gt;") is used.
        /// </summary>
        public int WarehouseIndex { get; set; }

        /// <summary>
        /// Objects that the modules share, created by the first module that needs one.
        /// </summary>
        public enum ObjectIdentifier
        {
            Filters
        }

        private readonly Hashtable sharedObjects = new Hashtable();

        /// <summary>
        /// Null until an object was set under the identifier.
        /// </summary>
        public object GetObjectFromHashtable(ObjectIdentifier identifier)
        {
            return sharedObjects[identifier];
        }

        public void SetObjectToHashtable(ObjectIdentifier identifier, object value)
        {
            sharedObjects[identifier] = value;
        }

        /// <summary>
        /// F1 on the control opens the help page of the topic, a path under the folder Help of the
        /// program (e.g. "adresar\ucet.htm").
        /// </summary>
        public void SetHelpTopic(Control control, string topic)
        {
            control.HelpRequested += delegate(object sender, HelpEventArgs hlpevent)
            {
                string file = Path.Combine(Path.Combine(DesignerPaths.ApplicationRoot, "Help"),
                    topic.Replace('\\', Path.DirectorySeparatorChar));
                if (File.Exists(file)) Process.Start(file);
                hlpevent.Handled = true;
            };
        }
    }
}
