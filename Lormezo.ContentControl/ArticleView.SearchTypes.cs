/*
 * Defines the option sets used by article search and the editor's view modes, and adds a shared
 * logger and two compiled regexes for HTML images to ArticleView. imagesRegex picks whole img tags
 * out of markup. srcRegex then splits a tag's src attribute into url, domain, port, path, file
 * name and query groups, so each part can be read on its own.
 */
#region Declarations

using System.Windows.Forms;
using lormeZo.Infrastructure.Interfaces;
using log4net;
using System.Text.RegularExpressions;
using Lormezo.CommonControls;

#endregion

namespace Lormezo.ContentControl
{
    public enum SearchScope
    {
        All,
        Articles,
        Files,
        Tags,
        References,
    }

    public enum SearchFileFormat
    {
        All,
        Word,
        PowerPoint,
        Excel,
        AdobePdf,
        Rtf,
        Text,
        Custom,
    }

    public enum SearchQueryOptions
    {
        SingleTerm,
        AllTerms,
        Exact,
    }

    public enum ViewMode
    {
        Normal,
        PageView,
        FloatingText
    }        

    public partial class ArticleView : UserControl, IZoomable, IEditableView
    {
        #region Constructors and Destructors

        #endregion

        #region Events

        #endregion

        #region Properties

        #endregion

        #region Attributes

        /// <summary>
        /// Static, so one logger instance serves every ArticleView.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ArticleView));

        #endregion

        #region Constructors

        #endregion

        #region Methods

       
        #endregion

        #region Regexes


        // the regex shall handles the following:
        // <img src="database/e702aded-fa50-4f01-bcfa-112877ff74c8/mosfet_oc_circuit.gif">
        // <img src="database/e702aded-fa50-4f01-bcfa-112877ff74c8/mosfet_oc_circuit.gif?from=history">
        // <img src="http://localhost:8084/Lormezo/database/815f40a3-5648-4e1e-a789-97fba67689d7/chart.jpg?from=history">
        private static Regex imagesRegex = new Regex("(?<imagetag><img[^>]*[>])", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static Regex srcRegex = new Regex("src\\s*=\\s*\\\"(?<url>(http(?:\\:\\/\\/))?(?<domain>[^/\\r\\n\\\\:]+)?(?<port>\\:\\d+)?(?<path>(?:\\/.[^\\\"]*)*\\/)?(?<Filename>[^\"'\\?]*)?(?<query>\\??[^\"']*)?)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        #endregion
    }
}
