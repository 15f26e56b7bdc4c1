namespace Lormezo.ContentControl.resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DocumentEditorStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal DocumentEditorStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lormezo.ContentControl.resources.DocumentEditorStrings", typeof(DocumentEditorStrings).Assembly);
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
        ///   Looks up a localized string similar to All supported documents.
        /// </summary>
        internal static string AllImportDocFormats {
            get {
                return ResourceManager.GetString("AllImportDocFormats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Article not found.
        /// </summary>
        internal static string ArticleNotFound {
            get {
                return ResourceManager.GetString("ArticleNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Col.
        /// </summary>
        internal static string Column {
            get {
                return ResourceManager.GetString("Column", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The content is not available..
        /// </summary>
        internal static string ContentNotAvailable {
            get {
                return ResourceManager.GetString("ContentNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not show this message again.
        /// </summary>
        internal static string DoNotShowAgain {
            get {
                return ResourceManager.GetString("DoNotShowAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file was removed from the project..
        /// </summary>
        internal static string FileRemovedFromProject {
            get {
                return ResourceManager.GetString("FileRemovedFromProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The format is not supported..
        /// </summary>
        internal static string FormatNotSupported {
            get {
                return ResourceManager.GetString("FormatNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML documents.
        /// </summary>
        internal static string HTML {
            get {
                return ResourceManager.GetString("HTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The HTML content could not be loaded completely..
        /// </summary>
        internal static string HtmlLoadError {
            get {
                return ResourceManager.GetString("HtmlLoadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document could not be inserted: {0}.
        /// </summary>
        internal static string InsertDocumentError {
            get {
                return ResourceManager.GetString("InsertDocumentError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert document.
        /// </summary>
        internal static string InsertDocumentTitle {
            get {
                return ResourceManager.GetString("InsertDocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The image {0} could not be inserted: {1}.
        /// </summary>
        internal static string InsertImageError {
            get {
                return ResourceManager.GetString("InsertImageError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insert image.
        /// </summary>
        internal static string InsertImageTitle {
            get {
                return ResourceManager.GetString("InsertImageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line.
        /// </summary>
        internal static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading dictionaries....
        /// </summary>
        internal static string LoadDictionaries {
            get {
                return ResourceManager.GetString("LoadDictionaries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Word 97-2003 documents.
        /// </summary>
        internal static string MSWord {
            get {
                return ResourceManager.GetString("MSWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page.
        /// </summary>
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comments.
        /// </summary>
        internal static string PublishComments {
            get {
                return ResourceManager.GetString("PublishComments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Publish version.
        /// </summary>
        internal static string PublishVersion {
            get {
                return ResourceManager.GetString("PublishVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rich text documents.
        /// </summary>
        internal static string RTF {
            get {
                return ResourceManager.GetString("RTF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section.
        /// </summary>
        internal static string Section {
            get {
                return ResourceManager.GetString("Section", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spell checker.
        /// </summary>
        internal static string SpellChecker {
            get {
                return ResourceManager.GetString("SpellChecker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text documents.
        /// </summary>
        internal static string TXT {
            get {
                return ResourceManager.GetString("TXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target.
        /// </summary>
        internal static string Target {
            get {
                return ResourceManager.GetString("Target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target name.
        /// </summary>
        internal static string TargetName {
            get {
                return ResourceManager.GetString("TargetName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Word documents.
        /// </summary>
        internal static string WordprocessingML {
            get {
                return ResourceManager.GetString("WordprocessingML", resourceCulture);
            }
        }
    }
}
