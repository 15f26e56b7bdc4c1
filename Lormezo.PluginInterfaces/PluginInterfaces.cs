/*
 * Defines the contracts between a host application and its plug-ins. A class attribute marks a
 * plug-in class with a kind, the plug-in interfaces expose metadata and export, import or options
 * actions, and IPluginHost gives plug-ins a way back to the host's controllers, views and
 * articles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo.PluginInterfaces
{
	/// <summary>
	/// Normal and ImportPlugin are aliases with the same values as Export (0) and Import (1), so
	/// they compare equal to them. Since default(PluginType) is Export, an unset value is not
	/// Unknown (2).
	/// </summary>
	public enum PluginType
	{
		Export,
		Import,
		Unknown,
		Tool,
		Normal = Export,
		ImportPlugin = Import
	}

	/// <summary>
	/// Plugin attributes
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginAttribute : Attribute
	{
		private PluginType _Type;

		public PluginAttribute(PluginType T)
		{
			_Type = T;
		}

		public PluginType Type
		{
			get
			{
				return _Type;
			}
		}

	}

	public interface IPlugin
	{
		string Name { get; }
		string Version { get; }
		string Author { get; }
		string MenuTitle { get; }
		int Index { get; }
		IPluginHost Host { get; set; }
	}

	/// <summary>
	/// A plug-in that shows its own options panel in the host.
	/// </summary>
	public interface IOptionsPlugin : IPlugin
	{
		string Description { get; }
		bool IsServerControllerSupported { get; }
		Image Image { get; }
		Control Options { get; }
		void InitializeOptions();
		void RefreshOptions();
	}

	public interface IExportPlugin : IPlugin
	{
		bool Enabled { get; }
		bool Visible { get; }
		void DoExport(Form owner);
	}

	/// <summary>
	/// Import plug-ins inherit IOptionsPlugin, so each must also supply an options control, image
	/// and description, which export plug-ins need not.
	/// </summary>
	public interface IImportPlugin : IOptionsPlugin
	{
		void DoImport(Form owner);
	}

	public interface IPluginHost
	{
		Lormezo.Core.DomainController DomainController { get; }
		string ActiveDocumentUrl { get; }
		Lormezo.Core.IProjectController ProjectController { get; }
		event EventHandler ProjectControllerChanged;
		void SuspendViews();
		void ResumeViews();
		void OpenArticle(string id, bool openEditMode);
	}
}
