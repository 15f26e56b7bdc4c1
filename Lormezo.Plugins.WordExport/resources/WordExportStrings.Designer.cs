namespace Lormezo.Plugins.WordExport.resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class WordExportStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal WordExportStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lormezo.Plugins.WordExport.resources.WordExportStrings", typeof(WordExportStrings).Assembly);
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
        ///   Looks up a localized string similar to Deleting temporary files.
        /// </summary>
        internal static string DelTemp {
            get {
                return ResourceManager.GetString("DelTemp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The temporary files could not be deleted..
        /// </summary>
        internal static string ErrorDelTemp {
            get {
                return ResourceManager.GetString("ErrorDelTemp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &Word document....
        /// </summary>
        internal static string MenuTitle {
            get {
                return ResourceManager.GetString("MenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Word export.
        /// </summary>
        internal static string PluginName {
            get {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Word documents (*.doc)|*.doc|All files (*.*)|*.*.
        /// </summary>
        internal static string SaveAsFilter {
            get {
                return ResourceManager.GetString("SaveAsFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export to Word document.
        /// </summary>
        internal static string SaveAsTitle {
            get {
                return ResourceManager.GetString("SaveAsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting Word.
        /// </summary>
        internal static string StartWord {
            get {
                return ResourceManager.GetString("StartWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing the start page.
        /// </summary>
        internal static string WriteStart {
            get {
                return ResourceManager.GetString("WriteStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Writing term "{0}".
        /// </summary>
        internal static string WriteTerm {
            get {
                return ResourceManager.GetString("WriteTerm", resourceCulture);
            }
        }
    }
}
