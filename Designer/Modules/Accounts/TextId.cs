namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// Ids of the account editor's texts in the designer's text table.
    /// </summary>
    public static class TextId
    {
        public const int SaveData = 4100;
        public const int Saving = 4101;
        public const int CreatingNewAccount = 4102;
        public const int ChangingAccount = 4103;
    }
}
