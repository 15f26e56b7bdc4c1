namespace Lormezo.Plugins.FolderExport.resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class FolderExportStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal FolderExportStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lormezo.Plugins.FolderExport.resources.FolderExportStrings", typeof(FolderExportStrings).Assembly);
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
        ///   Looks up a localized string similar to Export the articles of the project into a folder tree that mirrors the outline, one document per article..
        /// </summary>
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export to Folder....
        /// </summary>
        internal static string MenuTitle {
            get {
                return ResourceManager.GetString("MenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder Export.
        /// </summary>
        internal static string PluginName {
            get {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target folder {0} could not be created: {1}.
        /// </summary>
        internal static string TargetDirCreateError {
            get {
                return ResourceManager.GetString("TargetDirCreateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Target Folder.
        /// </summary>
        internal static string TargetDirCreateTitle {
            get {
                return ResourceManager.GetString("TargetDirCreateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete its contents first.
        /// </summary>
        internal static string TargetDirDeleteCommandText {
            get {
                return ResourceManager.GetString("TargetDirDeleteCommandText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target folder {0} could not be deleted: {1}.
        /// </summary>
        internal static string TargetDirDeleteError {
            get {
                return ResourceManager.GetString("TargetDirDeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Target Folder.
        /// </summary>
        internal static string TargetDirDeleteTitle {
            get {
                return ResourceManager.GetString("TargetDirDeleteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The target folder is not empty..
        /// </summary>
        internal static string TargetDirHeader {
            get {
                return ResourceManager.GetString("TargetDirHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export into it as it is.
        /// </summary>
        internal static string TargetDirKeepCommandText {
            get {
                return ResourceManager.GetString("TargetDirKeepCommandText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The folder {0} already holds files or folders..
        /// </summary>
        internal static string TargetDirNotEmpty {
            get {
                return ResourceManager.GetString("TargetDirNotEmpty", resourceCulture);
            }
        }
    }
}
