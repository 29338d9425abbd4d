using System;
using System.Windows.Forms;
using Quaretix.InShop.DataExchange;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.GUI.Dialogs;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules.Exchange
{
    /// <summary>
    /// The exchange's connection to the shop on the server, as other modules ask for it
    /// (the first-run wizard's connection test): CheckCommunicationSettings,
    /// TestConnectionToServer. It has no agenda of its own.
    /// </summary>
    public class ServerConnectionModule : DesignerModule
    {
        private DesignerInfrastructure infrastructure;

        public override Guid ModuleUniqueID
        {
            get { return new Guid("{7A95AC5A-FF04-47c9-87EE-EC47F435BBCF}"); }
        }

        public override void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker)
        {
            this.infrastructure = infrastructure;
        }

        public override object InvokeMethod(string methodName, params object[] parameters)
        {
            try
            {
                return new ConnectionMethodInvoker(infrastructure).InvokeMethod(methodName, parameters);
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, infrastructure);
                return null;
            }
        }
    }

    /// <summary>
    /// The calls that the connection module answers.
    /// </summary>
    public class ConnectionMethodInvoker : Actions.ModuleMethodInvoker
    {
        private readonly DesignerInfrastructure infrastructure;

        public ConnectionMethodInvoker(DesignerInfrastructure infrastructure)
        {
            this.infrastructure = infrastructure;
        }

        /// <summary>
        /// The connection settings name the server, its user and password.
        /// </summary>
        public bool CheckCommunicationSettings()
        {
            return ServerConnection.SettingsComplete(infrastructure);
        }

        /// <summary>
        /// Connects to the server with the settings as they are now and says how it went.
        /// </summary>
        public bool TestConnectionToServer()
        {
            ServerConnection.Refresh();
            try
            {
                ServerConnection.Test(infrastructure);
                StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(0),
                    string.Format(infrastructure.LanguageManager.GetString(4439), ServerConnection.WWWAddress(infrastructure)), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                StandardHTMLDialog.Show(infrastructure.LanguageManager.GetString(0),
                    string.Format(infrastructure.LanguageManager.GetString(4440), ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
