using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// State of the agendas of accounts and products shared with their editors (AccountEdit,
    /// ProductsCodebookEdit), which find it through this namespace. The modules' InitInfrastructure
    /// sets Infrastructure; Instance is the accounts agenda while it is open.
    /// </summary>
    static class InstanceInfo
    {
        public static DesignerInfrastructure Infrastructure;

        public static AccountsModuleControl Instance;
    }
}
