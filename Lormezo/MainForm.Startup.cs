/*
 * Builds and wires the main window at startup and handles domain-level menu commands. The
 * constructor applies the saved culture before the designer components are created. The Load
 * handler then shows a splash screen and fills in help, menus, plugins, fonts and the license
 * status, restores the saved window and grid layout, and finally opens an initial domain chosen
 * from the command line or the startup option. The license comes from the installed license file,
 * or failing that from a demo file next to the executable, checked against a public key file
 * beside it. Lock files named "~name.lock" beside a domain file record which user and machine have
 * it open.
 */
#region Using directives

using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Reflection;
using TD.SandBar;
using System.Globalization;
using TD.Eyefinder;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using Divelements.SandGrid;
using Lormezo.PluginInterfaces;
using Lormezo.Core;
using Lormezo.resources;
using Lormezo.Utilities;
using ToolBar = TD.SandBar.ToolBar;

#endregion

namespace Lormezo
{
public partial class MainForm : Form, IPluginHost
{
    #region Fields

    /// <summary>
    /// Read by getProductString; when true, " Beta" is appended to the product string shown in the
    /// title bar.
    /// </summary>
    public static bool BETAVERSION = false;
    /// <summary>
    /// Remembers the AutoEditMode choice from the last AddTerm dialog closed with OK, so the next
    /// dialog opens with it; starts as true.
    /// </summary>
    private bool addTermAutoEditMode = true;
    private ArrayList expanded = new ArrayList();

    #endregion Fields

    #region Constructors (1)

