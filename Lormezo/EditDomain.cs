/*
 * Modal dialog that shows the collection's title, description, separator settings and theme, and
 * writes all of them back in one UpdateDomain call on OK. The theme list comes from
 * ThemeManager.Current, and the stored theme is matched by its Path. If the update throws, the
 * error is shown and the dialog stays open. After it closes, the caller can read ThemeChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lormezo.Core;
using Lormezo.Plugins.HtmlExport;
using Lormezo.resources;

namespace Lormezo
{
	/// <summary>
	/// Edits the collection's title, description, theme and term list separator and saves them
	/// through the controller.
	/// </summary>
	public class EditDomain : Form
	{
		private DomainController domainController;
		/// <summary>
		/// Set only by the OK handler, so it stays false after Cancel.
		/// </summary>
		private bool themeChanged;
		private TextBox titleTextBox = new TextBox();
		private TextBox descriptionTextBox = new TextBox();
		private ListBox themeListBox = new ListBox();
		private TermDisplaySettings termDisplaySettings = new TermDisplaySettings();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public EditDomain(DomainController domainController)
		{
			this.domainController = domainController;
			DomainArticle domain = domainController.Domain;

			Text = string.Format(MainFormStrings.domainProperties, domain.Title);
			ClientSize = new Size(420, 420);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			titleTextBox.SetBounds(8, 8, 404, 20);
			descriptionTextBox.SetBounds(8, 34, 404, 60);
			descriptionTextBox.Multiline = true;
			themeListBox.SetBounds(8, 100, 404, 100);
			termDisplaySettings.SetBounds(8, 206, 404, 170);
			okButton.SetBounds(250, 388, 78, 24);
			cancelButton.SetBounds(334, 388, 78, 24);
			okButton.Text = "OK";
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { titleTextBox, descriptionTextBox, themeListBox, termDisplaySettings, okButton, cancelButton });

			titleTextBox.Text = domain.Title;
			descriptionTextBox.Text = domain.Description;
			termDisplaySettings.Separator = domain.Separator;
			termDisplaySettings.SeparatorNewLine = domain.SeparatorNewLine;
			foreach (Theme theme in ThemeManager.Current.AvailableThemes)
			{
				themeListBox.Items.Add(theme);
				// A row is preselected only if a listed theme's Path equals the stored theme;
				// otherwise no row is selected.
				if (theme.Path == domain.Theme)
					themeListBox.SelectedItem = theme;
			}
			okButton.Click += new EventHandler(okButton_Click);
		}

		public bool ThemeChanged
		{
			get { return themeChanged; }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			DomainArticle domain = domainController.Domain;
			// With no row selected the stored theme is kept, so ThemeChanged comes out false.
			string theme = (themeListBox.SelectedItem != null) ? ((Theme)themeListBox.SelectedItem).Path : domain.Theme;
			themeChanged = (theme != domain.Theme);
			try
			{
				// Title and description are passed as typed, without trimming, and the current
				// Windows user name is passed along with them.
				domainController.UpdateDomain(titleTextBox.Text, theme, descriptionTextBox.Text,
					termDisplaySettings.Separator, termDisplaySettings.SeparatorNewLine, Environment.UserName);
				// DialogResult is set only after UpdateDomain returns, so a failed write leaves
				// the dialog open for another try.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, EditDomainStrings.errorWriting + "\n" + ex.Message, EditDomainStrings.editDomain, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
