/*
 * Plain data holder for one wiki import, with public fields and no logic.
 */
namespace Lormezo.WikiImport
{
    public class WikiImportInfo
    {
        public string Title;
        public string Content;
        public string Url;
        public string Author;
        public string Article;
        public string Notes;
        /// <summary>
        /// Defaults to Success because that enum member is zero.
        /// </summary>
        public WikiImportReturnValue ReturnValue;
        public string ErrorMessage;
        public string TermId;
    }
}
