/*
 * Plugs the products codebook into the designer as a CodebookModule. Its module id is
 * ProductsCodebook.ModuleID, it supplies one agenda tree item with a localized caption and
 * tooltip, and it creates a fresh ProductsCodebook when asked.
 */
using System;

using Quaretix.InShop.Designer.Codebooks;
using Quaretix.InShop.Designer.Modules.Menu;

namespace Quaretix.InShop.Designer.Modules.Products
{
    /// <summary>
    /// The agenda of the shop's products (tree item "Produkty"): ProductsCodebook.
    /// </summary>
    public class ProductsModule : CodebookModule
    {
        public override Guid ModuleUniqueID
        {
            get { return ProductsCodebook.ModuleID; }
        }

        protected override TreeItemInfo CreateTreeItem()
        {
            // Item 300100100 hangs under item 300, or at the root if no item has id 300.
            return new TreeItemInfo(ModuleUniqueID, 300100100, 300, 100,
                Infrastructure.LanguageManager.GetString("ProductsModule.TreeItem"),
                Infrastructure.LanguageManager.GetString("ProductsModule.TreeItem.ToolTip"),
                Codebooks.Properties.ModuleImages.produkty);
        }

        protected override BaseCodebook CreateCodebook()
        {
            return new ProductsCodebook();
        }
    }
}
