using System;
using System.IO;

namespace Quaretix.InShop.Designer.Modules
{
    /// <summary>
    /// Folders of the designer: ApplicationRoot where the program stands, LocalUser for the files
    /// of the user on this machine, Temp for passing files.
    /// </summary>
    public class DesignerPaths
    {
        public DesignerPaths(string applicationRoot)
        {
            ApplicationRoot = applicationRoot;
            LocalUser = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ShopDesigner");
            Directory.CreateDirectory(LocalUser);
            Temp = Path.Combine(Path.GetTempPath(), "ShopDesigner");
            Directory.CreateDirectory(Temp);
        }

        public string ApplicationRoot { get; private set; }

        public string LocalUser { get; private set; }

        /// <summary>
        /// Files made for a while, such as the previews of the CSS editors.
        /// </summary>
        public string Temp { get; private set; }
    }
}
