/*
 * Keeps the application's user preferences in one shared Settings instance, loaded lazily from an
 * XML file in a per-major-version folder under the roaming application data directory and written
 * back by Save. The first read of Default builds an instance and calls Init. Init either swaps in
 * the deserialized instance or, when the file is missing or unreadable, fills the current one
 * through InitDefaults. Most preferences are plain fields or properties without change
 * notification; the document display options and IndexViewMode raise PropertyChanged when their
 * value actually changes. RecentProject holds one recent project entry and persists its preview
 * picture as a Base64 PNG string.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using Lormezo.Core.Serialization;
using File = System.IO.File;
using Lormezo.Utilities;

namespace Lormezo.Core
{
    /// <summary>
    /// XmlSerializer writes only public fields and public read/write properties, so the event is
    /// not stored and the private backing fields persist only through their public properties.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(RecentProject))]
    public class Settings : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Backing delegate for PropertyChanged; the add and remove accessors below update it
        /// without a lock.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free add: read the current delegate and build the combined one. CompareExchange
            // stores it only if the field still holds the value that was read; if another thread
            // changed it in between, the loop retries with the new value, so no concurrent
            // subscription is lost.
            add
            {
                PropertyChangedEventHandler temp;
                do
                {
                    temp = propertyChanged;
                }
                while (temp != Interlocked.CompareExchange<PropertyChangedEventHandler>
                    (ref propertyChanged, (PropertyChangedEventHandler)Delegate.Combine(temp, value), temp));
            }
            // Same retry loop as add, using Delegate.Remove; removing a handler that was never
            // added leaves the delegate unchanged, so the exchange succeeds on the first pass.
            remove
            {
                PropertyChangedEventHandler temp;
                do
                {
                    temp = propertyChanged;
                }
                while (temp != Interlocked.CompareExchange<PropertyChangedEventHandler>
                    (ref propertyChanged, (PropertyChangedEventHandler)Delegate.Remove(temp, value), temp));
            }
        }

        #endregion

        string colorScheme;
        public string ColorScheme
        {
            get { return colorScheme; }
            set { colorScheme = value; }
        }

        Color colorTint;
        public Color ColorTint
        {
            get { return colorTint; }
            set { colorTint = value; }
        }

        /// <summary>
        /// The initializer value 100 applies to fresh instances and also to a deserialized file
        /// that lacks this element, because InitDefaults does not set it.
        /// </summary>
        int zoomFactor = 100;
        /// <summary>
        /// Zoom of the article view in percent
        /// </summary>
        public int ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; }
        }

        #region Content Explorer
        /// <summary>
        /// The five ShowContext flags start false on construction, InitDefaults sets all of them
        /// true, and none of them raises PropertyChanged.
        /// </summary>
        bool showContextParentArticles;
        /// <summary>
        /// Property ShowContextParentArticles
        /// </summary>
        public bool ShowContextParentArticles
        {
            get { return showContextParentArticles; }
            set { showContextParentArticles = value; }
        }


        bool showContextChildArticles;
        /// <summary>
        /// Property ShowContextChildArticles
        /// </summary>
        public bool ShowContextChildArticles
        {
            get { return showContextChildArticles; }
            set { showContextChildArticles = value; }
        }

        bool showContextReferences;
        /// <summary>
        /// Property ShowContextReferences
        /// </summary>
        public bool ShowContextReferences
        {
            get { return showContextReferences; }
            set { showContextReferences = value; }
        }

        bool showContextFiles;
        /// <summary>
        /// Property ShowContextFiles
        /// </summary>
        public bool ShowContextFiles
        {
            get { return showContextFiles; }
            set { showContextFiles = value; }
        }

        bool showContextTags;
        /// <summary>
        /// Property ShowContextTags
        /// </summary>
        public bool ShowContextTags
        {
            get { return showContextTags; }
            set { showContextTags = value; }
        }

        #endregion

        public bool IsRibbonCollapsed { get; set; }

        #region Navigation Pane
        
        /// <summary>
        /// Null on construction; InitDefaults sets true, but an instance loaded from a file without
        /// this element keeps null, so readers have three states to handle.
        /// </summary>
        public Nullable<bool> IsNavigationPaneExpanded
        {
            get;
            set;
        }

        public string NavigationPaneXml;
        public int NavigationPaneWidth;
        #endregion

        #region Reference Manager
        public bool ReferenceCreateFromUrlInClipboard { get; set; }
        public bool ReferenceCreateRememberCreateFromUrlInClipboard { get; set; }
        #endregion

        #region RecentProjectCreate
        public string RecentProjectCreatePath { get; set; }
        /// <summary>
        /// The initializer and InitDefaults both set true, so the value is true whether or not
        /// defaults run.
        /// </summary>
        public bool NewDomainCreateExamples = true;
        #endregion

        public bool ShowRecentlyViewed { get; set; }
        public bool ShowBreadCrumb { get; set; }
        /// <summary>
        /// InitDefaults does not touch these initializer values (toolbars visible, 25 context
        /// articles, auto-linking on), so they take effect for every new instance, including one
        /// being deserialized.
        /// </summary>
        public bool ProjectToolbarVisible = true;
        public bool WikimediaToolbarVisible = true;
        public bool NavigationToolbarVisible = true;
        public int ContextMaxArticles = 25;
        public bool AutoLinkArticles = true;
        public bool AutoLinkUrls = true;

        #region Notifications
        /// <summary>
        /// These notification switches default to true by initializer and are not changed by
        /// InitDefaults.
        /// </summary>
        public bool NotifyOutlineChanged = true;
        public bool NotifyArticleDeleted = true;
        public bool NotifyArticleRenamed = true;
        public bool NotifyArticleContentChanged = true;
        public bool NotifyHomePageChanged = true;      
        public int AlertWindowDuration = 2000;
        public bool NotifyProjectChanged = true;
        #endregion


        #region User Settings
        public string UserName { get; set; }
        public string Initials { get; set; }
        #endregion

        #region ProjectIndexOptions

        /// <summary>
        /// InitDefaults shows the two modify columns, hides the two create columns, turns grouping
        /// off and sets the title column width to 150.
        /// </summary>
        public bool IsIndexModifyUserColumnVisible { get; set; }
        public bool IsIndexModifyDateColumnVisible { get; set; }
        public bool IsIndexCreateDateColumnVisible { get; set; }
        public bool IsIndexCreateUserColumnVisible { get; set; }

        public bool IsIndexGrouped { get; set; }
        public int IndexTitleColumnWidth { get; set; }
        
        #endregion

        #region Document options

        /// <summary>
        /// Each document option below raises PropertyChanged with its own name and only when the
        /// new value differs, so setting the same value twice notifies once.
        /// </summary>
        bool showControlChars;
        public bool ShowControlChars { 
            get
            {
                return showControlChars;
            }
            set 
            {
                if (showControlChars != value)
                {
                    showControlChars = value;
                    NotifyPropertyChanged("ShowControlChars");
                }
            }
        }
        bool showDocumentTargetMarkers;
        public bool ShowDocumentTargetMarkers 
        {
            get
            {
                return showDocumentTargetMarkers;
            }
            set
            {
                if (showDocumentTargetMarkers != value)
                {
                    showDocumentTargetMarkers = value;
                    NotifyPropertyChanged("ShowDocumentTargetMarkers");
                }
            }
        }
        bool showRuler;
        public bool ShowRuler 
        {
            get
            {
                return showRuler;
            }
            set
            {
                if (showRuler != value)
                {
                    showRuler = value;
                    NotifyPropertyChanged("ShowRuler");
                }
            }
        }
        bool showStatusBar;
        public bool ShowStatusBar
        {
            get
            {
                return showStatusBar;
            }
            set
            {
                if (showStatusBar != value)
                {
                    showStatusBar = value;
                    NotifyPropertyChanged("ShowStatusBar");
                }
            }
        }

        bool showStatusBarEditModeOnly;
        public bool ShowStatusBarEditModeOnly
        {
            get
            {
                return showStatusBarEditModeOnly;
            }
            set
            {
                if (showStatusBarEditModeOnly != value)
                {
                    showStatusBarEditModeOnly = value;
                    NotifyPropertyChanged("ShowStatusBarEditModeOnly");
                }
            }
        }
        bool showControlCharsEditModeOnly;
        public bool ShowControlCharsEditModeOnly 
        {
            get
            {
                return showControlCharsEditModeOnly;
            }
            set
            {
                if (showControlCharsEditModeOnly != value)
                {
                    showControlCharsEditModeOnly = value;
                    NotifyPropertyChanged("ShowControlCharsEditModeOnly");
                }
            }
        }
        bool showDocumentTargetMarkersEditModeOnly;
        public bool ShowDocumentTargetMarkersEditModeOnly 
        {
            get
            {
                return showDocumentTargetMarkersEditModeOnly;
            }
            set
            {
                if (showDocumentTargetMarkersEditModeOnly != value)
                {
                    showDocumentTargetMarkersEditModeOnly = value;
                    NotifyPropertyChanged("ShowDocumentTargetMarkersEditModeOnly");
                }
            }
        }
        bool showRulerEditModeOnly;
        public bool ShowRulerEditModeOnly 
        {
            get
            {
                return showRulerEditModeOnly;
            }
            set
            {
                if (showRulerEditModeOnly != value)
                {
                    showRulerEditModeOnly = value;
                    NotifyPropertyChanged("ShowRulerEditModeOnly");
                }
            }
        }

        #endregion
        /// <summary>
        /// An int with no range check; InitDefaults sets 0, and changes notify the same way the
        /// document options do.
        /// </summary>
        int indexViewMode;
        public int IndexViewMode
        {
            get
            {
                return indexViewMode;
            }
            set
            {
                if (indexViewMode != value)
                {
                    indexViewMode = value;
                    NotifyPropertyChanged("IndexViewMode");
                }
            }
        }
        /// <summary> 
        /// We use this object as singleton for all .NET Behaviours 
        /// and to store Application Settings 
        /// </summary>
        public static Settings Default
        {
            // Lazy creation with no lock. Init may replace _singleton with a deserialized
            // instance. In that case the instance constructed here is discarded; if loading fails,
            // it is kept and filled by InitDefaults.
            get
            {
                if (_singleton == null)
                {
                    _singleton = new Settings();
                    _singleton.Init();
                }
                return _singleton;
            }
        }

        /// <summary>
        /// Plain public fields from here on are persisted by XmlSerializer and raise no change
        /// events; on a first run, those InitDefaults does not set keep their type defaults (null,
        /// 0, false).
        /// </summary>
        public string CultureName;
        public string WikipediaCulture;
        public string WikimediaProject;
        public bool WikimediaImportRemoveRelativeLinks;

        public FormWindowState MainWindowState;
        public Point MainWindowLocation;
        public Size MainWindowSize;
        
        public Point ManageReferenceWindowLocation;
        public Size ManageReferenceWindowSize;

        public int SplitterPosition;
        public int AdditionalPanelHeight;
        public bool IsAdditionalPanelExpanded;
        public int FileDetailsContextPanelHeight;
        public int ReferenceDetailsContextPanelHeight;
        public ListSortDirection IndexSortDirection;
        public int IndexGroupColumn;
        public string IndexSortColumn;
        public List<RecentProject> RecentProjects;
        public bool FitImageToPageAfterPaste;
        public int ShowOnStartup;
        //Validation
        public string License;
        public DateTime LastUpdate;
        public int MaxBrowserHistoryEntries;
        public int NavigationSize;
        public int MaxRecentDomainFilesEntries;
        public bool PromptAddAttachment;
        public bool AddAttachmentDefaultCopy;

        #region Wikipedia/Wikimedia settings
        public string WikipediaDomain;
        #endregion

        #region InsertImage settings
        /// <summary>
        /// After InitDefaults the presets are small 240 by 240, medium 640 by 480 and large 1024 by
        /// 768.
        /// </summary>
        public int InsertImageSmallWidth;
        public int InsertImageSmallHeight;
        public int InsertImageMediumWidth;
        public int InsertImageMediumHeight;
        public int InsertImageLargeWidth;
        public int InsertImageLargeHeight;
        public int InsertImageDefaultScale;
        #endregion

        public string TermBrowserSandDockLayout;
        public string CurrentVersion;

        #region ProxySettings
        /// <summary>
        /// Null until InitDefaults creates one with UseDefault set; an instance loaded from a file
        /// without this element keeps it null.
        /// </summary>
        public ProxySettings ProxySettings;
        #endregion

        public bool LookupArticleIndexGroup;
        public int LookupArticleTabIndex;

        public string ControlAttachmentsGridState;

        public bool ShowTableGridLines;

        public int ViewMode;

        public bool DisableSplashScreen = false;
        public bool HideHtmlLoadErrorMessage = false;
        public string DefaultInsertDateTimeFormat;
        public string DefaultInsertDateTimeCulture;
        public string RecentProjectImportPath;

        public string HtmlHelpCompilerExe;
        public string RecentHtmlHelpExportPath;

        public string RecentWordExportPath;
        public string RecentHtmlExportPath;

        #region Server
        public string RecentServerName;
        public int RecentServerPort;
        public ClientCredentialType RecentServerClientCredentialType;
        public string RecentServerUsername;
        public string RecentServerDomain;
        #endregion

        public string DefaultTemplate;

        #region Reference Add/Edit
        public string ReferenceDestinationUrl { get; set; }
        #endregion

        // Singleton
        static Settings _singleton = null;

        /// <summary>
        /// Private, so code outside this class cannot create instances with new; the shown code
        /// creates them in Default and Reset.
        /// </summary>
        private Settings()
        {
        }
        /// <summary>
        /// Replaces the shared instance with a bare one that gets neither Init nor InitDefaults, so
        /// it has only initializer values (zoom 100, toolbars visible) and a null RecentProjects.
        /// The instance Reset is called on is left unchanged, and a caller still holding it no
        /// longer sees what Default returns.
        /// </summary>
        public void Reset()
        {
            _singleton = new Settings();
        }

        /// <summary>
        /// Creates the settings folder on demand so that both Init and Save can open settings.xml
        /// inside it.
        /// </summary>
        string GetSettingsFile()
        {
            string dataPath = SettingsPath;
            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }
            return Path.Combine(dataPath, "settings.xml");
        }

        /// <summary>
        /// Gets the settings files folder path.
        /// </summary>
        /// <value>The settings path.</value>
        public static string SettingsPath
        {
            get
            {
                string lormezoName = String.Format("lormeZo {0}",
                    Assembly.GetExecutingAssembly().GetName().Version.ToString(1));
                string res = Path.Combine(System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.ApplicationData), lormezoName);
                return res;
            }
        }

        /// <summary>
        /// Runs on the instance Default just created. A successful read replaces _singleton instead
        /// of copying into this, and the deserialized instance never gets InitDefaults, so members
        /// absent from the file keep their initializer or type defaults.
        /// </summary>
        void Init()
        {
            string fn = GetSettingsFile();
            if (File.Exists(fn))
            {
                try
                {
                    // Read access with FileShare.Read lets other readers open the file at the same
                    // time.
                    using (Stream stream = File.Open(fn, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(Settings));
                        _singleton = (Settings)ser.Deserialize(stream);
                    }
                }
                catch (Exception)
                {
                    // Any failure to open or parse the file falls back to defaults on this
                    // instance, which then stays the singleton; the unreadable file is replaced
                    // only by the next Save.
                    InitDefaults();
                }
            }
            else
            {
                InitDefaults();
            }
        }

        /// <summary>
        /// Public, so it can also run on an instance already in use. It overwrites the members
        /// listed, gives RecentProjects a new empty list and leaves every other member as it is.
        /// </summary>
        public void InitDefaults()
        {
            MainWindowState = FormWindowState.Normal;
            MainWindowSize = new Size(800, 600);
            IndexSortDirection = ListSortDirection.Ascending; 
            IndexGroupColumn = 1;
            ShowOnStartup = 1;
            ColorScheme = "Office2010Blue";
            ColorTint = Color.Empty;
            MaxBrowserHistoryEntries = 10;
            NavigationSize = 2;
            MaxRecentDomainFilesEntries = 10;
            PromptAddAttachment = true;
            AddAttachmentDefaultCopy = true;

            InsertImageSmallWidth = 240;
            InsertImageSmallHeight = 240;
            InsertImageMediumWidth = 640;
            InsertImageMediumHeight = 480;
            InsertImageLargeWidth = 1024;
            InsertImageLargeHeight = 768;
            InsertImageDefaultScale = 3;
            ManageReferenceWindowSize = new Size(780, 500);
            ManageReferenceWindowLocation = new Point(200, 200);

            NewDomainCreateExamples = true;

            // Reduces the installed UI culture to its neutral language, for example "de-AT" to
            // "de", which becomes the Wikipedia culture name. Where no language is installed
            // (the invariant culture) the name stays empty.
            CultureInfo info = CultureInfo.InstalledUICulture.Equals(CultureInfo.InvariantCulture) ? CultureInfo.InvariantCulture : new CultureInfo(CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);
            WikipediaCulture = info.Name;
            WikimediaProject = "Wikipedia";

            ProxySettings = new ProxySettings();
            ProxySettings.UseDefault = true;

            IsNavigationPaneExpanded = true;
            NavigationPaneWidth = 300;

            LookupArticleIndexGroup = true;
            LookupArticleTabIndex = 0;

            ShowTableGridLines = true;

            AdditionalPanelHeight = 150;
            IsAdditionalPanelExpanded = true;
            FileDetailsContextPanelHeight = 150;
            ReferenceDetailsContextPanelHeight = 150;
            ShowContextParentArticles = true;
            ShowContextChildArticles = true;
            ShowContextReferences = true;
            ShowContextFiles = true;
            ShowContextTags = true;

            ShowRecentlyViewed = false;
            ShowBreadCrumb = true;

            // Initials are derived once from the Windows account name; assigning UserName later
            // does not update them.
            UserName = Environment.UserName;
            Initials = Helper.GetInitialsFromUserName(UserName);

            IsIndexModifyUserColumnVisible = IsIndexModifyDateColumnVisible = true;
            IsIndexCreateDateColumnVisible = IsIndexCreateUserColumnVisible = IsIndexGrouped = false;
            IndexTitleColumnWidth = 150;

            // These setters raise PropertyChanged when the value differs; during the first Init no
            // handler can be attached yet, so nothing is notified.
            ShowRuler = true;
            ShowRulerEditModeOnly = true;
            ShowStatusBar = true;
            ShowStatusBarEditModeOnly = true;

            IndexViewMode = 0;

            ReferenceDestinationUrl = "ecs.amazonaws.de";

            // When settings come from the file this line does not run, and the list is whatever
            // the file held, or null if the file has no such element.
            RecentProjects = new List<RecentProject>();
        }

        /// <summary>
        /// Reads the field twice, for the null check and for the call, so the last handler removed
        /// in between on another thread makes the call fail.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Always serializes the shared _singleton, not this, so calling Save on an instance that
        /// Reset replaced stores the newer one. FileMode.Create truncates any existing file first.
        /// Failures are logged at debug level and not rethrown, so callers cannot tell whether the
        /// write succeeded.
        /// </summary>
        public void Save()
        {
            string fn = GetSettingsFile();
            try
            {
                Stream stream = File.Open(fn, FileMode.Create, FileAccess.Write);
                XmlSerializer ser = new XmlSerializer(typeof(Settings));
                ser.Serialize(stream, _singleton);
                stream.Close();
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
        }

        /// <summary>
        /// Logger named after the declaring type, which is resolved by reflection when the class is
        /// initialised.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger
    (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }

    /// <summary>
    /// One entry of Settings.RecentProjects, written as part of the settings file; PreviewImage is
    /// XmlIgnore, so only PreviewImageBase64 is persisted.
    /// </summary>
    [Serializable]
    public class RecentProject
    {
        public string Title { get; set; }
        public string Filename { get; set; }
        public bool IsPinned { get; set; }
        public bool IsServerProject { get; set; }
        public string PreviewImageBase64 { get; set; }
        public string Description { get; set; }
        public int ArticleCount { get; set; }
        public string Author { get; set; }
        public string Login { get; set; }
        public string ProjectId { get; set; }
        public ServerConnection ServerConnection { get; set; }
        public DateTime LastAccessed { get; set; }
        [XmlIgnore]
        public Bitmap PreviewImage
        {
            // Decodes a new Bitmap on every read, so each call returns a separate object. The
            // MemoryStream is left open because GDI+ needs the source stream for the bitmap's
            // lifetime; invalid Base64 throws FormatException.
            get
            {
                if (PreviewImageBase64 != null)
                {
                    MemoryStream ms = new MemoryStream(Convert.FromBase64String(PreviewImageBase64));
                    Bitmap res = new Bitmap(ms);
                    return res;
                }
                else
                {
                    return null;
                }
            }
            // Re-encodes any image as PNG whatever its original format; if encoding fails, the
            // stored preview is cleared instead of left stale.
            set
            {
                if (value != null)
                {
                    try
                    {
                        MemoryStream ms = new MemoryStream();
                        value.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        PreviewImageBase64 = Convert.ToBase64String(ms.ToArray());
                    }
                    catch (Exception)
                    {
                        PreviewImageBase64 = null;
                    }
                }
                else
                {
                    PreviewImageBase64 = null;

                }
            }
        }
    }
}
