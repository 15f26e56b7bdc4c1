/*
 * Shows an options dialog that loads saved Settings.Default values into its controls when it is
 * built, lets the user edit them, and writes the edited values back and saves them only when OK is
 * clicked. The constructor first fills the Wikipedia language list from an XML file found by
 * GetWikipediaConfigFilePath. It then copies each setting through the public properties or
 * straight into controls, in an order that later steps depend on. The six image size boxes stay
 * ordered small, medium, large through SetImageNumericUpDownBounds, which their change handlers
 * rerun. Proxy fields are enabled by the radio and checkbox handlers, and the reset button saves
 * defaults and restarts the application. Callers can read RestartRequired to learn whether the
 * interface language changed.
 */
using System;
using System.IO;
using System.Data;
using System.Deployment.Application;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Globalization;
using System.Web;
using System.Security.Principal;

using Lormezo.Properties;
using WordController;

namespace Lormezo
{
	/// <summary>
	/// Summary description for Options.
	/// </summary>
	public class Options : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown browserHistoryNumericUpDown;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox navComboBox;
		/// <summary>
		/// Internal, so other classes in the same assembly can reach it. Its item order defines the
		/// indices that ColorScheme maps to names.
		/// </summary>
		internal System.Windows.Forms.ComboBox ColorSchemeComboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.ComboBox wikiLangComboBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage onlineTabPage;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TabPage editTabPage;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.CheckBox wordSpellCheckerCheckBox;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown largeHeightNumericUpDown;
		private System.Windows.Forms.NumericUpDown largeWidthNumericUpDown;
		private System.Windows.Forms.NumericUpDown mediumHeightNumericUpDown;
		private System.Windows.Forms.NumericUpDown mediumWidthNumericUpDown;
		private System.Windows.Forms.NumericUpDown smallHeightNumericUpDown;
		private System.Windows.Forms.NumericUpDown smallWidthNumericUpDown;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox defaultScaleComboBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label promptAttachmentStandardLabel;
		private System.Windows.Forms.RadioButton promptAttachmentLinkRadioButton;
		private System.Windows.Forms.RadioButton promptAttachmentCopyRadioButton;
		private System.Windows.Forms.CheckBox promptAddAttachmentCheckBox;
		private System.Windows.Forms.TabPage connectionTabPage;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.RadioButton defaultProxyRadioButton;
		private System.Windows.Forms.RadioButton noProxyRadioButton;
		private System.Windows.Forms.RadioButton userDefinedProxyRadioButton;
		private System.Windows.Forms.TableLayoutPanel proxySettingsTableLayoutPanel;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox proxyAddressTextBox;
		private System.Windows.Forms.TextBox proxyPortTextBox;
		private System.Windows.Forms.CheckBox proxyAuthCheckBox;
		private System.Windows.Forms.TableLayoutPanel proxyLoginTableLayoutPanel;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox proxyLoginTextBox;
		private System.Windows.Forms.TextBox proxyPasswordTextBox;
		private System.Windows.Forms.Label label14;

		private System.ComponentModel.Container components;
		private FlowLayoutPanel flowLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private ComboBox onStartupComboBox;
		private ComboBox cultureComboBox;
		private Label label10;
		private Label label4;
		private FlowLayoutPanel flowLayoutPanel2;
		private Label label9;
        private System.Windows.Forms.NumericUpDown maxRecentDomainsUpDown;
        private System.Windows.Forms.Label label12;
        private TableLayoutPanel tableLayoutPanel3;
        private Button resetDefaultsButton;
        /// <summary>
        /// Holds the interface culture the dialog opened with: the saved name, or the installed UI
        /// culture lower-cased when none is saved. RestartRequired compares the current selection
        /// against it.
        /// </summary>
        private string orgCulture;

		#region Init and Dispose

		/// <summary>
		/// Nothing is written back to Settings here. Saving happens only in okButton_Click, or in
		/// resetDefaultsButton_Click for defaults.
		/// </summary>
		public Options()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// If the file cannot be found or read, the language list stays empty and the dialog
			// still opens.
			try 
			{

				string domainsFilePath = GetWikipediaConfigFilePath();

				DataSet ds = new DataSet();
				// ReadXml infers the table layout from the file. The first inferred table is read
				// below, and its rows are expected to carry Culture and Domain columns.
				ds.ReadXml(domainsFilePath);
				// Clearing first means the list holds only entries from this file.
				wikiLangComboBox.Items.Clear();

				DataView dv = ds.Tables[0].DefaultView;
				foreach(DataRowView row in dv)
				{
                    // Each row is added on its own, so a row without a usable Culture or Domain is
                    // skipped and the rest of the list still loads.
                    try
                    {
					    // Each item keeps both values, so WikipediaCulture and WikipediaDomain
					    // later read them from whichever entry is selected.
					    wikiLangComboBox.Items.Add(new WikiLanguage(row["Culture"].ToString(), row["Domain"].ToString()));
					}
					catch(Exception) { }
				}

				//Select appropriate wikipedia culture
				CultureInfo currentCulture = new CultureInfo(CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);
				// FindString returns -1 when no entry starts with the installed UI language's
				// display name. That leaves nothing selected.
				wikiLangComboBox.SelectedIndex = wikiLangComboBox.FindString(currentCulture.DisplayName);
			}
			catch(Exception) { }

