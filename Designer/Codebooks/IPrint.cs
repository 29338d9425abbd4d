using System.Collections.Generic;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// A codebook that prints its rows through print templates of its own; it gets a print menu.
    /// </summary>
    public interface IPrint
    {
        bool SupportPrinting { get; }

        List<PrinterTemplate> GetPrintTemplates();
    }
}
