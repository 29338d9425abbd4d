namespace Quaretix.InShop.Designer.Modules.Properties {
    /// <summary>
    ///   Trida resources pro slozeni lokalizovanych retezcu, apod.
    /// </summary>
    // Trida byla automaticky vygenerovana pomoci StronglyTypedResourceBuilder
    // pomoci nastroje jako ResGen nebo Visual Studio.
    // Chcete-li pridat nebo odebrat clen, zmente soubor .ResX a znovu spuste ResGen
    // s volbou /str nebo znovu sestavte projekt sady VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vraci ulozenou instanci ResourceManager pouzivanou touto tridou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quaretix.InShop.Designer.Modules.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Prepise aktualni vlakno CurrentUICulture pro vsechny
        ///   vyhledani zdroju pomoci teto tridy silneho typu.
        /// </summary>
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
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_down_8x8 {
            get {
                object obj = ResourceManager.GetObject("arrow_down_8x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_up_8x8 {
            get {
                object obj = ResourceManager.GetObject("arrow_up_8x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap back_box50 {
            get {
                object obj = ResourceManager.GetObject("back_box50", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap close_black_8x8 {
            get {
                object obj = ResourceManager.GetObject("close_black_8x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap float_box {
            get {
                object obj = ResourceManager.GetObject("float_box", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap font_add {
            get {
                object obj = ResourceManager.GetObject("font_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap font_add_24x24 {
            get {
                object obj = ResourceManager.GetObject("font_add_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap font_edit_24x24 {
            get {
                object obj = ResourceManager.GetObject("font_edit_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap font_edit_gray_24x24 {
            get {
                object obj = ResourceManager.GetObject("font_edit_gray_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap globe48 {
            get {
                object obj = ResourceManager.GetObject("globe48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap kostka {
            get {
                object obj = ResourceManager.GetObject("kostka", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap kostka_red {
            get {
                object obj = ResourceManager.GetObject("kostka_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap none48 {
            get {
                object obj = ResourceManager.GetObject("none48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap page_copy {
            get {
                object obj = ResourceManager.GetObject("page_copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap page_delete {
            get {
                object obj = ResourceManager.GetObject("page_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pravy_dvousloupcovy {
            get {
                object obj = ResourceManager.GetObject("pravy_dvousloupcovy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap samplebackground {
            get {
                object obj = ResourceManager.GetObject("samplebackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap settings {
            get {
                object obj = ResourceManager.GetObject("settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VABaseline {
            get {
                object obj = ResourceManager.GetObject("VABaseline", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VABottom {
            get {
                object obj = ResourceManager.GetObject("VABottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VAInherit {
            get {
                object obj = ResourceManager.GetObject("VAInherit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VAMiddle {
            get {
                object obj = ResourceManager.GetObject("VAMiddle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VASub {
            get {
                object obj = ResourceManager.GetObject("VASub", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VASuper {
            get {
                object obj = ResourceManager.GetObject("VASuper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap VATop {
            get {
                object obj = ResourceManager.GetObject("VATop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap vzhled {
            get {
                object obj = ResourceManager.GetObject("vzhled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Hleda zlokalizovany prostredek typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap vzhled_prodejny {
            get {
                object obj = ResourceManager.GetObject("vzhled_prodejny", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