			//Init the Values from the Settings
			MaxBrowserHistoryEntries = Settings.Default.MaxBrowserHistoryEntries;
			NavigationSize = Settings.Default.NavigationSize;
			MaxRecentDomainFilesEntries = Settings.Default.MaxRecentDomainFilesEntries;
			// The saved int is cast to StartupOption. A value outside the enum falls to the
			// setter's default branch and selects RecentDomain.
			ShowOnStartup = (StartupOption) Settings.Default.ShowOnStartup;
            orgCulture = Settings.Default.CultureName;
            // With no saved culture, the installed UI culture is used, lower-cased to match the
            // form that SelectedCulture returns.
            if (orgCulture == String.Empty)
            {
                orgCulture = CultureInfo.InstalledUICulture.ToString().ToLower();
            }
            // Only de-de, en-us and es-es map to their own entries. Any other culture, for example
            // "fr-fr", selects the first entry.
            SelectedCulture = orgCulture;
            // Must run after the language list is filled. A saved culture that matches an entry
            // replaces the default chosen from the installed UI language.
            WikipediaCulture = Settings.Default.WikipediaCulture;
			// Going through the property also refreshes which copy/link controls are enabled.
			PromptAddAttachment = Settings.Default.PromptAddAttachment;
			AddAttachmentDefaultCopy = Settings.Default.AddAttachmentDefaultCopy;

			// Handlers stay detached while the six saved sizes load. Otherwise each assignment
			// would recompute the bounds from boxes that still hold their designer values, and a
			// later saved value could be clamped.
			UnregisterImageNumericUpDownEvents();
			smallWidthNumericUpDown.Value = Settings.Default.InsertImageSmallWidth;
			smallHeightNumericUpDown.Value = Settings.Default.InsertImageSmallHeight;
			mediumWidthNumericUpDown.Value = Settings.Default.InsertImageMediumWidth;
			mediumHeightNumericUpDown.Value = Settings.Default.InsertImageMediumHeight;
			largeWidthNumericUpDown.Value = Settings.Default.InsertImageLargeWidth;
			largeHeightNumericUpDown.Value = Settings.Default.InsertImageLargeHeight;
			defaultScaleComboBox.SelectedIndex = Settings.Default.InsertImageDefaultScale;
            // The box starts checked only when the saved flag is set and the program's Word check
            // succeeds.
            wordSpellCheckerCheckBox.Checked = Settings.Default.UseWordSpellChecker && TermBrowser.IsWordInstalled;
			// A disabled box keeps whatever Checked state the line above gave it, and
			// okButton_Click saves that state.
			wordSpellCheckerCheckBox.Enabled = WordOpener.IsWordInstalled();
			// Bounds are applied only after all six values are in place. After that, handlers are
			// attached so that every later change re-bounds the others.
			SetImageNumericUpDownBounds();
			// Attaching only now means the value clamps that SetImageNumericUpDownBounds may cause
			// do not re-enter the handler.
			RegisterImageNumericUpDownEvents();

