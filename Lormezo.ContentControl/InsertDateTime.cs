/*
 * Shows a dialog where the user picks a culture and one of a fixed set of standard date/time
 * format specifiers. Each specifier is shown as a radio-style button whose caption is the current
 * time rendered in that format and culture. The constructor fills the culture list before building
 * the buttons, because each button reads the selected culture. It then restores a saved culture
 * and format from settings. Changing the culture rebuilds the buttons and re-checks the previous
 * specifier, and the standard button saves the current pair as the default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Lormezo.ContentControl.resources;

namespace Lormezo.ContentControl
{
	public class InsertDateTime : Office2007Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private LabelX label1;
		private LabelX label2;
		private ComboBoxEx languageComboBox;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private ButtonX standardButton;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private ButtonX cancelButton;
		private ButtonX okButton;
		private ItemPanel formatItemPanel;
		private ButtonItem buttonItem1;
		private ButtonItem buttonItem2;

		/// <summary>
		/// Standard .NET DateTime format specifiers; each becomes one button, in this order.
		/// </summary>
		private readonly string[] formats = new string[]
			{
				"d",
				"D",
				"m",
				"y",
				"f",
				"F",
				"g",
				"G",
				"U",
				"t",
				"T"
			};

		public InsertDateTime()
		{
			InitializeComponent();
			RefreshLanguages();
			RefreshFormats();
			// Setting SelectedCulture can raise SelectedIndexChanged and rebuild the buttons, so
			// the saved format is applied only after the culture is set.
			if (Core.Settings.Default.DefaultInsertDateTimeCulture != null)
			{
				this.SelectedCulture = new CultureInfo(Core.Settings.Default.DefaultInsertDateTimeCulture);
			}
			if (Core.Settings.Default.DefaultInsertDateTimeFormat != null)
			{
				this.SelectedFormat = Core.Settings.Default.DefaultInsertDateTimeFormat;
			}
		}

		private void RefreshLanguages()
		{
			languageComboBox.Items.Clear();
			languageComboBox.Items.Add(new CultureInfo("de-de"));
			languageComboBox.Items.Add(new CultureInfo("en-us"));
			languageComboBox.Items.Add(new CultureInfo("en-gb"));
			// Selecting index 0 raises SelectedIndexChanged, so the buttons are first built for
			// "de-de" here, before RefreshFormats runs again in the constructor.
			languageComboBox.SelectedIndex = 0;
		}

		private void RefreshFormats()
		{
			formatItemPanel.SuspendLayout();
			formatItemPanel.Items.Clear();
			foreach (string format in formats)
			{
				AddFormatButtonItem(format);
			}
			formatItemPanel.ResumeLayout();
			formatItemPanel.Refresh();
		}

		private void AddFormatButtonItem(string formatString)
		{
			// If no culture is selected, this is null, and DateTime.ToString then formats with the
			// current culture.
			CultureInfo culture = languageComboBox.SelectedItem as CultureInfo;
			var dateFormatter = new DateFormatter(formatString, culture);

			var buttonItem = new ButtonItem();
			buttonItem.Text = dateFormatter.ToString();
			buttonItem.Tag = dateFormatter;
			// AutoCheckOnClick together with the shared OptionGroup makes the buttons behave as
			// one choice group.
			buttonItem.AutoCheckOnClick = true;
			buttonItem.CheckedChanged += (s, e) => UpdateButtons();
			buttonItem.OptionGroup = "Format";
			this.formatItemPanel.Items.Add(buttonItem);
		}

		private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// RefreshFormats discards the checked button, so the specifier is kept and re-checked
			// afterwards; a null value matches no button.
			string saveFormat = SelectedFormat;
			RefreshFormats();
			SelectedFormat = saveFormat;
		}

		/// <summary>
		/// Returns the formatter of the first checked button, or null when none is checked.
		/// </summary>
		private DateFormatter SelectedDateFormatter
		{
			get
			{
				foreach (ButtonItem item in this.formatItemPanel.Items)
				{
					if (item.Checked)
					{
						return item.Tag as DateFormatter;
					}
				}
				return null;
			}
		}

		public string SelectedFormat
		{
			get
			{
				DateFormatter selectedItem = SelectedDateFormatter;
				if (selectedItem != null)
				{
					return selectedItem.Format;
				}
				return null;
			}
			// Checks the first button whose specifier equals value; a value that matches nothing
			// leaves the checks as they were.
			set
			{
				foreach (ButtonItem item in this.formatItemPanel.Items)
				{
					DateFormatter format = item.Tag as DateFormatter;
					if(format.Format == value)
					{
						item.Checked = true;
						break;
					}
				}
			}
		}

		public CultureInfo SelectedCulture
		{
			get
			{
				return languageComboBox.SelectedItem as CultureInfo;
			}
			set
			{
				languageComboBox.SelectedItem = value;
			}
		}

		/// <summary>
		/// Stores the culture by Name, which the constructor later passes back into new
		/// CultureInfo; the message shows a sample of the chosen format.
		/// </summary>
		private void standardButton_Click(object sender, EventArgs e)
		{
			if (SelectedCulture != null && SelectedDateFormatter != null)
			{
				Core.Settings.Default.DefaultInsertDateTimeCulture = this.SelectedCulture.Name;
				Core.Settings.Default.DefaultInsertDateTimeFormat = this.SelectedFormat;
				Core.Settings.Default.Save();
				string str = string.Format(TermBrowserStrings.DefaultInsertDateTimeMessage, this.SelectedDateFormatter.ToString());
				MessageBoxEx.Show(this, str, this.standardButton.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void UpdateButtons()
		{
			// OK and the standard button are enabled only while a format button is checked.
			standardButton.Enabled = okButton.Enabled = SelectedDateFormatter != null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertDateTime));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new DevComponents.DotNetBar.LabelX();
			this.label2 = new DevComponents.DotNetBar.LabelX();
			this.languageComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.standardButton = new ButtonX();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.okButton = new DevComponents.DotNetBar.ButtonX();
			this.formatItemPanel = new DevComponents.DotNetBar.ItemPanel();
			this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.languageComboBox, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.formatItemPanel, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label1
			// 
			this.label1.BackgroundStyle.Class = "";
			this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			this.label2.BackgroundStyle.Class = "";
			this.label2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// languageComboBox
			// 
			this.languageComboBox.DisplayMember = "DisplayName";
			this.languageComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.languageComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.languageComboBox, "languageComboBox");
			this.languageComboBox.Name = "languageComboBox";
			this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.languageComboBox_SelectedIndexChanged);
			this.languageComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.standardButton);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// standardButton
			// 
			this.standardButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.standardButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.standardButton, "standardButton");
			this.standardButton.Name = "standardButton";
			this.standardButton.Click += new System.EventHandler(this.standardButton_Click);
			// 
			// flowLayoutPanel2
			// 
			resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
			this.flowLayoutPanel2.Controls.Add(this.cancelButton);
			this.flowLayoutPanel2.Controls.Add(this.okButton);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			// 
			// okButton
			// 
			this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.okButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			// 
			// formatItemPanel
			// 
			this.formatItemPanel.BackgroundStyle.Class = "ItemPanel";
			this.formatItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.formatItemPanel.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.formatItemPanel, "formatItemPanel");
			this.formatItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.buttonItem2});
			this.formatItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.formatItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.formatItemPanel.Name = "formatItemPanel";
			this.formatItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			//
			// buttonItem1
			// 
			this.buttonItem1.AutoCheckOnClick = true;
			this.buttonItem1.Checked = true;
			this.buttonItem1.Name = "buttonItem1";
			resources.ApplyResources(this.buttonItem1, "buttonItem1");
			// 
			// buttonItem2
			// 
			this.buttonItem2.Name = "buttonItem2";
			resources.ApplyResources(this.buttonItem2, "buttonItem2");
			// 
			// InsertDateTime
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertDateTime";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}

	/// <summary>
	/// Pairs a format specifier with a culture; ToString renders DateTime.Now with them, so the
	/// text differs from call to call.
	/// </summary>
	public class DateFormatter
	{
		public string Format { get; set; }

		public CultureInfo CultureInfo { get; set; }

		public DateFormatter(string format, CultureInfo cultureInfo)
		{
			Format = format;
			CultureInfo = cultureInfo;
		}

		public override string ToString()
		{
			return DateTime.Now.ToString(Format, CultureInfo);
		}
	}
}
