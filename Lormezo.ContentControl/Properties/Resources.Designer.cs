namespace Lormezo.ContentControl.Properties {
    // Strongly-typed access to the images of Resources.resx.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lormezo.ContentControl.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap add2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("add2", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap address_book23 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("address_book23", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_left_green {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_left_green", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap arrow_right_green {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_right_green", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap bookmark_new {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("bookmark_new", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap column_add_after {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("column_add_after", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap column_add_before {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("column_add_before", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap column_delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("column_delete", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap component_replace {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("component_replace", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap component_view {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("component_view", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap copy {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("copy", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap cut {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cut", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap delete21 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("delete21", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap delete22 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("delete22", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap element_add {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("element_add", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap element_edit16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("element_edit16", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap link_add {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("link_add", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap nav_left_green {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("nav_left_green", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap nav_right_green {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("nav_right_green", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap paste {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("paste", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap paste_text {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("paste_text", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap row_add_after {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("row_add_after", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap row_add_before {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("row_add_before", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap row_delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("row_delete", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap save_as {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("save_as", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap star_yellow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("star_yellow", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap table_delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("table_delete", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap table_preferences {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("table_preferences", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap view {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("view", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap warning16 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("warning16", resourceCulture)));
            }
        }
    }
}