    /// <summary>
    /// The culture is set before InitializeComponent, so resources loaded while the designer
    /// components are built already use the saved UI culture.
    /// </summary>
    public MainForm()
    {
        if (Settings.Default.CultureName != null)
        {
            // CurrentUICulture selects localized resources and CurrentCulture selects number and
            // date formatting, so both are set from the same saved name.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.CultureName);
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(Settings.Default.CultureName);
        }

        InitializeComponent();
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Rebuilds the Wikipedia language drop-down from the XML config file, which is read into a
    /// DataSet whose first table needs Culture and Domain columns. The row whose culture equals the
    /// saved or derived culture is checked, made bold, and becomes the drop-down's Text and Tag. If
    /// no row matches, the drop-down keeps its earlier Text and Tag.
    /// </summary>
    protected void RefreshWikipediaLanguages()
    {
        string culture = Settings.Default.WikipediaCulture;

        // first time started, this Setting is empty, than we set it to the default language of the os
        if (culture == String.Empty || culture == null)
        {
            // A neutral culture is built from the two-letter code, so an installed UI culture of
            // "de-DE" gives the name "de", which is then compared with each row's Culture value.
            CultureInfo ci = new CultureInfo(CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);
            culture = ci.Name;
        }

        try
        {
            string configFilename = Options.GetWikipediaConfigFilePath();
            DataSet ds = new DataSet();
            ds.ReadXml(configFilename);

            // Items are cleared only after ReadXml has succeeded, so a missing config file leaves
            // the existing menu items in place.
            wikiLangDropDownMenuItem.Items.Clear();
            DataView dw = ds.Tables[0].DefaultView;

            foreach (DataRowView r in dw)
            {
                // Each row has its own try block, so a bad row is written to the console and
                // skipped while the other rows still load.
                try
                {
                    WikiLanguage wikiLang = new WikiLanguage(r["Culture"].ToString(), r["Domain"].ToString());

                    MenuButtonItem menuItem = new MenuButtonItem();
                    menuItem.Text = wikiLang.ToString();
                    menuItem.Tag = wikiLang;
                    menuItem.Activate += new EventHandler(wikiLangeComboBoxItem_Activate);

                    // This is an exact, case-sensitive string comparison, so "de" does not match a
                    // row whose culture is "de-DE".
                    if (wikiLang.Culture == culture)
                    {
                        wikiLangDropDownMenuItem.Text = String.Format("Wikipedia ({0:})", wikiLang.ToString());
                        wikiLangDropDownMenuItem.Tag = wikiLang;
                        menuItem.Checked = true;
                        menuItem.Font = new Font(wikiLangDropDownMenuItem.Font, FontStyle.Bold);
                    }

                    wikiLangDropDownMenuItem.Items.Add(menuItem);
                }
                catch (Exception exp)
                {
                    Console.WriteLine(exp);
                }
            }
        }
        catch (FileNotFoundException) { }
    }

    /// <summary>
    /// Unchecks every language item and then checks the one clicked. The chosen WikiLanguage is
    /// stored in the drop-down's Tag, which is where the current language is held after startup.
    /// </summary>
    private void wikiLangeComboBoxItem_Activate(object sender, EventArgs e)
    {
        foreach (MenuButtonItem item in wikiLangDropDownMenuItem.Items)
        {
            item.Checked = false;
        }

        ((MenuButtonItem)sender).Checked = true;
        WikiLanguage wikiLang = (WikiLanguage)((MenuButtonItem)sender).Tag;
        wikiLangDropDownMenuItem.Text = String.Format("Wikipedia ({0:})", wikiLang.ToString());
        wikiLangDropDownMenuItem.Tag = wikiLang;
    }

    /// <summary>
    /// Hides the form while the splash screen runs through the startup steps, updating its label
    /// before each step. It closes the splash after the saved layout is restored, then shows the
    /// form and picks a domain to open.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
        this.Visible = false;
        SplashScreen s = new SplashScreen();
        s.Show();

        // Pumps window messages until the splash reports Finished, so its own events can run
        // before the startup work begins.
        while (!s.Finished)
        {
            System.Windows.Forms.Application.DoEvents();
        }

        s.UpdateInitLabel(MainFormStrings.loadConfig);

        String helpFile = Path.Combine(Application.StartupPath, Lormezo.resources.MainFormStrings.HelpFileName);
        // When the help file is missing, the three help menu items are hidden instead of pointing
        // at no help file.
        if (File.Exists(helpFile))
        {
            helpProvider.HelpNamespace = helpFile;
        }
        else
        {
            helpProvider.HelpNamespace = null;
            helpIndexMenuButtonItem.Visible =
            helpContentsMenuButtonItem.Visible =
            helpSearchMenuButtonItem.Visible = false;
        }

        // No domain is open yet, so close and save-as start disabled.
        closeMenuItem1.Enabled =
            saveDomainAsMenuButtonItem.Enabled = false;

        // The update item is only shown for ClickOnce network-deployed installs.
        updateMenuItem.Visible = System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed;

        RefreshWikipediaLanguages();

        SandBarLanguage.AddRemoveButtonsText = MainFormStrings.AddRemoveButtonsText;
        SandGridLanguage.FriendlyDates = new string[] { 
            MainFormStrings.Future,
            MainFormStrings.Today,
            MainFormStrings.Yesterday,
            MainFormStrings.LastWeek,
            MainFormStrings.TwoWeeksAgo,
            MainFormStrings.Previous,
            MainFormStrings.Tomorrow};

        navigationBar.Cursor = Cursors.Default;

        toolbarItems = new List<ToolBar>();
        editToolbarItems = new List<ToolBar>();

        // Sorts the top-docked toolbars into two lists, leaving out the menu bar. Untagged
        // toolbars go into toolbarItems, and any toolbar with a Tag goes into editToolbarItems.
        foreach (Control control in topSandBarDock.Controls)
        {
            if (control is ToolBar && !(control is MenuBar))
            {
                if (control.Tag == null)
                    toolbarItems.Add(control as ToolBar);
                else
                    editToolbarItems.Add(control as ToolBar);
            }
        }

        // Set before CheckLicense runs; CheckLicense calls updateTitleBar again once the license
        // has been loaded.
        this.Text = getProductString();
        s.UpdateInitLabel(MainFormStrings.LoadPlugins);
        // A fresh list is needed because GetPlugins adds to Plugins without creating it.
        Plugins = new List<Plugin>();
        GetPlugins(Application.StartupPath);

        // Sorts ascending by Index, so a plugin with Index 1 is listed before one with Index 3.
        // List.Sort is not stable, so plugins with equal Index values may not keep their discovery
        // order.
        Plugins.Sort(delegate(Plugin x, Plugin y) {
            return x.Index.CompareTo(y.Index);
        });

        // Only Export plugins get menu items here. Each item's Tag holds its Plugin for
        // exportPlugin_Activate. Enabled and Visible are read once at startup.
        exportMenuButtonItem.Items.Clear();
        foreach (Plugin p in Plugins)
        {
            if (p.Type == PluginType.Export)
            {
                MenuButtonItem item = new MenuButtonItem(p.MenuTitle);
                item.Tag = p;
                item.Enabled = (p.PluginInterface as IExportPlugin).Enabled;
                item.Visible = (p.PluginInterface as IExportPlugin).Visible;
                item.Activate += new EventHandler(exportPlugin_Activate);
                exportMenuButtonItem.Items.Add(item);
            }
        }

        s.UpdateInitLabel(MainFormStrings.loadFonts);
        // Init must run before Fonts is read below.
        FontList.GetInstance().Init();

        ArrayList list = FontList.GetInstance().Fonts;
        // Each font name goes into both the font menu and the toolbar combo box, and no Activate
        // handler is attached to the menu items here.
        foreach (string font in list)
        {
            MenuButtonItem item = new MenuButtonItem(font);
            fontMenuButtonItem.Items.Add(item);
            fontNamesComboBoxItem.ComboBox.Items.Add(font);
        }

        s.UpdateInitLabel(MainFormStrings.checkLicense);
        CheckLicense();

        // For a valid, unexpired license, the splash shows the licensee's name and extra info on
        // separate lines under the licensed-to text.
        if (_license != null && _license.IsValid && !_license.HasExpired)
        {
            String info = null;
            info = String.Format(MainFormStrings.licensedTo + "\n{0}\n{1}", _license.RealName, _license.AuxInfo);
            s.UpdateInitLabel(info);
        }
        else
        {
            string info = "";
            // The checks run in this order, so a license that is both invalid and expired is
            // reported as invalid.
            if (_license == null || _license.Filename == null)
            {
                info = MainFormStrings.licFileNotFound;
            }
            else if (!_license.IsValid)
            {
                info = MainFormStrings.licInvalid;
            }
            else if (_license.HasExpired)
            {
                info = MainFormStrings.licExpired;
            }
            else
            {
                info = MainFormStrings.licInvalid;
            }
            s.UpdateInitLabel(info);
        }

        System.Threading.Thread.Sleep(100);

        // Size and location are applied only in the Normal state. Any exception while reading them
        // is ignored, and the designer size and position then remain.
        this.WindowState = Settings.Default.MainWindowState;
        try
        {
            if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                this.Size = Settings.Default.MainWindowSize;
                this.Location = Settings.Default.MainWindowLocation;
            }
        }
        catch (Exception) { }