			// These three radio buttons share tableLayoutPanel1, so checking one clears the
			// others. If both saved flags are true, the default-proxy line runs last and wins.
			userDefinedProxyRadioButton.Checked = Settings.Default.UseUserDefinedProxy;
			defaultProxyRadioButton.Checked = Settings.Default.UseDefaultProxy;
			proxyAddressTextBox.Text = Settings.Default.ProxyAddress;
			proxyPortTextBox.Text = Settings.Default.ProxyPort;
			// No proxy is selected when neither the default nor the user-defined flag is saved.
			noProxyRadioButton.Checked = (!Settings.Default.UseDefaultProxy && !Settings.Default.UseUserDefinedProxy);
			// Setting Checked raises proxyAuthCheckBox_CheckedChanged only when the value changes.
			// The enable step at the end sets the panel state either way.
			proxyAuthCheckBox.Checked = Settings.Default.ProxyAuthenticationRequired;
			proxyLoginTextBox.Text = Settings.Default.ProxyLogin;
            // The same key string is used here and in Encrypt on save, so the two must stay
            // identical for a saved password to round-trip.
            proxyPasswordTextBox.Text = Utilities.Crypta.Decrypt(Settings.Default.ProxyPassword,
                                                                 "PROXY_PASSWORD_KEY_PLACEHOLDER");
            // The address and port fields are editable only for a user-defined proxy. The three
            // radio buttons share one handler to keep this in step.
            proxySettingsTableLayoutPanel.Enabled = userDefinedProxyRadioButton.Checked;
			// The login and password fields are editable only while authentication is checked,
			// matching proxyAuthCheckBox_CheckedChanged.
			proxyLoginTableLayoutPanel.Enabled = proxyAuthCheckBox.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// base.Dispose releases the form's child controls. Only the designer container is
			// handled here.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.onStartupComboBox = new System.Windows.Forms.ComboBox();
            this.cultureComboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.maxRecentDomainsUpDown = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.browserHistoryNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.navComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.resetDefaultsButton = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ColorSchemeComboBox = new System.Windows.Forms.ComboBox();
            this.onlineTabPage = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.wikiLangComboBox = new System.Windows.Forms.ComboBox();
            this.editTabPage = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.promptAttachmentStandardLabel = new System.Windows.Forms.Label();
            this.promptAttachmentLinkRadioButton = new System.Windows.Forms.RadioButton();
            this.promptAttachmentCopyRadioButton = new System.Windows.Forms.RadioButton();
            this.promptAddAttachmentCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.wordSpellCheckerCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.largeHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.largeWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mediumHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mediumWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.smallHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.smallWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.defaultScaleComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.connectionTabPage = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.defaultProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.userDefinedProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.noProxyRadioButton = new System.Windows.Forms.RadioButton();
            this.proxySettingsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.proxyAddressTextBox = new System.Windows.Forms.TextBox();
            this.proxyPortTextBox = new System.Windows.Forms.TextBox();
            this.proxyAuthCheckBox = new System.Windows.Forms.CheckBox();
            this.proxyLoginTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.proxyLoginTextBox = new System.Windows.Forms.TextBox();
            this.proxyPasswordTextBox = new System.Windows.Forms.TextBox();
            this.buttonPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxRecentDomainsUpDown)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browserHistoryNumericUpDown)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.onlineTabPage.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.editTabPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.largeHeightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeWidthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediumHeightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediumWidthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallHeightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallWidthNumericUpDown)).BeginInit();
            this.connectionTabPage.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.proxySettingsTableLayoutPanel.SuspendLayout();
            this.proxyLoginTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.onlineTabPage);
            this.tabControl.Controls.Add(this.editTabPage);
            this.tabControl.Controls.Add(this.connectionTabPage);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.onStartupComboBox, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cultureComboBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.label12, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // onStartupComboBox
            // 
            this.onStartupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.onStartupComboBox, "onStartupComboBox");
            this.onStartupComboBox.Items.AddRange(new object[] {
            resources.GetString("onStartupComboBox.Items"),
            resources.GetString("onStartupComboBox.Items1")});
            this.onStartupComboBox.Name = "onStartupComboBox";
            // 
            // cultureComboBox
            // 
            this.cultureComboBox.DisplayMember = "NativeName";
            this.cultureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cultureComboBox, "cultureComboBox");
            this.cultureComboBox.Items.AddRange(new object[] {
            resources.GetString("cultureComboBox.Items"),
            resources.GetString("cultureComboBox.Items1"),
            resources.GetString("cultureComboBox.Items2")});
            this.cultureComboBox.Name = "cultureComboBox";
            this.cultureComboBox.ValueMember = "Name";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.tableLayoutPanel2.SetColumnSpan(this.flowLayoutPanel2, 3);
            this.flowLayoutPanel2.Controls.Add(this.label9);
            this.flowLayoutPanel2.Controls.Add(this.maxRecentDomainsUpDown);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // maxRecentDomainsUpDown
            // 
            resources.ApplyResources(this.maxRecentDomainsUpDown, "maxRecentDomainsUpDown");
            this.maxRecentDomainsUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxRecentDomainsUpDown.Name = "maxRecentDomainsUpDown";
            this.maxRecentDomainsUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.browserHistoryNumericUpDown);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // browserHistoryNumericUpDown
            // 
            resources.ApplyResources(this.browserHistoryNumericUpDown, "browserHistoryNumericUpDown");
            this.browserHistoryNumericUpDown.Name = "browserHistoryNumericUpDown";
            this.browserHistoryNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.resetDefaultsButton, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.groupBox6, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.navComboBox);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // navComboBox
            // 
            this.navComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.navComboBox, "navComboBox");
            this.navComboBox.Items.AddRange(new object[] {
            resources.GetString("navComboBox.Items"),
            resources.GetString("navComboBox.Items1"),
            resources.GetString("navComboBox.Items2"),
            resources.GetString("navComboBox.Items3")});
            this.navComboBox.Name = "navComboBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // resetDefaultsButton
            // 
            resources.ApplyResources(this.resetDefaultsButton, "resetDefaultsButton");
            this.resetDefaultsButton.Name = "resetDefaultsButton";
            this.resetDefaultsButton.UseVisualStyleBackColor = true;
            this.resetDefaultsButton.Click += new System.EventHandler(this.resetDefaultsButton_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.ColorSchemeComboBox);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ColorSchemeComboBox
            // 
            this.ColorSchemeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ColorSchemeComboBox, "ColorSchemeComboBox");
            this.ColorSchemeComboBox.Items.AddRange(new object[] {
            resources.GetString("ColorSchemeComboBox.Items"),
            resources.GetString("ColorSchemeComboBox.Items1"),
            resources.GetString("ColorSchemeComboBox.Items2")});
            this.ColorSchemeComboBox.Name = "ColorSchemeComboBox";
            // 
            // onlineTabPage
            // 
            this.onlineTabPage.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.onlineTabPage, "onlineTabPage");
            this.onlineTabPage.Name = "onlineTabPage";
            this.onlineTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.wikiLangComboBox);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // wikiLangComboBox
            // 
            this.wikiLangComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.wikiLangComboBox, "wikiLangComboBox");
            this.wikiLangComboBox.Name = "wikiLangComboBox";
            // 
            // editTabPage
            // 
            this.editTabPage.Controls.Add(this.groupBox2);
            this.editTabPage.Controls.Add(this.groupBox8);
            this.editTabPage.Controls.Add(this.groupBox7);
            resources.ApplyResources(this.editTabPage, "editTabPage");
            this.editTabPage.Name = "editTabPage";
            this.editTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.promptAttachmentStandardLabel);
            this.groupBox2.Controls.Add(this.promptAttachmentLinkRadioButton);
            this.groupBox2.Controls.Add(this.promptAttachmentCopyRadioButton);
            this.groupBox2.Controls.Add(this.promptAddAttachmentCheckBox);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // promptAttachmentStandardLabel
            // 
            resources.ApplyResources(this.promptAttachmentStandardLabel, "promptAttachmentStandardLabel");
            this.promptAttachmentStandardLabel.Name = "promptAttachmentStandardLabel";
            // 
            // promptAttachmentLinkRadioButton
            // 
            resources.ApplyResources(this.promptAttachmentLinkRadioButton, "promptAttachmentLinkRadioButton");
            this.promptAttachmentLinkRadioButton.Name = "promptAttachmentLinkRadioButton";
            // 
            // promptAttachmentCopyRadioButton
            // 
            resources.ApplyResources(this.promptAttachmentCopyRadioButton, "promptAttachmentCopyRadioButton");
            this.promptAttachmentCopyRadioButton.Name = "promptAttachmentCopyRadioButton";
            // 
            // promptAddAttachmentCheckBox
            // 
            resources.ApplyResources(this.promptAddAttachmentCheckBox, "promptAddAttachmentCheckBox");
            this.promptAddAttachmentCheckBox.Name = "promptAddAttachmentCheckBox";
            this.promptAddAttachmentCheckBox.CheckedChanged += new System.EventHandler(this.promptAddAttachmentCheckBox_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.wordSpellCheckerCheckBox);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // wordSpellCheckerCheckBox
            // 
            resources.ApplyResources(this.wordSpellCheckerCheckBox, "wordSpellCheckerCheckBox");
            this.wordSpellCheckerCheckBox.Name = "wordSpellCheckerCheckBox";
            this.wordSpellCheckerCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label13);
            this.groupBox7.Controls.Add(this.label8);
            this.groupBox7.Controls.Add(this.largeHeightNumericUpDown);
            this.groupBox7.Controls.Add(this.largeWidthNumericUpDown);
            this.groupBox7.Controls.Add(this.mediumHeightNumericUpDown);
            this.groupBox7.Controls.Add(this.mediumWidthNumericUpDown);
            this.groupBox7.Controls.Add(this.smallHeightNumericUpDown);
            this.groupBox7.Controls.Add(this.smallWidthNumericUpDown);
            this.groupBox7.Controls.Add(this.label7);
            this.groupBox7.Controls.Add(this.label6);
            this.groupBox7.Controls.Add(this.defaultScaleComboBox);
            this.groupBox7.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // largeHeightNumericUpDown
            // 
            this.largeHeightNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.largeHeightNumericUpDown, "largeHeightNumericUpDown");
            this.largeHeightNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.largeHeightNumericUpDown.Name = "largeHeightNumericUpDown";
            this.largeHeightNumericUpDown.Leave += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // largeWidthNumericUpDown
            // 
            this.largeWidthNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.largeWidthNumericUpDown, "largeWidthNumericUpDown");
            this.largeWidthNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.largeWidthNumericUpDown.Name = "largeWidthNumericUpDown";
            this.largeWidthNumericUpDown.Leave += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // mediumHeightNumericUpDown
            // 
            this.mediumHeightNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.mediumHeightNumericUpDown, "mediumHeightNumericUpDown");
            this.mediumHeightNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.mediumHeightNumericUpDown.Name = "mediumHeightNumericUpDown";
            this.mediumHeightNumericUpDown.Leave += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // mediumWidthNumericUpDown
            // 
            this.mediumWidthNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.mediumWidthNumericUpDown, "mediumWidthNumericUpDown");
            this.mediumWidthNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.mediumWidthNumericUpDown.Name = "mediumWidthNumericUpDown";
            this.mediumWidthNumericUpDown.Leave += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // smallHeightNumericUpDown
            // 
            this.smallHeightNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.smallHeightNumericUpDown, "smallHeightNumericUpDown");
            this.smallHeightNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.smallHeightNumericUpDown.Name = "smallHeightNumericUpDown";
            this.smallHeightNumericUpDown.Leave += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // smallWidthNumericUpDown
            // 
            this.smallWidthNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.smallWidthNumericUpDown, "smallWidthNumericUpDown");
            this.smallWidthNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.smallWidthNumericUpDown.Name = "smallWidthNumericUpDown";
            this.smallWidthNumericUpDown.Leave += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // defaultScaleComboBox
            // 
            this.defaultScaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.defaultScaleComboBox, "defaultScaleComboBox");
            this.defaultScaleComboBox.Items.AddRange(new object[] {
            resources.GetString("defaultScaleComboBox.Items"),
            resources.GetString("defaultScaleComboBox.Items1"),
            resources.GetString("defaultScaleComboBox.Items2"),
            resources.GetString("defaultScaleComboBox.Items3")});
            this.defaultScaleComboBox.Name = "defaultScaleComboBox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // connectionTabPage
            // 
            this.connectionTabPage.Controls.Add(this.groupBox9);
            resources.ApplyResources(this.connectionTabPage, "connectionTabPage");
            this.connectionTabPage.Name = "connectionTabPage";
            this.connectionTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label14);
            this.groupBox9.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.defaultProxyRadioButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.userDefinedProxyRadioButton, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.noProxyRadioButton, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.proxySettingsTableLayoutPanel, 1, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // defaultProxyRadioButton
            // 
            resources.ApplyResources(this.defaultProxyRadioButton, "defaultProxyRadioButton");
            this.tableLayoutPanel1.SetColumnSpan(this.defaultProxyRadioButton, 2);
            this.defaultProxyRadioButton.Name = "defaultProxyRadioButton";
            this.defaultProxyRadioButton.TabStop = true;
            this.defaultProxyRadioButton.UseVisualStyleBackColor = true;
            this.defaultProxyRadioButton.CheckedChanged += new System.EventHandler(this.defaultProxyRadioButton_CheckedChanged);
            // 
            // userDefinedProxyRadioButton
            // 
            resources.ApplyResources(this.userDefinedProxyRadioButton, "userDefinedProxyRadioButton");
            this.tableLayoutPanel1.SetColumnSpan(this.userDefinedProxyRadioButton, 2);
            this.userDefinedProxyRadioButton.Name = "userDefinedProxyRadioButton";
            this.userDefinedProxyRadioButton.TabStop = true;
            this.userDefinedProxyRadioButton.UseVisualStyleBackColor = true;
            this.userDefinedProxyRadioButton.CheckedChanged += new System.EventHandler(this.defaultProxyRadioButton_CheckedChanged);
            // 
            // noProxyRadioButton
            // 
            resources.ApplyResources(this.noProxyRadioButton, "noProxyRadioButton");
            this.tableLayoutPanel1.SetColumnSpan(this.noProxyRadioButton, 2);
            this.noProxyRadioButton.Name = "noProxyRadioButton";
            this.noProxyRadioButton.TabStop = true;
            this.noProxyRadioButton.UseVisualStyleBackColor = true;
            this.noProxyRadioButton.CheckedChanged += new System.EventHandler(this.defaultProxyRadioButton_CheckedChanged);
            // 
            // proxySettingsTableLayoutPanel
            // 
            resources.ApplyResources(this.proxySettingsTableLayoutPanel, "proxySettingsTableLayoutPanel");
            this.proxySettingsTableLayoutPanel.Controls.Add(this.label16, 0, 0);
            this.proxySettingsTableLayoutPanel.Controls.Add(this.label17, 0, 1);
            this.proxySettingsTableLayoutPanel.Controls.Add(this.proxyAddressTextBox, 1, 0);
            this.proxySettingsTableLayoutPanel.Controls.Add(this.proxyPortTextBox, 1, 1);
            this.proxySettingsTableLayoutPanel.Controls.Add(this.proxyAuthCheckBox, 0, 2);
            this.proxySettingsTableLayoutPanel.Controls.Add(this.proxyLoginTableLayoutPanel, 1, 3);
            this.proxySettingsTableLayoutPanel.Name = "proxySettingsTableLayoutPanel";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // proxyAddressTextBox
            // 
            resources.ApplyResources(this.proxyAddressTextBox, "proxyAddressTextBox");
            this.proxyAddressTextBox.Name = "proxyAddressTextBox";
            // 
            // proxyPortTextBox
            // 
            resources.ApplyResources(this.proxyPortTextBox, "proxyPortTextBox");
            this.proxyPortTextBox.Name = "proxyPortTextBox";
            // 
            // proxyAuthCheckBox
            // 
            resources.ApplyResources(this.proxyAuthCheckBox, "proxyAuthCheckBox");
            this.proxySettingsTableLayoutPanel.SetColumnSpan(this.proxyAuthCheckBox, 2);
            this.proxyAuthCheckBox.Name = "proxyAuthCheckBox";
            this.proxyAuthCheckBox.UseVisualStyleBackColor = true;
            this.proxyAuthCheckBox.CheckedChanged += new System.EventHandler(this.proxyAuthCheckBox_CheckedChanged);
            // 
            // proxyLoginTableLayoutPanel
            // 
            resources.ApplyResources(this.proxyLoginTableLayoutPanel, "proxyLoginTableLayoutPanel");
            this.proxyLoginTableLayoutPanel.Controls.Add(this.label18, 0, 0);
            this.proxyLoginTableLayoutPanel.Controls.Add(this.label19, 0, 1);
            this.proxyLoginTableLayoutPanel.Controls.Add(this.proxyLoginTextBox, 1, 0);
            this.proxyLoginTableLayoutPanel.Controls.Add(this.proxyPasswordTextBox, 1, 1);
            this.proxyLoginTableLayoutPanel.Name = "proxyLoginTableLayoutPanel";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // proxyLoginTextBox
            // 
            resources.ApplyResources(this.proxyLoginTextBox, "proxyLoginTextBox");
            this.proxyLoginTextBox.Name = "proxyLoginTextBox";
            // 
            // proxyPasswordTextBox
            // 
            resources.ApplyResources(this.proxyPasswordTextBox, "proxyPasswordTextBox");
            this.proxyPasswordTextBox.Name = "proxyPasswordTextBox";
            this.proxyPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // Options
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cancelButton;
            this.ControlBox = false;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.Name = "Options";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Options_Load);
            this.buttonPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxRecentDomainsUpDown)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browserHistoryNumericUpDown)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.onlineTabPage.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.editTabPage.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.largeHeightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.largeWidthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediumHeightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediumWidthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallHeightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smallWidthNumericUpDown)).EndInit();
            this.connectionTabPage.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.proxySettingsTableLayoutPanel.ResumeLayout(false);
            this.proxySettingsTableLayoutPanel.PerformLayout();
            this.proxyLoginTableLayoutPanel.ResumeLayout(false);
            this.proxyLoginTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private void Options_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Static so callers can find the file without creating the dialog. The relative name is
        /// kept only when neither ClickOnce nor U3 applies. For example, with U3_APP_DATA_PATH set,
        /// that folder's wikipedia.xml replaces any ClickOnce path, and only if it is missing is
        /// the assembly folder tried.
        /// </summary>
        public static string GetWikipediaConfigFilePath()
        {
            // A relative path here resolves against the current working directory.
            string domainsFilePath = "wikipedia.xml";     

            // The U3 data path, when set and non-empty, takes precedence over the ClickOnce data
            // directory. Any failure while checking either one is ignored and the fallback below
            // is used.
            try
            {
                // CurrentDeployment is read only when IsNetworkDeployed is true, since it is not
                // available outside a ClickOnce deployment.
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    // The ClickOnce candidate sits in a data subfolder, while the U3 candidate
                    // below sits directly in the variable's folder.
                    domainsFilePath =
                        Path.Combine(ApplicationDeployment.CurrentDeployment.DataDirectory,
                                     "data\\wikipedia.xml");
                }

                //check for a U3 environment
                if ((Environment.GetEnvironmentVariable("U3_APP_DATA_PATH") != null) &&
                    (Environment.GetEnvironmentVariable("U3_APP_DATA_PATH") != string.Empty))
                {
                    domainsFilePath = Path.Combine(
                        Environment.GetEnvironmentVariable("U3_APP_DATA_PATH"), "wikipedia.xml");
                }
            }
            catch (Exception)
            {
            }

            //if still not found use local path
            if (!File.Exists(domainsFilePath))
            {
                // The last resort is data\wikipedia.xml next to the executing assembly.
                string dir = Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().Location);
                // Reached only when the candidate chosen above does not exist. An existing
                // relative, ClickOnce or U3 file is returned as is.
                domainsFilePath = Path.Combine(dir, Path.Combine("data", "wikipedia.xml"));
            }


            // Callers get FileNotFoundException when no candidate exists. The constructor swallows
            // it.
            if (!File.Exists(domainsFilePath))
            {
                throw new FileNotFoundException();
            }
            return domainsFilePath;
        }
 
		#region Properties
		public int MaxBrowserHistoryEntries 
		{
			get { return (int) this.browserHistoryNumericUpDown.Value; }
			// NumericUpDown throws ArgumentOutOfRangeException when the value lies outside the
			// control's Minimum..Maximum.
			set { this.browserHistoryNumericUpDown.Value = value; }
		}

		public int NavigationSize 
		{
			get { return this.navComboBox.SelectedIndex;}
			// ComboBox throws ArgumentOutOfRangeException for a stored index below -1 or past the
			// last navigation item. The image scale index loaded in the constructor behaves the
			// same way.
			set { this.navComboBox.SelectedIndex = value; }
		}

		/// <summary>
		/// okButton_Click saves the name this returns, not the combo index.
		/// </summary>
		public string ColorScheme
		{
			get
			{
				// Indices follow the order of the colour combo's resource items. An unknown index
				// or name falls back to Blue.
				switch(this.ColorSchemeComboBox.SelectedIndex)
				{
					case 0:
						return "Blue";
					case 1:
						return "Black";
					case 2:
						return "Silver";
					default:
						return "Blue";
				}
			}
			set
			{
				// Matching is case-sensitive, so "blue" takes the default branch and selects index
				// 0 just like an unknown name.
				switch(value)
				{
					case "Blue":
						this.ColorSchemeComboBox.SelectedIndex = 0;
						break;
					case "Black":
						this.ColorSchemeComboBox.SelectedIndex = 1;
						break;
					case "Silver":
						this.ColorSchemeComboBox.SelectedIndex = 2;
						break;
					default:
						this.ColorSchemeComboBox.SelectedIndex = 0;
						break;
				}

			}
		}

		/// <summary>
		/// The designer sets this box's Maximum to 10, so assigning a larger value throws
		/// ArgumentOutOfRangeException, and the constructor does not catch it.
		/// </summary>
		public int MaxRecentDomainFilesEntries
		{
			get{ return (int) this.maxRecentDomainsUpDown.Value;}
			set{ this.maxRecentDomainsUpDown.Value = value;}
		}

		public string SelectedCulture
		{
			get
			{
				// The indices must follow the order of the culture combo's resource items. The
				// default branch is reached only when nothing is selected.
				switch(this.cultureComboBox.SelectedIndex)
				{
					case 1:
						return "de-de";
					case 0:
						return "en-us";
					case 2:
						return "es-es";
					default:
						return CultureInfo.InstalledUICulture.ToString();
				}
			}
			// Input is lower-cased before comparing, so "DE-DE" selects German. An unknown culture
			// such as "fr-fr" selects index 0, which the getter then reports as "en-us", and that
			// is what okButton_Click saves.
			set
			{
				string culture = value;
                if (culture == String.Empty || culture == null)
                {
                    culture = CultureInfo.InstalledUICulture.ToString();
                }
                if (culture.ToLower() == "de-de")
				{
					this.cultureComboBox.SelectedIndex = 1;
				}
				else if (culture.ToLower() == "en-us")
				{
					this.cultureComboBox.SelectedIndex = 0;
				}
				else if (culture.ToLower() == "es-es")
				{
					this.cultureComboBox.SelectedIndex = 2;
				}
				else
				{
					this.cultureComboBox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Has no setter. The domain always comes from the selected language entry, so choosing a
		/// culture also chooses its domain.
		/// </summary>
		public string WikipediaDomain
		{
			get
			{
				if (wikiLangComboBox.SelectedItem == null)
				{
					return null;
				}
				return ((WikiLanguage) this.wikiLangComboBox.SelectedItem).Domain;
			}
		}

        public string WikipediaCulture
        {
            get
            {
                if (wikiLangComboBox.SelectedItem != null)
                {
                    return ((WikiLanguage)this.wikiLangComboBox.SelectedItem).Culture;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // An empty string or a culture not in the list leaves the current selection
                // unchanged.
                if (value != String.Empty)
                {
                    foreach (WikiLanguage language in this.wikiLangComboBox.Items)
                    {
                        // The comparison is exact and case-sensitive.
                        if (language.Culture == value)
                        {
                            wikiLangComboBox.SelectedIndex = wikiLangComboBox.Items.IndexOf(language);
                            break;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// okButton_Click stores the enum as an int, and the constructor casts it back.
		/// </summary>
		public StartupOption ShowOnStartup
		{
			get
			{
				// Any index other than 0, including -1 for no selection, maps to Blank.
				if(this.onStartupComboBox.SelectedIndex == 0)
				{
					return StartupOption.RecentDomain;
				}
				else
				{
					return StartupOption.Blank;
				}
			}
			set
			{
				switch(value)
				{
					case StartupOption.RecentDomain:
						this.onStartupComboBox.SelectedIndex = 0;
						break;
					case StartupOption.Blank:
						this.onStartupComboBox.SelectedIndex = 1;
						break;
					default:
						this.onStartupComboBox.SelectedIndex = 0;
						break;
				}
			}
		}

        /// <summary>
        /// Called both from the checkbox handler and from the PromptAddAttachment setter, because
        /// setting Checked to its current value raises no CheckedChanged and the handler would not
        /// run.
        /// </summary>
        protected void UpdatePromptAddAttachmentControls()
        {
			// The copy/link default applies only without a prompt, so these controls are disabled
			// while prompting is checked.
			promptAttachmentCopyRadioButton.Enabled =
				promptAttachmentLinkRadioButton.Enabled =
				promptAttachmentStandardLabel.Enabled = !promptAddAttachmentCheckBox.Checked;
        }

		private void promptAddAttachmentCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePromptAddAttachmentControls();
		}

		/// <summary>
		/// Called from both ValueChanged and Leave on all six size boxes. The bounds are recomputed
		/// whichever way a value changes.
		/// </summary>
		private void numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
            SetImageNumericUpDownBounds();
		}

        /// <summary>
        /// Keeps small &lt;= medium &lt;= large for width and for height. Each medium box is
        /// bounded by its neighbours' current values, and each neighbour is bounded by the medium
        /// value. With small 100, medium 200 and large 400, medium may range over 100..400, small
        /// may go up to 200 and large may go down to 200.
        /// </summary>
        protected void SetImageNumericUpDownBounds()
        {
		    // Medium's bounds are set before its neighbours are bounded by it. Raising a Minimum
		    // above the current value lifts the value to it: with small 300 and medium 200, medium
		    // becomes 300 here, and small's Maximum then becomes 300.
		    mediumWidthNumericUpDown.Maximum = largeWidthNumericUpDown.Value;
			mediumWidthNumericUpDown.Minimum = smallWidthNumericUpDown.Value;
			smallWidthNumericUpDown.Maximum = mediumWidthNumericUpDown.Value;
			largeWidthNumericUpDown.Minimum = mediumWidthNumericUpDown.Value;

			mediumHeightNumericUpDown.Maximum = largeHeightNumericUpDown.Value;
			mediumHeightNumericUpDown.Minimum = smallHeightNumericUpDown.Value;
			smallHeightNumericUpDown.Maximum = mediumHeightNumericUpDown.Value;
			largeHeightNumericUpDown.Minimum = mediumHeightNumericUpDown.Value;
        }

        /// <summary>
        /// Only ValueChanged is added here. The Leave wiring comes from InitializeComponent and
        /// stays attached throughout.
        /// </summary>
        protected void RegisterImageNumericUpDownEvents()
        {
			this.largeHeightNumericUpDown.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.largeWidthNumericUpDown.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.mediumHeightNumericUpDown.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.mediumWidthNumericUpDown.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.smallHeightNumericUpDown.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
			this.smallWidthNumericUpDown.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);	    
        }

        protected void UnregisterImageNumericUpDownEvents()
        {
			// Removing a handler that is not attached does nothing, so this can run before any
			// Register call, as it does in the constructor.
			this.largeHeightNumericUpDown.ValueChanged -= new EventHandler(this.numericUpDown_ValueChanged);
			this.largeWidthNumericUpDown.ValueChanged -= new EventHandler(this.numericUpDown_ValueChanged);
			this.mediumHeightNumericUpDown.ValueChanged -= new EventHandler(this.numericUpDown_ValueChanged);
			this.mediumWidthNumericUpDown.ValueChanged -= new EventHandler(this.numericUpDown_ValueChanged);
			this.smallHeightNumericUpDown.ValueChanged -= new EventHandler(this.numericUpDown_ValueChanged);
			this.smallWidthNumericUpDown.ValueChanged -= new EventHandler(this.numericUpDown_ValueChanged);
        }

		/// <summary>
		/// Runs before the dialog closes with OK. Cancel writes nothing. WikipediaCulture and
		/// WikipediaDomain are null when no language is selected.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Each cast from decimal to int drops any fractional part.
			Settings.Default.InsertImageSmallWidth = (int)smallWidthNumericUpDown.Value;
			Settings.Default.InsertImageSmallHeight = (int)smallHeightNumericUpDown.Value;
			Settings.Default.InsertImageMediumWidth = (int)mediumWidthNumericUpDown.Value;
			Settings.Default.InsertImageMediumHeight = (int)mediumHeightNumericUpDown.Value;
			Settings.Default.InsertImageLargeWidth = (int)largeWidthNumericUpDown.Value;
			Settings.Default.InsertImageLargeHeight = (int)largeHeightNumericUpDown.Value;
			Settings.Default.InsertImageDefaultScale = defaultScaleComboBox.SelectedIndex;
			Settings.Default.UseWordSpellChecker = wordSpellCheckerCheckBox.Checked;
		
			Settings.Default.UseUserDefinedProxy = userDefinedProxyRadioButton.Checked;
			Settings.Default.UseDefaultProxy = defaultProxyRadioButton.Checked;
			Settings.Default.ProxyAddress = proxyAddressTextBox.Text;
			Settings.Default.ProxyPort = proxyPortTextBox.Text;
			Settings.Default.ProxyAuthenticationRequired = proxyAuthCheckBox.Checked;
			Settings.Default.ProxyLogin = proxyLoginTextBox.Text;
            Settings.Default.ProxyPassword = Utilities.Crypta.Encrypt(proxyPasswordTextBox.Text, "PROXY_PASSWORD_KEY_PLACEHOLDER");

            Settings.Default.MaxBrowserHistoryEntries = MaxBrowserHistoryEntries;
			Settings.Default.NavigationSize = NavigationSize;
			Settings.Default.ColorScheme = ColorScheme;
			Settings.Default.MaxRecentDomainFilesEntries = MaxRecentDomainFilesEntries;
			Settings.Default.ShowOnStartup = (int)ShowOnStartup;
			Settings.Default.CultureName = SelectedCulture;
			Settings.Default.WikipediaCulture = WikipediaCulture;
			Settings.Default.WikipediaDomain = WikipediaDomain;
			Settings.Default.PromptAddAttachment = PromptAddAttachment;
			Settings.Default.AddAttachmentDefaultCopy = AddAttachmentDefaultCopy;

			// Persists every value assigned above in one write.
			Settings.Default.Save();
		}

        /// <summary>
        /// Example: opened with "de-de" and closed with Spanish selected, this compares "es-es"
        /// with "de-de" and returns true. It reads the culture combo, so check it after ShowDialog
        /// returns but before the form is disposed.
        /// </summary>
        public bool RestartRequired
        {
            get { 
                // True only when the chosen interface language differs from the one the dialog
                // opened with.
                return orgCulture != null && orgCulture != this.SelectedCulture;
            }
        }

		public bool PromptAddAttachment
		{
			get { return promptAddAttachmentCheckBox.Checked; }
			set
			{
				promptAddAttachmentCheckBox.Checked = value;
				UpdatePromptAddAttachmentControls();
			}
		}

		public bool AddAttachmentDefaultCopy
		{
			get
			{
				// Reports false whenever prompting is on. The radio choice counts only when no
				// prompt is shown.
				return !promptAddAttachmentCheckBox.Checked && promptAttachmentCopyRadioButton.Checked;
			}
			set
			{
				// Exactly one of the two radio buttons ends up checked.
				promptAttachmentCopyRadioButton.Checked = value;
				promptAttachmentLinkRadioButton.Checked = !value;
			}
		}
		#endregion
		/// <summary>
		/// Wired to all three proxy radio buttons. It fires for the button being unchecked as well
		/// as the one being checked, and reads userDefinedProxyRadioButton each time, so the panel
		/// ends in the right state after either call.
		/// </summary>
		private void defaultProxyRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			this.proxySettingsTableLayoutPanel.Enabled = userDefinedProxyRadioButton.Checked;
		}

		private void proxyAuthCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.proxyLoginTableLayoutPanel.Enabled = proxyAuthCheckBox.Checked;
		}

        private void resetDefaultsButton_Click(object sender, EventArgs e)
        {
            // Defaults are saved before restarting, so the new instance starts with them. Edits
            // made in this dialog are discarded.
            Settings.Default.InitDefaults();
            Settings.Default.Save();   //Save Defaults

            // Application.Restart shuts this instance down and starts a new one.
            Application.Restart();  //Restart Application
        }
    }
}
