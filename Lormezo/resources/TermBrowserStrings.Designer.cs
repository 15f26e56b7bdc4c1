namespace Lormezo.resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TermBrowserStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal TermBrowserStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lormezo.resources.TermBrowserStrings", typeof(TermBrowserStrings).Assembly);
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
        ///   Looks up a localized string similar to Add Attachment.
        /// </summary>
        internal static string AddAttachmentTitle {
            get {
                return ResourceManager.GetString("AddAttachmentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add article "{0}".
        /// </summary>
        internal static string AddTermMenu {
            get {
                return ResourceManager.GetString("AddTermMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An attachment with this name already exists..
        /// </summary>
        internal static string AttachmentExists {
            get {
                return ResourceManager.GetString("AttachmentExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete attachment and copied file...'{0}'.  .
        /// </summary>
        internal static string DeleteAttachmentCopy {
            get {
                return ResourceManager.GetString("DeleteAttachmentCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete attachment...'{0}'.  .
        /// </summary>
        internal static string DeleteAttachmentLink {
            get {
                return ResourceManager.GetString("DeleteAttachmentLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Attachment.
        /// </summary>
        internal static string DeleteAttachmentTitle {
            get {
                return ResourceManager.GetString("DeleteAttachmentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit project.
        /// </summary>
        internal static string EditDomain {
            get {
                return ResourceManager.GetString("EditDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit article.
        /// </summary>
        internal static string EditTerm {
            get {
                return ResourceManager.GetString("EditTerm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert link to "{0}".
        /// </summary>
        internal static string InsertLinkMenu {
            get {
                return ResourceManager.GetString("InsertLinkMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No suggestions.
        /// </summary>
        internal static string NoSpellingSuggestions {
            get {
                return ResourceManager.GetString("NoSpellingSuggestions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open link.
        /// </summary>
        internal static string OpenLink {
            get {
                return ResourceManager.GetString("OpenLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open in new tab.
        /// </summary>
        internal static string OpenNewTab {
            get {
                return ResourceManager.GetString("OpenNewTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open article.
        /// </summary>
        internal static string OpenTerm {
            get {
                return ResourceManager.GetString("OpenTerm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The article could not be renamed..
        /// </summary>
        internal static string RenameError {
            get {
                return ResourceManager.GetString("RenameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save changes?.
        /// </summary>
        internal static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An image with this name already exists..
        /// </summary>
        internal static string imageInsertExists {
            get {
                return ResourceManager.GetString("imageInsertExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert image.
        /// </summary>
        internal static string imageInsertTitle {
            get {
                return ResourceManager.GetString("imageInsertTitle", resourceCulture);
            }
        }
    }
}
