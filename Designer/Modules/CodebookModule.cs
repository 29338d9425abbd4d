using System;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Modules.Actions;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// A module whose agenda is a codebook: its tree item opens the codebook with its data in a
    /// page of the main window. The module answers the calls ActiveLanguageChanged(Language) and
    /// DefaultCurrencyChanged(Currency), which the codebook hands to its open edit forms.
    /// </summary>
    public abstract class CodebookModule : DesignerModule
    {
        private DesignerInfrastructure infrastructure;
        private InterModuleMethodInvoker invoker;
        private BaseCodebook codebook;

        /// <summary>
        /// The codebook; null until CreatingInstance and after DisposingInstance.
        /// </summary>
        public override UserControl ClientInstance
        {
            get { return codebook; }
        }

        protected DesignerInfrastructure Infrastructure
        {
            get { return infrastructure; }
        }

        /// <summary>
        /// The module's one tree item.
        /// </summary>
        protected abstract TreeItemInfo CreateTreeItem();

        protected abstract BaseCodebook CreateCodebook();

        public override void InitInfrastructure(DesignerInfrastructure infrastructure, IDesignerModule moduleInstance, InterModuleMethodInvoker invoker)
        {
            this.infrastructure = infrastructure;
            this.invoker = invoker;
            InstanceInfo.Infrastructure = infrastructure;
        }

        public override void CreateTreeItems(TreeItems treeItems)
        {
            treeItems.Items.Add(CreateTreeItem());
        }

        public override bool CreatingInstance()
        {
            if (codebook == null) codebook = CreateCodebook();
            return true;
        }

        public override bool Show(ScrollableControl clientArea)
        {
            CodebookHelper.InstantiateCodebook(clientArea, true, codebook, infrastructure, invoker);
            codebook.DoPrepareData();
            return true;
        }

        /// <summary>
        /// The codebook keeps its settings and closes its edit forms.
        /// </summary>
        public override bool DisposingInstance()
        {
            if (codebook != null)
            {
                codebook.FinalizeCodebook();
                codebook.Dispose();
                codebook = null;
            }
            return true;
        }

        public override object InvokeMethod(string methodName, params object[] parameters)
        {
            return new MethodInvoker(this).InvokeMethod(methodName, parameters);
        }

        private class MethodInvoker : ModuleMethodInvoker
        {
            private readonly CodebookModule module;

            public MethodInvoker(CodebookModule module)
            {
                this.module = module;
            }

            public void ActiveLanguageChanged(Language language)
            {
                if (module.codebook != null) module.codebook.ActiveLanguageChanged(language);
            }

            public void DefaultCurrencyChanged(Currency currency)
            {
                if (module.codebook != null) module.codebook.DefaultCurrencyChanged(currency);
            }
        }
    }
}
