namespace Lormezo.Core.resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ReferenceStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ReferenceStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lormezo.Core.resources.ReferenceStrings", typeof(ReferenceStrings).Assembly);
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
        
        internal static string AudiovisualMaterial {
            get {
                return ResourceManager.GetString("AudiovisualMaterial", resourceCulture);
            }
        }
        
        internal static string AvailableOnline {
            get {
                return ResourceManager.GetString("AvailableOnline", resourceCulture);
            }
        }
        
        internal static string Book {
            get {
                return ResourceManager.GetString("Book", resourceCulture);
            }
        }
        
        internal static string BookSection {
            get {
                return ResourceManager.GetString("BookSection", resourceCulture);
            }
        }
        
        internal static string ComputerProgram {
            get {
                return ResourceManager.GetString("ComputerProgram", resourceCulture);
            }
        }
        
        internal static string ConferencePaper {
            get {
                return ResourceManager.GetString("ConferencePaper", resourceCulture);
            }
        }
        
        internal static string Dictionary {
            get {
                return ResourceManager.GetString("Dictionary", resourceCulture);
            }
        }
        
        internal static string EditionAbbrev {
            get {
                return ResourceManager.GetString("EditionAbbrev", resourceCulture);
            }
        }
        
        internal static string Generic {
            get {
                return ResourceManager.GetString("Generic", resourceCulture);
            }
        }
        
        internal static string ISBN {
            get {
                return ResourceManager.GetString("ISBN", resourceCulture);
            }
        }
        
        internal static string LastAccessed {
            get {
                return ResourceManager.GetString("LastAccessed", resourceCulture);
            }
        }
        
        internal static string Magazine {
            get {
                return ResourceManager.GetString("Magazine", resourceCulture);
            }
        }
        
        internal static string MagazineArticle {
            get {
                return ResourceManager.GetString("MagazineArticle", resourceCulture);
            }
        }
        
        internal static string NewspaperArticle {
            get {
                return ResourceManager.GetString("NewspaperArticle", resourceCulture);
            }
        }
        
        internal static string PageAbbrev {
            get {
                return ResourceManager.GetString("PageAbbrev", resourceCulture);
            }
        }
        
        internal static string Pages {
            get {
                return ResourceManager.GetString("Pages", resourceCulture);
            }
        }
        
        internal static string Patent {
            get {
                return ResourceManager.GetString("Patent", resourceCulture);
            }
        }
        
        internal static string PersonalCommunication {
            get {
                return ResourceManager.GetString("PersonalCommunication", resourceCulture);
            }
        }
        
        internal static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        internal static string Thesis {
            get {
                return ResourceManager.GetString("Thesis", resourceCulture);
            }
        }
        
        internal static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        internal static string WebPage {
            get {
                return ResourceManager.GetString("WebPage", resourceCulture);
            }
        }
    }
}
