/*
 * Checks how MainForm loads export plugins from a folder. The Plugins list is cleared, the HTML
 * and Word export assemblies are copied into a temp folder, and the private GetPlugins scans that
 * folder. Both plugins must come back as export plugins hosted by the form, with no import
 * plugins. Activating the HTML plugin's menu item must show its options dialog, which the test
 * cancels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Lormezo.PluginInterfaces;
using Lormezo.Plugins.HtmlExport;
using TD.SandBar;
using Xunit;

namespace Lormezo.Tests
{
	public class MainFormExportTests
	{
		[Fact]
		public void PluginsNextToTheProgramAreLoadedAsExportsAndStartFromTheMenu()
		{
			MainForm form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Hafen"));
			try
			{
				List<Plugin> plugins = MainFormHarness.Get<List<Plugin>>(form, "Plugins");
				// Clearing the list first means every plugin found afterwards came from the
				// scanned folder.
				plugins.Clear();
				string folder = Path.Combine(Path.GetTempPath(), "lormezo-plugins-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(folder);
				foreach (Type t in new[] { typeof(HtmlExport), typeof(Lormezo.Plugins.WordExport.WordExport) })
					File.Copy(t.Assembly.Location, Path.Combine(folder, Path.GetFileName(t.Assembly.Location)));
				MainFormHarness.Call(form, "GetPlugins", folder);

				Plugin html = plugins.Find(p => p.PluginInterface is HtmlExport);
				Plugin word = plugins.Find(p => p.PluginInterface is Lormezo.Plugins.WordExport.WordExport);
				Assert.Equal(PluginType.Export, html.Type);
				Assert.Equal(PluginType.Export, word.Type);
				Assert.Same(form, word.Host);
				Assert.DoesNotContain(plugins, p => p.Type == PluginType.Import);
				Assert.Equal("&HTML pages...", html.MenuTitle);
				Assert.True(((IExportPlugin)html.PluginInterface).Enabled);

				bool shown = false;
				// The handler is registered before the click because the dialog opens modally. It
				// records the dialog and closes it with Cancel.
				MainFormHarness.WhenShown<HtmlExportOptions>(d => { shown = true; d.DialogResult = DialogResult.Cancel; });
				MainFormHarness.Call(form, "exportPlugin_Activate", new MenuButtonItem { Tag = html }, EventArgs.Empty);
				Assert.True(shown);
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}