        // The saved SandBar layout is applied only when it is non-empty, so the first run keeps
        // the designer layout.
        string layout = Settings.Default.MainSandBarManagerLayout;
        if (layout != null && layout != String.Empty)
            this.sandBarManager.SetLayout(layout);

        navigationBar.ShowPanes = Settings.Default.NavigationBarShowPanes;

        // A saved position of zero or less keeps the designer width.
        if (Settings.Default.SplitterPosition > 0)
            navigationBar.Width = Settings.Default.SplitterPosition;


        // Each saved pane name maps to one pane field, and an unknown name leaves the current pane
        // selected.
        if (Settings.Default.SelectedPane != String.Empty)
        {
            switch (Settings.Default.SelectedPane)
            {
                case "indexNavigationPane":
                    navigationBar.SelectedPane = indexNavigationPane;
                    break;
                case "outlineNavigationPane":
                    navigationBar.SelectedPane = outlineNavigationPane;
                    break;
                case "historyNavigationPane":
                    navigationBar.SelectedPane = historyNavigationPane;
                    break;
                case "imagesNavigationPane":
                    navigationBar.SelectedPane = imagesNavigationPane;
                    break;
                case "attachmentsNavigationPane":
                    navigationBar.SelectedPane = attachmentsNavigationPane;
                    break;
            }
        }

        indexSandGrid.Group = Settings.Default.IndexGroup;

        // All three restores share one try block, so if the index grid state throws, the
        // attachments and images states are not restored either.
        try
        {
            if (Settings.Default.IndexSandGridState != null && Settings.Default.IndexSandGridState != String.Empty)
                indexSandGrid.DeserializeState(Settings.Default.IndexSandGridState);

            if (Settings.Default.AttachmentsSandGridState != null && Settings.Default.AttachmentsSandGridState != String.Empty)
                attachmentsSandGrid.DeserializeState(Settings.Default.AttachmentsSandGridState);

            if (Settings.Default.ImagesSandGridState != null && Settings.Default.ImagesSandGridState != String.Empty)
                imagesSandGrid.DeserializeState(Settings.Default.ImagesSandGridState);
        }
        catch (Exception)
        {
        }

        UpdateColorScheme();
        UpdateToolbarSize();

