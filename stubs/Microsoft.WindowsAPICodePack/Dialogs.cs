// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Dialogs): the common file dialogs on the Windows Forms dialogs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public enum CommonFileDialogResult { None = 0, Ok = 1, OK = 1, Cancel = 2 }

	public class CommonFileDialogFilter
	{
		private readonly string displayName;

		public CommonFileDialogFilter(string displayName, string extensionList)
		{
			this.displayName = displayName;
			Extensions = new Collection<string>(extensionList.Split(',', ';').Select(e => e.Trim().TrimStart('*').TrimStart('.')).Where(e => e.Length > 0).ToList());
		}

		public Collection<string> Extensions { get; private set; }

		internal string Pattern { get { return displayName + "|" + string.Join(";", Extensions.Select(e => "*." + e)); } }
	}

	public abstract class CommonFileDialog
	{
		public static bool IsPlatformSupported { get { return true; } }

		private readonly List<string> fileNames = new List<string>();

		public string Title { get; set; }
		public string DefaultDirectory { get; set; }
		public ShellContainer InitialDirectoryShellContainer { get; set; }
		public bool EnsureReadOnly { get; set; }
		public bool AllowNonFileSystemItems { get; set; }
		public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();
		public string FileName { get { return fileNames.FirstOrDefault(); } }
		public IEnumerable<string> FileNames { get { return fileNames; } }
		public ShellObject FileAsShellObject { get { return FileName == null ? null : ShellObject.FromParsingName(FileName); } }

		protected abstract bool Pick(string initial, List<string> names);

		public CommonFileDialogResult ShowDialog()
		{
			fileNames.Clear();
			string initial = InitialDirectoryShellContainer != null ? InitialDirectoryShellContainer.ParsingName : DefaultDirectory;
			// Mono gives the focus back to no control when the dialog closes: the one that had it gets it again, as on Windows.
			Control focused = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus);
			while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
				focused = ((ContainerControl)focused).ActiveControl;
			bool picked = Pick(initial, fileNames);
			focused?.Focus();
			return picked ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
		}

		protected bool Pick(FileDialog dialog, string initial, List<string> names)
		{
			using (dialog)
			{
				dialog.Title = Title;
				dialog.InitialDirectory = initial;
				dialog.Filter = string.Join("|", Filters.Select(f => f.Pattern));
				if (dialog.ShowDialog() != DialogResult.OK)
					return false;
				names.AddRange(dialog.FileNames);
				return true;
			}
		}
	}

	public class CommonOpenFileDialog : CommonFileDialog
	{
		public bool IsFolderPicker { get; set; }
		public bool Multiselect { get; set; }

		protected override bool Pick(string initial, List<string> names)
		{
			if (!IsFolderPicker)
				return Pick(new OpenFileDialog { Multiselect = Multiselect, ReadOnlyChecked = EnsureReadOnly }, initial, names);
			using (FolderBrowserDialog dialog = new FolderBrowserDialog { Description = Title, SelectedPath = initial ?? "" })
			{
				if (dialog.ShowDialog() != DialogResult.OK)
					return false;
				// OK with nothing selected picks the folder the dialog shows: its root, the desktop. Where there is no desktop folder,
				// the desktop, shown or selected, is the home folder (Mono's dialog shows the desktop above the home folder even then).
				string picked = dialog.SelectedPath.Length > 0 ? dialog.SelectedPath : Environment.GetFolderPath(dialog.RootFolder);
				names.Add(Directory.Exists(picked) ? picked : Environment.GetFolderPath(Environment.SpecialFolder.Personal));
				return true;
			}
		}
	}
}
