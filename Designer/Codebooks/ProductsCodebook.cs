using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Quaretix.InShop.BusinessLayer;
using Quaretix.InShop.BusinessLayer.DynSql;
using Quaretix.InShop.Designer.Modules;

namespace Quaretix.InShop.Designer.Codebooks
{
    /// <summary>
    /// The agenda of the shop's products: a codebook whose items are edited by
    /// ProductsCodebookEdit.
    /// </summary>
    public class ProductsCodebook : BaseCodebook, IPrint
    {
        /// <summary>
        /// The module (Modules.Products.ProductsModule) whose filters the agenda offers.
        /// </summary>
        public static readonly Guid ModuleID = new Guid("{2F6A9C1E-7B3D-4E8F-A5C2-9D1E0B4F6A37}");

        public ProductsCodebook()
        {
            moduleID = ModuleID;
        }

        public override void PrepareGUI()
        {
            base.PrepareGUI();
            HeaderText = Infrastructure.LanguageManager.GetString(4140);
        }

        public override void PrepareData()
        {
            BasicCollection products = new BasicCollection(Infrastructure.BusinessCore, "Product");
            products.DynamicSql.Ordering.Add(new Ordering(Infrastructure.BusinessCore.Config.GetConstraint("CatalogueNumber")));
            DataCollection = new SortedCollection(products);
        }

        /// <summary>
        /// A product's form already open is brought to the front instead (null).
        /// </summary>
        public override MasterEditForm GetMasterEditFormForEdit(EditorModes editorMode, int index)
        {
            return CreateMasterEditForm(editorMode, index, new ProductsCodebookEdit());
        }

        public bool SupportPrinting
        {
            get { return true; }
        }

        public List<PrinterTemplate> GetPrintTemplates()
        {
            PrinterTemplate template = new PrinterTemplate();
            template.TemplateName = Infrastructure.LanguageManager.GetString(4141);
            template.FileName = Path.Combine(Path.Combine(Infrastructure.DesignerPaths.ApplicationRoot, "PrintTemplates"), "Cenik.txt");
            return new List<PrinterTemplate> { template };
        }
    }
}
