// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Taskbar): taskbar progress, which exists on Windows 7 and later only.
using System;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
	public enum TaskbarProgressBarState { NoProgress = 0, Indeterminate = 1, Normal = 2, Error = 4, Paused = 8 }

	public class TaskbarManager
	{
		private static readonly TaskbarManager instance = new TaskbarManager();

		public static bool IsPlatformSupported
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1); }
		}

		public static TaskbarManager Instance { get { return instance; } }

		// Taskbar progress is display only: there is no taskbar button to draw it on here.
		public void SetProgressState(TaskbarProgressBarState state)
		{
		}

		public void SetProgressValue(int currentValue, int maximumValue)
		{
		}
	}
}