        // After Close, the loop waits again for Finished before the main form is made visible.
        s.Close();

        while (!s.Finished)
        {
            System.Windows.Forms.Application.DoEvents();
        }

        this.Visible = true;

        // A command-line filename takes priority, and if that file does not exist no other domain
        // is tried. Without one, and unless OpenBlank is set, Welcome opens the bundled
        // handbuch\index.lex and RecentDomain opens the first entry of the recent list.
        bool filenameFound = false;
        StartupOption startupOption = StartupOption.Welcome;
        ArrayList recentDomainList = Settings.Default.RecentDomains;
        // The stored setting replaces the Welcome default set above.
        startupOption = (StartupOption)Settings.Default.ShowOnStartup;

        RecentDomain rd = null;

        // The first entry in the recent list is the one reopened.
        if (recentDomainList != null && recentDomainList.Count > 0)
            rd = (RecentDomain)recentDomainList[0];

        if (Program.OpenFilename != null)
        {
            if (File.Exists(Program.OpenFilename))
            {
                this.InitDomain(Program.OpenFilename);
                filenameFound = true;
                System.Threading.Thread.Sleep(50);
            }
        }
        else if (Program.OpenBlank == false && startupOption == StartupOption.Welcome)
        {
            string handbuch = Path.Combine(Application.StartupPath, "handbuch\\index.lex");

            if (File.Exists(handbuch))
            {
                this.InitDomain(handbuch);
                filenameFound = true;
                System.Threading.Thread.Sleep(50);
            }
        }
        else if (Program.OpenBlank == false && startupOption == StartupOption.RecentDomain && rd != null)
        {
            string recentDomain = rd.Filename;
            if (File.Exists(recentDomain))
            {
                this.InitDomain(recentDomain);
                filenameFound = true;
                System.Threading.Thread.Sleep(50);
            }
            else
            {
                // A missing recent file is reported, then removed from the saved list and from the
                // recent menu, so later starts do not try it again.
                MessageBox.Show(this, String.Format(MainFormStrings.recentNotFound, recentDomain), "lormeZo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                recentDomainList.Remove(rd);
                Settings.Default.RecentDomains = recentDomainList;
                Settings.Default.Save();
                RefreshRecentDomainFiles(false);
            }
        }

        // When nothing was opened, the domain toolbars, panels and menus are hidden.
        if (!filenameFound)
            HideDomainPanels();

    }

    /// <summary>
    /// Saves the outline and the domain first, so the export plugin works on the current state. The
    /// plugin gets this form as its host.
    /// </summary>
    private void exportPlugin_Activate(object sender, EventArgs e)
    {
        SaveOutline();
        SaveDomain();

        Plugin p = (sender as MenuButtonItem).Tag as Plugin;
        (p.PluginInterface as IExportPlugin).DoExport(this);
    }

    private void GetPlugins(string path)
    {
        // If the folder does not exist, no plugins are loaded and Plugins stays empty.
        if (!Directory.Exists(path)) return;
        // Plugin DLLs must follow the "Lormezo.Plugins.*.dll" naming. The extension is checked
        // again because the search pattern can also match longer extensions. Only Export and Tool
        // types are kept, and each is given this form as host.
        foreach (String file in Directory.GetFiles(path, "Lormezo.Plugins.*.dll"))
        {
            FileInfo fi = new FileInfo(file);
            if (fi.Extension.Equals(".dll"))
            {
                Plugin plugin = new Plugin(file);
                if (plugin.Type == PluginType.Export || plugin.Type == PluginType.Tool)
                {
                    plugin.Host = this;
                    Plugins.Add(plugin);
                }
            }
        }
    }

    /// <summary>
    /// Hides every domain-related toolbar, panel and menu; startup calls it when no domain was
    /// opened.
    /// </summary>
    private void HideDomainPanels()
    {
        HideEditTools();

        navigationToolBar.Visible = false;
        searchToolBar.Visible = false;

        navigationBar.Visible = false;
        headerControl.Visible = false;
        wikiToolBar.Visible = false;
        HideDomainMenus();
    }

    public static String GetAssemblyVersion()
    {
        System.Version version = null;

        if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
        {
            version = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion;
        }
        else
        {
            version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }

        return String.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
    }

