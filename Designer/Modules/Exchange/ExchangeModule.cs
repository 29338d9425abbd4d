using System;
using System.Windows.Forms;
using Quaretix.InShop.DataExchange;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules.Exchange
{
    /// <summary>
    /// The data exchange with the shop on the server: its agenda tree item opens the exchange's
    /// parameters (ExchangeProps) and runs the exchange chosen there in ExchangeForm. Answers
    /// RefreshData, by which the server's connection settings are taken up after a change.
    /// </summary>
    public class ExchangeModule : DesignerModule
    {
        public const int TREE_ITEM_ID = 900200;

        public override Guid ModuleUniqueID
        {
            get { return new Guid("{7EFB0106-BCE1-4b41-B918-4DE4D9D6FAA0}"); }
        }

        public override void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker)
        {
            InstanceInfo.Infrastructure = infrastructure;
            InstanceInfo.ModuleInstance = moduleInstance;
            InstanceInfo.Invoker = invoker;
        }

        public override void CreateTreeItems(TreeItems treeItems)
        {
            treeItems.Items.Add(new TreeItemInfo(ModuleUniqueID, TREE_ITEM_ID, -1, 100,
                InstanceInfo.Infrastructure.LanguageManager.GetString(4437), InstanceInfo.Infrastructure.LanguageManager.GetString(4438), null));
        }

        /// <summary>
        /// Asks for the exchange's parameters and runs it; no page is opened, so this gives false.
        /// </summary>
        public override bool CreatingInstance()
        {
            try
            {
                IWin32Window owner = Form.ActiveForm;
                PreExchange settings;
                using (ExchangeProps props = new ExchangeProps())
                {
                    if (props.ShowDialog(owner) != DialogResult.OK) return false;
                    settings = props.SaveSettings();
                }
                ExchangeForm.Run(owner, settings.ExchangeMethod, settings);
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
            }
            return false;
        }

        public override object InvokeMethod(string methodName, params object[] parameters)
        {
            try
            {
                return new MethodInvoker().InvokeMethod(methodName, parameters);
            }
            catch (Exception ex)
            {
                ProtocolSender.Instance.LogException(ex, InstanceInfo.Infrastructure);
                return null;
            }
        }
    }

    /// <summary>
    /// The calls that the exchange module answers.
    /// </summary>
    public class MethodInvoker : Actions.ModuleMethodInvoker
    {
        /// <summary>
        /// The server's connection settings were changed: the next exchange reads them again.
        /// </summary>
        public void RefreshData()
        {
            ServerConnection.Refresh();
        }
    }
}
