using System;

namespace Lormezo.PluginInterfaces
{
	public enum PluginType
	{
		Export,
		Import,
		Unknown
	}

	/// <summary>
	/// Plugin attributes
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class PluginAttribute : Attribute
	{
		/// <summary>
		/// Fixed by the constructor; there is no setter, so an add-on's kind cannot change after
		/// the attribute is applied.
		/// </summary>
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
		/// <summary>
		/// Settable so the host can hand itself to the add-on after creating it.
		/// </summary>
		IPluginHost Host { get; set; }
	}

	public interface IExportPlugin : IPlugin
	{
		bool Enabled { get; }
		bool Visible { get; }
		void DoExport();
	}

	public interface IImportPlugin : IPlugin
	{
		void DoImport();
	}

	public interface IPluginHost
	{
		Lormezo.Core.DomainController DomainController { get; }
		string ActiveDocumentUrl { get; }
	}
}
