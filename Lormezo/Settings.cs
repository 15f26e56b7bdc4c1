/*
 * Holds the program's per-user settings as typed properties over ApplicationSettingsBase, with one
 * shared instance reached through Default. Each property reads and writes the base indexer under
 * its own name and casts the stored object to its declared type. When nothing has been stored yet,
 * the property's DefaultSettingValue string is converted to that type. Save first writes every
 * property back to itself and then lets the base class persist them, while InitDefaults throws
 * stored values away through Reset. Changes stay in memory until Save is called.
 */
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo
{
    /// <summary>
    /// The user settings of the program, kept in the user's configuration file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, when the class is first touched. Synchronized marks this instance as
        /// synchronized and returns it, so the cast back to Settings holds and access through the
        /// indexer is serialized across threads.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Every caller gets this one instance. A value set through it in one place is seen
        /// everywhere, and a single Save on it writes everything.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Reset asks the settings provider to restore the declared defaults and then reloads.
        /// After this call each property with a DefaultSettingValue reads back that value; for
        /// example, MainWindowSize becomes 1024 by 768.
        /// </summary>
        public void InitDefaults()
        {
            Reset();
        }

        // Every value is set before saving: Mono's settings provider writes a value still at its
        // default as empty, and that would come back as "" on the next start.
        public override void Save()
        {
            // Reading a property yields its stored value or, if there is none, its default.
            // Assigning that same value back marks it as set, so the provider writes it out
            // instead of skipping it.
            foreach (SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }

        /// <summary>
        /// The string key in the getter and setter must match the property name exactly. A mismatch
        /// compiles but throws SettingsPropertyNotFoundException on first access, so renaming a
        /// property means renaming both keys.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CultureName
        {
            get { return (string)this["CultureName"]; }
            set { this["CultureName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string WikipediaCulture
        {
            get { return (string)this["WikipediaCulture"]; }
            set { this["WikipediaCulture"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string WikipediaDomain
        {
            get { return (string)this["WikipediaDomain"]; }
            set { this["WikipediaDomain"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string License
        {
            get { return (string)this["License"]; }
            set { this["License"] = value; }
        }

        /// <summary>
        /// The default string goes through the enum's type converter, so "Normal" becomes
        /// FormWindowState.Normal when nothing has been stored yet.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Normal")]
        public FormWindowState MainWindowState
        {
            get { return (FormWindowState)this["MainWindowState"]; }
            set { this["MainWindowState"] = value; }
        }

        /// <summary>
        /// The default "1024, 768" is parsed by Size's type converter into width 1024 and height
        /// 768. Size is a value type, so the cast unboxes a copy: changing Width on the returned
        /// value leaves the setting as it was until the whole Size is assigned back.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1024, 768")]
        public Size MainWindowSize
        {
            get { return (Size)this["MainWindowSize"]; }
            set { this["MainWindowSize"] = value; }
        }

        /// <summary>
        /// Parsed the same way as the size above, so "50, 50" gives X 50 and Y 50, with the same
        /// copy-on-read behavior for the Point.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("50, 50")]
        public Point MainWindowLocation
        {
            get { return (Point)this["MainWindowLocation"]; }
            set { this["MainWindowLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MainSandBarManagerLayout
        {
            get { return (string)this["MainSandBarManagerLayout"]; }
            set { this["MainSandBarManagerLayout"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("4")]
        public int NavigationBarShowPanes
        {
            get { return (int)this["NavigationBarShowPanes"]; }
            set { this["NavigationBarShowPanes"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int SplitterPosition
        {
            get { return (int)this["SplitterPosition"]; }
            set { this["SplitterPosition"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SelectedPane
        {
            get { return (string)this["SelectedPane"]; }
            set { this["SelectedPane"] = value; }
        }

        /// <summary>
        /// Boolean defaults are written as "True" or "False" and converted to true and false by
        /// bool's type converter; a stored value is cast straight back to bool.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IndexGroup
        {
            get { return (bool)this["IndexGroup"]; }
            set { this["IndexGroup"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string IndexSandGridState
        {
            get { return (string)this["IndexSandGridState"]; }
            set { this["IndexSandGridState"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AttachmentsSandGridState
        {
            get { return (string)this["AttachmentsSandGridState"]; }
            set { this["AttachmentsSandGridState"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ImagesSandGridState
        {
            get { return (string)this["ImagesSandGridState"]; }
            set { this["ImagesSandGridState"] = value; }
        }

        /// <summary>
        /// No DefaultSettingValue is declared, so the getter returns null until something assigns a
        /// list, and readers must create one on first use. The Binary attribute makes the provider
        /// store the ArrayList with binary serialization, so each entry put in it must be
        /// serializable.
        /// </summary>
        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.Binary)]
        public ArrayList RecentDomains
        {
            get { return (ArrayList)this["RecentDomains"]; }
            set { this["RecentDomains"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ShowOnStartup
        {
            get { return (int)this["ShowOnStartup"]; }
            set { this["ShowOnStartup"] = value; }
        }

        /// <summary>
        /// Only a default of 4 is declared. Nothing in this class bounds the value, so zero or a
        /// negative count can be stored and is handed unchanged to whatever reads it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("4")]
        public int MaxRecentDomainFilesEntries
        {
            get { return (int)this["MaxRecentDomainFilesEntries"]; }
            set { this["MaxRecentDomainFilesEntries"] = value; }
        }

        /// <summary>
        /// Same as the recent-file limit: the default is 20 and the setter accepts any int without
        /// checking it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("20")]
        public int MaxBrowserHistoryEntries
        {
            get { return (int)this["MaxBrowserHistoryEntries"]; }
            set { this["MaxBrowserHistoryEntries"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int NavigationSize
        {
            get { return (int)this["NavigationSize"]; }
            set { this["NavigationSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Blue")]
        public string ColorScheme
        {
            get { return (string)this["ColorScheme"]; }
            set { this["ColorScheme"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TermBrowserSandDockManager
        {
            get { return (string)this["TermBrowserSandDockManager"]; }
            set { this["TermBrowserSandDockManager"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseWordSpellChecker
        {
            get { return (bool)this["UseWordSpellChecker"]; }
            set { this["UseWordSpellChecker"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool PromptAddAttachment
        {
            get { return (bool)this["PromptAddAttachment"]; }
            set { this["PromptAddAttachment"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AddAttachmentDefaultCopy
        {
            get { return (bool)this["AddAttachmentDefaultCopy"]; }
            set { this["AddAttachmentDefaultCopy"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int InsertImageDefaultScale
        {
            get { return (int)this["InsertImageDefaultScale"]; }
            set { this["InsertImageDefaultScale"] = value; }
        }

        /// <summary>
        /// The small, medium and large defaults form width and height pairs of 160 by 120, 320 by
        /// 240 and 640 by 480. Each pair is a 4:3 ratio and each is double the one before, so
        /// changing one value here breaks that pattern unless its partner changes with it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("160")]
        public int InsertImageSmallWidth
        {
            get { return (int)this["InsertImageSmallWidth"]; }
            set { this["InsertImageSmallWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("120")]
        public int InsertImageSmallHeight
        {
            get { return (int)this["InsertImageSmallHeight"]; }
            set { this["InsertImageSmallHeight"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("320")]
        public int InsertImageMediumWidth
        {
            get { return (int)this["InsertImageMediumWidth"]; }
            set { this["InsertImageMediumWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("240")]
        public int InsertImageMediumHeight
        {
            get { return (int)this["InsertImageMediumHeight"]; }
            set { this["InsertImageMediumHeight"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("640")]
        public int InsertImageLargeWidth
        {
            get { return (int)this["InsertImageLargeWidth"]; }
            set { this["InsertImageLargeWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("480")]
        public int InsertImageLargeHeight
        {
            get { return (int)this["InsertImageLargeHeight"]; }
            set { this["InsertImageLargeHeight"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseDefaultProxy
        {
            get { return (bool)this["UseDefaultProxy"]; }
            set { this["UseDefaultProxy"] = value; }
        }

        /// <summary>
        /// This flag and UseDefaultProxy are separate settings, and nothing here keeps them from
        /// both being true or both false; any precedence between them is left to the code that
        /// reads them.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseUserDefinedProxy
        {
            get { return (bool)this["UseUserDefinedProxy"]; }
            set { this["UseUserDefinedProxy"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyAddress
        {
            get { return (string)this["ProxyAddress"]; }
            set { this["ProxyAddress"] = value; }
        }

        /// <summary>
        /// Kept as a string rather than an int, so the default "8080" and any text the user enters
        /// reach callers unparsed. Converting it to a port number, and handling text that isn't
        /// one, is up to the reader.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("8080")]
        public string ProxyPort
        {
            get { return (string)this["ProxyPort"]; }
            set { this["ProxyPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ProxyAuthenticationRequired
        {
            get { return (bool)this["ProxyAuthenticationRequired"]; }
            set { this["ProxyAuthenticationRequired"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyLogin
        {
            get { return (string)this["ProxyLogin"]; }
            set { this["ProxyLogin"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyPassword
        {
            get { return (string)this["ProxyPassword"]; }
            set { this["ProxyPassword"] = value; }
        }

        /// <summary>
        /// Parsed like the main window values, giving 640 by 480 for the size and an origin of 100,
        /// 100 for the location below.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("640, 480")]
        public Size ManageReferenceWindowSize
        {
            get { return (Size)this["ManageReferenceWindowSize"]; }
            set { this["ManageReferenceWindowSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("100, 100")]
        public Point ManageReferenceWindowLocation
        {
            get { return (Point)this["ManageReferenceWindowLocation"]; }
            set { this["ManageReferenceWindowLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ManageReferenceSandGridState
        {
            get { return (string)this["ManageReferenceSandGridState"]; }
            set { this["ManageReferenceSandGridState"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ManageReferenceSandGridGroup
        {
            get { return (bool)this["ManageReferenceSandGridGroup"]; }
            set { this["ManageReferenceSandGridGroup"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool NewDomainCreateExamples
        {
            get { return (bool)this["NewDomainCreateExamples"]; }
            set { this["NewDomainCreateExamples"] = value; }
        }
    }
}
