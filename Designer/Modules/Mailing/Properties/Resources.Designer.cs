namespace Quaretix.InShop.Designer.Modules.Mailing.Properties {
    /// <summary>
    ///   The newsletter module's images, read from the embedded
    ///   Quaretix.InShop.Designer.Modules.Mailing.Properties.Resources
    ///   (Designer/Resources/Mailing/Resources.resx).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quaretix.InShop.Designer.Modules.Mailing.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   The 16x16 image of the newsletter's agenda tree item.
        /// </summary>
        internal static System.Drawing.Bitmap email_edit {
            get {
                object obj = ResourceManager.GetObject("email_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   The head image of the newsletter's agenda.
        /// </summary>
        internal static System.Drawing.Bitmap zpravy_edit_nadpis {
            get {
                object obj = ResourceManager.GetObject("zpravy_edit_nadpis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