    /// <summary>
    /// Builds the demo license path from the executable's folder and name, so "C:\App\Lormezo.exe"
    /// gives "c:\app\lormezo.demo.xml", with the whole path lowercased. If an exception occurs, the
    /// relative fallback name is resolved against the current directory.
    /// </summary>
    private string getDemoLicenseFilename()
    {
        try
        {
            string tempfilename = Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            tempfilename = Path.Combine(tempfilename,
                Path.GetFileNameWithoutExtension(
                Assembly.GetExecutingAssembly().Location));

            tempfilename += ".demo.xml";
            return tempfilename.ToLower();
        }
        catch (Exception) { }
        return "lormezo.prodemo.xml";
    }

    /// <summary>
    /// Uses the same naming as the demo file but with ".public.xml", so "C:\App\Lormezo.exe" gives
    /// "c:\app\lormezo.public.xml".
    /// </summary>
    private string getPublicKeyFileLocation()
    {
        try
        {
            string tempfilename = Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location);
            tempfilename = Path.Combine(tempfilename,
                Path.GetFileNameWithoutExtension(
                Assembly.GetExecutingAssembly().Location));

            tempfilename += ".public.xml";
            return tempfilename.ToLower();
        }
        catch (Exception) { }
        return "lormezo.public.xml";
    }

    /// <summary>
    /// Returns the License setting as a path. When U3_ENV_VERSION is set and the setting is
    /// non-empty, a relative name such as "lic.xml" is combined with U3_APP_DATA_PATH; an already
    /// rooted name is returned unchanged by Path.Combine.
    /// </summary>
    protected String GetInstalledLicenseFile()
    {
        string filename = Settings.Default.License;

        string app_version = Environment.GetEnvironmentVariable("U3_ENV_VERSION");
        if (app_version != null && app_version != String.Empty && filename != null && filename != String.Empty)
        {
            string app_data_path = Environment.GetEnvironmentVariable("U3_APP_DATA_PATH");
            filename = Path.Combine(app_data_path, filename);
        }

        return filename;
    }

    /// <summary>
    /// Tries the installed license first and the demo file second, checking both against the same
    /// public key file. A null license setting passes the empty-string check but fails File.Exists,
    /// so the demo file is tried. If neither file exists, _license is not assigned here.
    /// </summary>
    protected void CheckLicense()
    {
        string public_key_file = getPublicKeyFileLocation();
        string licfile = GetInstalledLicenseFile();

        if (licfile != String.Empty && File.Exists(licfile))
        {
            _license = new License(licfile, public_key_file);
        }
        else
        {
            string demo_license_file = getDemoLicenseFilename();
            if (File.Exists(demo_license_file))
            {
                _license = new License(demo_license_file, public_key_file);
            }
        }
        updateTitleBar();
    }

    private void exitMenuItem_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// The current domain must close first, and if CloseDomain returns false nothing else happens.
    /// On OK, the new domain is opened, its CSS is copied, the browser navigates to it, and edit
    /// mode is turned off.
    /// </summary>
    private void newDomainMenuItem_Click(object sender, EventArgs e)
    {
        bool b = CloseDomain();
        if (!b) return;

        using (NewDomainWizard wizard = new NewDomainWizard())
        {
            DialogResult result = wizard.ShowDialog();

            if (result == DialogResult.OK)
            {
                this.InitDomain(wizard.Filename);
                this.CopyCSSFile(false);
                this.GetCurrentBrowser().NavigateDomain(false);
                this.SetEditMode(false);
            }
        }
    }

    private void newTermMenuItem_Click(object sender, EventArgs e)
    {
        AddTerm();
    }

    /// <summary>
    /// Does nothing without an open domain. The dialog is told whether the license is valid and
    /// unexpired, and it opens with the last saved AutoEditMode choice.
    /// </summary>
    private void AddTerm()
    {
        if (domainController != null)
        {
            bool validLic = (_license != null && _license.IsValid && !_license.HasExpired);
            AddTerm at = new AddTerm(domainController, validLic);
            at.AutoEditMode = addTermAutoEditMode;
            DialogResult result = at.ShowDialog();

            if (result == DialogResult.OK)
                addTermAutoEditMode = at.AutoEditMode;
        }
    }

    /// <summary>
    /// The open domain is closed only after a file has been chosen, so cancelling the dialog keeps
    /// the current domain open.
    /// </summary>
    private void openDomainMenuItem_Click(object sender, EventArgs e)
    {
        openFileDialog.Filter = Lormezo.resources.MainFormStrings.openDomainFilter;
        openFileDialog.Title = Lormezo.resources.MainFormStrings.openDomainTitle;
        DialogResult result = openFileDialog.ShowDialog();

        if (result == DialogResult.OK)
        {
            if (domainController != null)
            {
                bool b = this.CloseDomain();
                if (!b) return;
            }

            this.InitDomain(openFileDialog.FileName);
        }
    }

