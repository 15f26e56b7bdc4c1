namespace Lormezo.Plugins.FolderExport.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("Lormezo.Plugins.FolderExport.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap folder_into {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_into", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap folder_into1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_into1", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap html {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("html", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap pdf {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pdf", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap txt1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("txt1", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap word {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("word", resourceCulture)));
            }
        }
    }
}
