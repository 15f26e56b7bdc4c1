namespace Lormezo.Plugins.ProjectImport.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lormezo.Plugins.ProjectImport.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap folder_cubes {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_cubes", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap folder_cubes1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_cubes1", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap lexi_wizard_left {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("lexi_wizard_left", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap lormezo4_48 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("lormezo4_48", resourceCulture)));
            }
        }
    }
}
