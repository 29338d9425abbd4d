namespace WizardModule.Properties {
    /// <summary>
    ///   The wizard module's images, read from the embedded WizardModule.Properties.Resources
    ///   (Designer/Resources/WizardModule/Resources.resx).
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WizardModule.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   The 16x16 image of the wizard's agenda tree item.
        /// </summary>
        internal static System.Drawing.Bitmap pruvodce16 {
            get {
                object obj = ResourceManager.GetObject("pruvodce16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   The 32x32 head image of the wizard's agenda.
        /// </summary>
        internal static System.Drawing.Bitmap pruvodce32 {
            get {
                object obj = ResourceManager.GetObject("pruvodce32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   The picture of the first-run wizard's start page.
        /// </summary>
        internal static System.Drawing.Bitmap ManagerIconBackground {
            get {
                object obj = ResourceManager.GetObject("ManagerIconBackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   The 16x16 image of the button that orders the server part of a shop.
        /// </summary>
        internal static System.Drawing.Bitmap zprovoznit_serverovou_cast {
            get {
                object obj = ResourceManager.GetObject("zprovoznit_serverovou_cast", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   The 16x16 image of the button that tests the connection to the server.
        /// </summary>
        internal static System.Drawing.Bitmap stranky_produktu {
            get {
                object obj = ResourceManager.GetObject("stranky_produktu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
