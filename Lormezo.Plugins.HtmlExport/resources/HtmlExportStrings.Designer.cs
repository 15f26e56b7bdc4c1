namespace Lormezo.Plugins.HtmlExport.resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class HtmlExportStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal HtmlExportStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lormezo.Plugins.HtmlExport.resources.HtmlExportStrings", typeof(HtmlExportStrings).Assembly);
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
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contents.
        /// </summary>
        internal static string Contents {
            get {
                return ResourceManager.GetString("Contents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copying images.
        /// </summary>
        internal static string CopyImages {
            get {
                return ResourceManager.GetString("CopyImages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copying the layout.
        /// </summary>
        internal static string CopyLayout {
            get {
                return ResourceManager.GetString("CopyLayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating the table of contents.
        /// </summary>
        internal static string CreateContents {
            get {
                return ResourceManager.GetString("CreateContents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating the home page.
        /// </summary>
        internal static string CreateHomepage {
            get {
                return ResourceManager.GetString("CreateHomepage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Creating the index.
        /// </summary>
        internal static string CreateIndex {
            get {
                return ResourceManager.GetString("CreateIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting the target folder.
        /// </summary>
        internal static string DeleteDirectory {
            get {
                return ResourceManager.GetString("DeleteDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete folder.
        /// </summary>
        internal static string DeleteTargetDirectory {
            get {
                return ResourceManager.GetString("DeleteTargetDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exporting term "{0}".
        /// </summary>
        internal static string ExportTerm {
            get {
                return ResourceManager.GetString("ExportTerm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home.
        /// </summary>
        internal static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Index.
        /// </summary>
        internal static string Index {
            get {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Write into folder.
        /// </summary>
        internal static string KeepTargetDirectory {
            get {
                return ResourceManager.GetString("KeepTargetDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &HTML pages....
        /// </summary>
        internal static string MenuTitle {
            get {
                return ResourceManager.GetString("MenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to of.
        /// </summary>
        internal static string Of {
            get {
                return ResourceManager.GetString("Of", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML export.
        /// </summary>
        internal static string PluginName {
            get {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The folder "{0}" exists. Delete it before the export, or write the pages into it?.
        /// </summary>
        internal static string TargetDirectoryExists {
            get {
                return ResourceManager.GetString("TargetDirectoryExists", resourceCulture);
            }
        }
    }
}
