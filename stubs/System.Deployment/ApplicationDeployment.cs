// Stand-in for ClickOnce deployment (System.Deployment.Application), which Mono ships without its types.
// A program started by Mono is never ClickOnce-deployed: IsNetworkDeployed is false and CurrentDeployment
// throws InvalidDeploymentException, as ClickOnce does for a program it did not install.
using System;
using System.ComponentModel;

namespace System.Deployment.Application
{
	public sealed class ApplicationDeployment
	{
		ApplicationDeployment()
		{
		}

		public static bool IsNetworkDeployed
		{
			get { return false; }
		}

		public static ApplicationDeployment CurrentDeployment
		{
			get { throw new InvalidDeploymentException("Application is not installed."); }
		}

		public Version CurrentVersion { get; private set; }
		public string DataDirectory { get; private set; }

		public event CheckForUpdateCompletedEventHandler CheckForUpdateCompleted;
		public event DeploymentProgressChangedEventHandler CheckForUpdateProgressChanged;
		public event AsyncCompletedEventHandler UpdateCompleted;
		public event DeploymentProgressChangedEventHandler UpdateProgressChanged;

		/// <summary>
		/// This does nothing and never raises CheckForUpdateCompleted or its progress event,
		/// whereas ClickOnce starts a background check that reports through them. UpdateAsync below
		/// likewise never raises UpdateCompleted.
		/// </summary>
		public void CheckForUpdateAsync()
		{
		}

		public void UpdateAsync()
		{
		}
	}

	public class InvalidDeploymentException : SystemException
	{
		public InvalidDeploymentException(string message) : base(message)
		{
		}
	}

	public enum DeploymentProgressState
	{
		DownloadingDeploymentInformation,
		DownloadingApplicationInformation,
		DownloadingApplicationFiles
	}

	public delegate void DeploymentProgressChangedEventHandler(object sender, DeploymentProgressChangedEventArgs e);

	public class DeploymentProgressChangedEventArgs : ProgressChangedEventArgs
	{
		public DeploymentProgressChangedEventArgs(int progressPercentage, object userState) : base(progressPercentage, userState)
		{
		}

		public DeploymentProgressState State { get; private set; }
		public long BytesCompleted { get; private set; }
		public long BytesTotal { get; private set; }
	}

	public delegate void CheckForUpdateCompletedEventHandler(object sender, CheckForUpdateCompletedEventArgs e);

	public class CheckForUpdateCompletedEventArgs : AsyncCompletedEventArgs
	{
		public CheckForUpdateCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState)
		{
		}

		public bool UpdateAvailable { get; private set; }
		public Version AvailableVersion { get; private set; }
		public bool IsUpdateRequired { get; private set; }
		public long UpdateSizeBytes { get; private set; }
	}
}