    /// <summary>
    /// The CSS file is copied again only when the dialog closes with OK and the theme was changed.
    /// </summary>
    private void editDomainMenuItem_Click(object sender, EventArgs e)
    {
        EditDomain ed = new EditDomain(domainController);
        DialogResult result = ed.ShowDialog();

        if (result == DialogResult.OK && ed.ThemeChanged)
        {
            CopyCSSFile(true);
        }
    }

    /// <summary>
    /// With a domain open, the title becomes "&lt;domain title&gt; - &lt;product string&gt;", and
    /// otherwise it is just the product string.
    /// </summary>
    private void updateTitleBar()
    {
        if (domainController != null)
        {
            this.Text = String.Format("{0} - {1}", domainController.Domain.Title, getProductString());
        }
        else
        {
            this.Text = getProductString();
        }

    }

    /// <summary>
    /// Returns Pro only for a valid, unexpired license, so a valid but expired license gives
    /// "lormeZo 2 Standard". BETAVERSION appends " Beta".
    /// </summary>
    protected string getProductString()
    {
        String title = "lormeZo 2";
        if (_license == null || !_license.IsValid || _license.HasExpired)
        {
            title = "lormeZo 2 Standard";
        }

        else
        {
            title = "lormeZo 2 Pro";
        }

        if (MainForm.BETAVERSION)
            title += " Beta";

        return title;
    }

    private void openTermMenuItem_Click(object sender, EventArgs e)
    {
        openFileDialog.Filter = Lormezo.resources.MainFormStrings.openTermFilter;
        openFileDialog.Title = Lormezo.resources.MainFormStrings.openTermTitle;
        DialogResult result = openFileDialog.ShowDialog();
    }

    private void closeMenuItem1_Click(object sender, EventArgs e)
    {
        bool b = CloseDomain();
        if (!b)
        {
        }
    }

    /// <summary>
    /// Returns true whenever the lock file exists, even if it is empty. The out values come from
    /// the file's ';'-separated fields, so "user1;HOST1;Glossary" gives user1, HOST1 and Glossary,
    /// and any missing field stays empty.
    /// </summary>
    private bool CheckForDomainLock(string filename, out string userName, out string machineName, out string title)
    {
        userName = String.Empty;
        machineName = String.Empty;
        title = String.Empty;

        string lockFilename = this.GetLockFilename(filename);

        if (File.Exists(lockFilename))
        {
            string userInfo = File.ReadAllText(lockFilename);
            if (userInfo != null && userInfo != String.Empty)
            {
                string[] tempStr = userInfo.Split(';');
                if (tempStr.Length > 0)
                    userName = tempStr[0];
                if (tempStr.Length > 1)
                    machineName = tempStr[1];
                if (tempStr.Length > 2)
                    title = tempStr[2];
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Writes "user;machine;title" to the lock file. Any write failure is ignored, so the domain
    /// stays usable without a lock.
    /// </summary>
    private void SetDomainLock(string filename, string title)
    {
        try
        {
            string lockFilename = this.GetLockFilename(filename);
            File.WriteAllText(lockFilename, Environment.UserName + ";" + Environment.MachineName + ";" + title);
        }
        catch (Exception) { }
    }

    /// <summary>
    /// The delete runs only if the lock file exists, and exceptions from File.Delete are passed on
    /// to the caller.
    /// </summary>
    private void RemoveDomainLock(string filename)
    {
        string lockFilename = this.GetLockFilename(filename);

        if (File.Exists(lockFilename))
        {
            File.Delete(lockFilename);
        }
    }

    /// <summary>
    /// The lock file sits next to the domain file with a "~" prefix and ".lock" extension, so
    /// "C:\Docs\glossary.lex" gives "C:\Docs\~glossary.lock".
    /// </summary>
    private string GetLockFilename(string domainFilename)
    {
        string filenameWithoutExt = Path.GetFileNameWithoutExtension(domainFilename);
        string directory = Path.GetDirectoryName(domainFilename);

        string lockFilename = String.Format("~{0}.lock", filenameWithoutExt);
        string lockPath = Path.Combine(directory, lockFilename);
        return lockPath;
    }

    #endregion Methods
}
}
