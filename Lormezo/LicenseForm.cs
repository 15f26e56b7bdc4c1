/*
 * Runs a three-page wizard that checks license files against a public key file and reports each
 * result on a wizard page. On load it selects the introduction page and checks the license at the
 * installed path. On the middle page the user types or picks a path. Each time the finish page is
 * about to show, the path in the text box is checked and the result is shown there. Both checks
 * build a License from a path and the key file and sort it into OK, Error or Warning. Callers read
 * the chosen path through LicenseFilename.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Divelements.WizardFramework;
using Lormezo.resources;
using Lormezo.Core;
using License = Lormezo.Core.License;
		
using Lormezo.Properties;
	
namespace Lormezo
{
	public class LicenseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Path that checkInstalledLicense reads; set by the constructor and by the LicenseFilename
		/// setter.
		/// </summary>
		string _installedLicenseFile;
		/// <summary>
		/// Public key file passed, with every license path, to the License constructor in both
		/// checks.
		/// </summary>
		string _publicKeyFilename;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private Divelements.WizardFramework.Wizard licenseWizard;
		private Divelements.WizardFramework.IntroductionPage introductionPage1;
		private Divelements.WizardFramework.FinishPage finishPage1;
		private Divelements.WizardFramework.WizardPage wizardPage1;
		private Divelements.WizardFramework.InformationBox currentInformationBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox licenseFileTextBox;
		private System.Windows.Forms.Button chooseButton;
		private Divelements.WizardFramework.InformationBox installInformationBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		
		/// <summary>
		/// InitializeComponent must run first, because the text box it creates is assigned below.
		/// </summary>
		public LicenseForm(string publicKeyFile, string installedLicenseFile)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// set the license file handling attributes
			_publicKeyFilename = publicKeyFile;
			_installedLicenseFile = installedLicenseFile;
			// Because the box is pre-filled, finishing without picking a file checks the installed
			// license again.
			licenseFileTextBox.Text = installedLicenseFile;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true, meaning Dispose() was
			// called rather than a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseForm));
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.licenseWizard = new Divelements.WizardFramework.Wizard();
			this.introductionPage1 = new Divelements.WizardFramework.IntroductionPage();
			this.currentInformationBox = new Divelements.WizardFramework.InformationBox();
			this.wizardPage1 = new Divelements.WizardFramework.WizardPage();
			this.chooseButton = new System.Windows.Forms.Button();
			this.licenseFileTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.finishPage1 = new Divelements.WizardFramework.FinishPage();
			this.installInformationBox = new Divelements.WizardFramework.InformationBox();
			this.licenseWizard.SuspendLayout();
			this.introductionPage1.SuspendLayout();
			this.wizardPage1.SuspendLayout();
			this.finishPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog
			// 
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			// 
			// licenseWizard
			// 
			this.licenseWizard.AccessibleDescription = null;
			this.licenseWizard.AccessibleName = null;
			resources.ApplyResources(this.licenseWizard, "licenseWizard");
			this.licenseWizard.BackgroundImage = null;
			this.licenseWizard.BannerImage = ((System.Drawing.Image)(resources.GetObject("licenseWizard.BannerImage")));
			this.licenseWizard.Controls.Add(this.introductionPage1);
			this.licenseWizard.Controls.Add(this.wizardPage1);
			this.licenseWizard.Controls.Add(this.finishPage1);
			this.licenseWizard.Font = null;
			this.licenseWizard.MarginImage = Resources.lormezo2_wizard;
			this.licenseWizard.Name = "licenseWizard";
			this.licenseWizard.OwnerForm = this;
			// 
			// introductionPage1
			// 
			this.introductionPage1.AccessibleDescription = null;
			this.introductionPage1.AccessibleName = null;
			resources.ApplyResources(this.introductionPage1, "introductionPage1");
			this.introductionPage1.BackColor = System.Drawing.SystemColors.Window;
			this.introductionPage1.BackgroundImage = null;
			this.introductionPage1.Controls.Add(this.currentInformationBox);
			this.introductionPage1.Font = null;
			this.introductionPage1.Name = "introductionPage1";
			this.introductionPage1.NextPage = this.wizardPage1;
			// 
			// currentInformationBox
			// 
			this.currentInformationBox.AccessibleDescription = null;
			this.currentInformationBox.AccessibleName = null;
			resources.ApplyResources(this.currentInformationBox, "currentInformationBox");
			this.currentInformationBox.BackgroundImage = null;
			this.currentInformationBox.Font = null;
			this.currentInformationBox.Name = "currentInformationBox";
			// 
			// wizardPage1
			// 
			this.wizardPage1.AccessibleDescription = null;
			this.wizardPage1.AccessibleName = null;
			resources.ApplyResources(this.wizardPage1, "wizardPage1");
			this.wizardPage1.BackgroundImage = null;
			this.wizardPage1.Controls.Add(this.chooseButton);
			this.wizardPage1.Controls.Add(this.licenseFileTextBox);
			this.wizardPage1.Controls.Add(this.label1);
			this.wizardPage1.Font = null;
			this.wizardPage1.Name = "wizardPage1";
			this.wizardPage1.NextPage = this.finishPage1;
			this.wizardPage1.PreviousPage = this.introductionPage1;
			this.wizardPage1.BeforeDisplay += new System.EventHandler(this.wizardPage1_BeforeDisplay);
			// 
			// chooseButton
			// 
			this.chooseButton.AccessibleDescription = null;
			this.chooseButton.AccessibleName = null;
			resources.ApplyResources(this.chooseButton, "chooseButton");
			this.chooseButton.BackgroundImage = null;
			this.chooseButton.Font = null;
			this.chooseButton.Name = "chooseButton";
			this.chooseButton.Click += new System.EventHandler(this.licenseFileButton_Click);
			// 
			// licenseFileTextBox
			// 
			this.licenseFileTextBox.AccessibleDescription = null;
			this.licenseFileTextBox.AccessibleName = null;
			resources.ApplyResources(this.licenseFileTextBox, "licenseFileTextBox");
			this.licenseFileTextBox.BackgroundImage = null;
			this.licenseFileTextBox.Font = null;
			this.licenseFileTextBox.Name = "licenseFileTextBox";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// finishPage1
			// 
			this.finishPage1.AccessibleDescription = null;
			this.finishPage1.AccessibleName = null;
			resources.ApplyResources(this.finishPage1, "finishPage1");
			this.finishPage1.BackColor = System.Drawing.SystemColors.Window;
			this.finishPage1.BackgroundImage = null;
			this.finishPage1.Controls.Add(this.installInformationBox);
			this.finishPage1.Font = null;
			this.finishPage1.Name = "finishPage1";
			this.finishPage1.PreviousPage = this.wizardPage1;
			this.finishPage1.SettingsHeader = "";
			this.finishPage1.BeforeDisplay += new System.EventHandler(this.finishPage1_BeforeDisplay);
			// 
			// installInformationBox
			// 
			this.installInformationBox.AccessibleDescription = null;
			this.installInformationBox.AccessibleName = null;
			resources.ApplyResources(this.installInformationBox, "installInformationBox");
			this.installInformationBox.BackgroundImage = null;
			this.installInformationBox.Font = null;
			this.installInformationBox.Name = "installInformationBox";
			// 
			// LicenseForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.ControlBox = false;
			this.Controls.Add(this.licenseWizard);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.LicenseForm_Load);
			this.licenseWizard.ResumeLayout(false);
			this.introductionPage1.ResumeLayout(false);
			this.wizardPage1.ResumeLayout(false);
			this.wizardPage1.PerformLayout();
			this.finishPage1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// The setter changes only _installedLicenseFile, which the load-time check reads. It
		/// leaves the text box alone, so the getter keeps returning whatever the box holds.
		/// </summary>
		public string LicenseFilename
		{
			// Returns the text box contents: the picked file, or the installed path if none was
			// picked.
			get { return licenseFileTextBox.Text; }
			set { _installedLicenseFile = value; }
		}

		/// <summary>
		/// Opens the file dialog for chooseButton and copies the chosen path into the text box,
		/// where checkNewLicense reads it.
		/// </summary>
		private void licenseFileButton_Click(object sender, System.EventArgs e)
		{
			DialogResult result = openFileDialog.ShowDialog();
			// On cancel the text box keeps its previous path.
			if (result == DialogResult.OK)
			{
				licenseFileTextBox.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Fills the introduction page's information box from the license at _installedLicenseFile.
		/// </summary>
		private void checkInstalledLicense()
		{
			License lic = new License(_installedLicenseFile, _publicKeyFilename);
			// Read once and used by both the OK branch and the expired branch.
			String u3 = System.Environment.GetEnvironmentVariable("U3_ENV_VERSION");
			
			// Three outcomes: valid and unexpired shows OK, a missing file or invalid license
			// shows Error, and only a valid but expired license reaches the Warning branch.
			if (lic != null && lic.IsValid && !lic.HasExpired)
			{
				// if it's valid and not expired, print message
				currentInformationBox.Icon = SystemIconType.OK;
				// When U3_ENV_VERSION is set and non-empty, a location message without the file
				// path is shown instead.
				if (u3 != null && u3 != String.Empty)
				{
					currentInformationBox.Text = LicenseFormStrings.LicenseFileLocationU3;
				}
				else
				{
					currentInformationBox.Text = String.Format(LicenseFormStrings.LicenseFileLocation,  lic.Filename);
				}
				// The registration line follows a blank line and appears in both the OK and the
				// expired case.
				currentInformationBox.Text += "\r\n\r\n" + 
					String.Format(LicenseFormStrings.LicensedRegisteredTo, lic.RealName, lic.AuxInfo);
				
			}
			else if (lic == null || lic.Filename == null || !lic.IsValid)
			{
				// A failed check replaces the box text entirely, so no registration line is shown.
				currentInformationBox.Icon = SystemIconType.Error;
				currentInformationBox.Text = LicenseFormStrings.NoValidLicense;
			}
			else
			{
				currentInformationBox.Icon = SystemIconType.Warning;
				if (u3 != null && u3 != String.Empty)
				{
					currentInformationBox.Text = LicenseFormStrings.LicenseExpiredLocationU3;
				}
				else
				{
					currentInformationBox.Text = String.Format(LicenseFormStrings.LicenseExpiredLocation, lic.Filename);
				}
				currentInformationBox.Text += "\r\n\r\n" + 
					String.Format(LicenseFormStrings.LicensedRegisteredTo, lic.RealName, lic.AuxInfo);
			}
		}
		
		private void checkNewLicense()
		{
			// Uses the text box contents, so a hand-typed path is checked the same way as a picked
			// one.
			License lic = new License(licenseFileTextBox.Text, _publicKeyFilename);
			
			// Same three-way split as checkInstalledLicense, applied to the path currently in the
			// text box.
			if (lic != null && lic.IsValid && !lic.HasExpired)
			{
				installInformationBox.Icon = SystemIconType.OK;
				// LicensedRegisteredTo receives RealName as argument 0 and AuxInfo as argument 1,
				// as in every other branch.
				installInformationBox.Text = LicenseFormStrings.ProLicenseInstalled + 
					"\r\n\r\n" +
					String.Format(LicenseFormStrings.LicensedRegisteredTo, lic.RealName, lic.AuxInfo);
			}
			else if (lic == null || lic.Filename == null || !lic.IsValid)
			{
				installInformationBox.Icon = SystemIconType.Error;
				installInformationBox.Text = LicenseFormStrings.NoLicenseFileFound;
			}
			else
			{
				installInformationBox.Icon = SystemIconType.Warning;
				// Here the variable is read only in the expired branch. IsNullOrEmpty makes the
				// same test as the null-or-empty check in checkInstalledLicense.
				if (!String.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("U3_ENV_VERSION")))
				{
					installInformationBox.Text = LicenseFormStrings.LicenseExpiredLocationU3;
				}
				else
				{
					installInformationBox.Text = String.Format(LicenseFormStrings.LicenseExpiredLocation, lic.Filename);
				}
				installInformationBox.Text += "\r\n\r\n" + 
					String.Format(LicenseFormStrings.LicensedRegisteredTo, lic.RealName, lic.AuxInfo);
			}
		}

		private void LicenseForm_Load(object sender, System.EventArgs e)
		{
			// The wizard always opens on the introduction page, whose box checkInstalledLicense
			// then fills.
			licenseWizard.SelectedPage = introductionPage1;
			// Load runs before the form is first shown, so the introduction box already holds the
			// result when the user sees it.
			checkInstalledLicense();
		}

		/// <summary>
		/// Runs every time the finish page is about to show, so going back and choosing another
		/// file checks that file again.
		/// </summary>
		private void finishPage1_BeforeDisplay(object sender, System.EventArgs e)
		{
			checkNewLicense();
		}

		/// <summary>
		/// Wired to the file page's BeforeDisplay event but has an empty body, so nothing changes
		/// when that page shows.
		/// </summary>
		private void wizardPage1_BeforeDisplay(object sender, System.EventArgs e)
		{

		}
	}
}
