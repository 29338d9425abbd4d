namespace Quaretix.InShop.Designer.Codebooks.Properties {
    /// <summary>
    /// The images of the agenda tree's items of the codebook modules (accounts, products), from
    /// ModuleImages.resx beside this file.
    /// </summary>
    internal class ModuleImages {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ModuleImages() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Quaretix.InShop.Designer.Codebooks.Properties.ModuleImages", typeof(ModuleImages).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap adresar {
            get {
                object obj = ResourceManager.GetObject("adresar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap produkty {
            get {
                object obj = ResourceManager.GetObject("produkty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
