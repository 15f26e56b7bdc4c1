/*
 * Lets the user pick a document format and, for PDF, a text layout, then opens a file dialog and
 * hands the chosen file to an ImportWorker. The checked format button decides both which dialog
 * filter comes first and whether the PDF options panel is shown. The import button's click handler
 * reads that selection through SelectedFileExtension, picks the dialog type the platform supports,
 * and starts the import with the host given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lormezo.PluginInterfaces;
using Lormezo.Plugins.FileImport.Properties;
using DevComponents.DotNetBar;
using Lormezo.Plugins.FileImport.Resources;
using Lormezo.TextControlUtilities;
using log4net;
using TXTextControl;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Lormezo.Plugins.FileImport
{
	public partial class FileImportOptions : System.Windows.Forms.UserControl
	{
		private IPluginHost host;

		private static readonly ILog log = LogManager.GetLogger(typeof(FileImportOptions));

		public FileImportOptions(IPluginHost host)
		{
			InitializeComponent();
			this.host = host;
			// The PDF options stay hidden until the PDF format button raises CheckedChanged.
			optionsPanel.Visible = false;
		}

		private void exportButton_Click(object sender, EventArgs e)
		{
			string documentFileName = null;
			if (CommonFileDialog.IsPlatformSupported)
			{
				CommonOpenFileDialog saveFileDialog = new CommonOpenFileDialog();

				List<CommonFileDialogFilter> filters = new List<CommonFileDialogFilter>();
				filters.Add(new CommonFileDialogFilter(FileImportStrings.WordprocessingML, "*.docx"));
				filters.Add(new CommonFileDialogFilter(FileImportStrings.MSWord, "*.doc"));
				filters.Add(new CommonFileDialogFilter(FileImportStrings.PDF, "*.pdf"));
				filters.Add(new CommonFileDialogFilter(FileImportStrings.RTF, "*.rtf"));
				filters.Add(new CommonFileDialogFilter(FileImportStrings.TXT, "*.txt"));
				filters.Add(new CommonFileDialogFilter(FileImportStrings.HTML, "*.htm, *.html"));

				// Strips the leading dot so that, for example, ".pdf" becomes "pdf" and matches
				// the filter's Extensions entries.
				string ext = SelectedFileExtension.Substring(1);
				foreach (CommonFileDialogFilter filter in filters)
					if (filter.Extensions.Contains(ext))
					{
						// Adding the matching filter first makes it the dialog's initial filter.
						// The loop breaks right after removing it from the list it is iterating.
						saveFileDialog.Filters.Add(filter);
						filters.Remove(filter);
						break;
					}
				foreach (CommonFileDialogFilter filter in filters)
					saveFileDialog.Filters.Add(filter);
				// The combined filter is always added last, after the per-format filters.
				saveFileDialog.Filters.Add(new CommonFileDialogFilter(FileImportStrings.AllImportDocFormats, "*.docx, *.doc, *.pdf, *.rtf, *.txt, *.htm, *.html"));

				if (saveFileDialog.ShowDialog() == CommonFileDialogResult.Ok)
				{
					documentFileName = saveFileDialog.FileName;
				}
			}
			else
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = String.Format("{0}|*.docx;*.doc;*.pdf;*.rtf;*.txt;*.htm;*.html|{1} (*.docx)|*.docx|{2} (*.doc)|*.doc|{3} (*.pdf)|*.pdf|{4} (*.rtf)|*.rtf|{5} (*.txt)|*.txt|{6} (*.htm, *.html)|*.htm;*.html", FileImportStrings.AllImportDocFormats, FileImportStrings.WordprocessingML, FileImportStrings.MSWord, FileImportStrings.PDF, FileImportStrings.RTF, FileImportStrings.TXT, FileImportStrings.HTML);
				// FilterIndex is one-based, and entry 1 is the combined all-formats filter, so
				// ".docx" maps to 2 and ".pdf" to 4.
				int index = 0;
				switch (SelectedFileExtension)
				{
					case ".docx":
						index = 2;
						break;
					case ".doc":
						index = 3;
						break;
					case ".pdf":
						index = 4;
						break;
					case ".rtf":
						index = 5;
						break;
					case ".txt":
						index = 6;
						break;
					case ".htm":
						index = 7;
						break;
				}
				openFileDialog.FilterIndex = index;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					documentFileName = openFileDialog.FileName;
				}
			}
			if (!String.IsNullOrEmpty(documentFileName))
			{
				log.Debug("Importing file " + documentFileName);
				// The stream type comes from the chosen file's name, not from the selected format
				// button.
				StreamType streamType = TextControlHelper.GetStreamTypeForFilename(documentFileName);
				ImportWorker worker = new ImportWorker(documentFileName, streamType, host);
				// PDF layout settings depend on the format button, so a PDF file picked while
				// another button is checked gets no setting here.
				if (SelectedFileExtension == ".pdf")
				{
					// The three checkboxes use radio style, so the final else covers the
					// text-frame choice.
					if (plainTextCheckBox.Checked)
						worker.PDFImportSettings = PDFImportSettings.GenerateLines;
					else if (paragraphCheckBox.Checked)
						worker.PDFImportSettings = PDFImportSettings.GenerateParagraphs;
					else
						worker.PDFImportSettings = PDFImportSettings.GenerateTextFrames;
				}
				worker.StartImport();
			}
			else
			{
				log.Debug("No file selected.");
			}
		}

		private string SelectedFileExtension
		{
			get
			{
				// The buttons share the "Format" option group, so at most one is expected to be
				// checked. The first checked one wins, and ".docx" is returned when none is.
				foreach (ButtonItem item in documentItemPanel.Items)
				{
					if (item.Checked)
					{
						return String.Format(".{0}", item.Tag.ToString());
					}
				}
				return ".docx";
			}
		}

		private string SelectedFileDescription
		{
			get
			{
				foreach (ButtonItem item in documentItemPanel.Items)
				{
					if (item.Checked)
					{
						return item.Tooltip;
					}
				}
				return "";
			}
		}

		private void pdfButtonItem_CheckedChanged(object sender, EventArgs e)
		{			
			optionsPanel.Visible = true;
		}

		/// <summary>
		/// The docx, doc, rtf and txt buttons are wired to this handler, and it runs whenever their
		/// checked state changes.
		/// </summary>
		private void docxButtonItem_CheckedChanged(object sender, EventArgs e)
		{
			optionsPanel.Visible = false;
		}
	}
}
