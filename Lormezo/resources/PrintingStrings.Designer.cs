namespace Lormezo.resources {
    internal class PrintingStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Lormezo.resources.PrintingStrings", typeof(PrintingStrings).Assembly);
                return resourceMan;
            }
        }
        internal static string PrepareCurrentArticle { get { return ResourceManager.GetString("PrepareCurrentArticle"); } }
        internal static string PrepareOutline { get { return ResourceManager.GetString("PrepareOutline"); } }
        internal static string PrepareIndex { get { return ResourceManager.GetString("PrepareIndex"); } }
        internal static string PrepareBilbiography { get { return ResourceManager.GetString("PrepareBilbiography"); } }
        internal static string PrepareProject { get { return ResourceManager.GetString("PrepareProject"); } }
        internal static string PreparingPreview { get { return ResourceManager.GetString("PreparingPreview"); } }
        internal static string PreparingPrint { get { return ResourceManager.GetString("PreparingPrint"); } }
    }
}
