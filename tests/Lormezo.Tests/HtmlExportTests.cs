using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lormezo.Core;
using Lormezo.Plugins.HtmlExport;
using Xunit;

namespace Lormezo.Tests
{
	public class HtmlExportTests
	{
		[Fact]
		public void WorkerWritesHomeContentsIndexAndTermPages()
		{
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "css"));
			DomainArticle article = new DomainArticle { Title = "Seefahrt", CreateDate = DateTime.Now, CreateUser = "test" };
			DomainController dc = new DomainController(article, dir);
			dc.InitOutline();
			string hafen = dc.AddEmptyTerm("Hafen", null, false);
			string kran = dc.AddEmptyTerm("Kran", hafen, false);
			File.WriteAllText(Path.Combine(dir, "index.html"), "<html><body><h1>Seefahrt</h1></body></html>");
			File.WriteAllText(Path.Combine(dir, hafen + ".html"), "<html><body><p>Am Hafen steht ein <a href=\"term://" + kran + "\">Kran</a>.</p></body></html>");
			File.WriteAllText(Path.Combine(dir, "css", "theme.css"), "body { color: black; }");
			string target = Path.Combine(dir, "export");

			using (HtmlExportWorker worker = new HtmlExportWorker(dc) { LocalTargetPath = target, ExportAll = true, ContentDepth = 2 })
			{
				worker.Show();
				DateTime end = DateTime.Now.AddSeconds(30);
				while (!File.Exists(Path.Combine(target, "css", "theme.css")) && DateTime.Now < end)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
			}

			Assert.Contains("<h1>Seefahrt</h1>", File.ReadAllText(Path.Combine(target, "index.html")));
			string contents = File.ReadAllText(Path.Combine(target, "contents.html"));
			Assert.Contains(hafen + ".html", contents);
			Assert.Contains(kran + ".html", contents);
			Assert.Contains("Kran", File.ReadAllText(Path.Combine(target, "terms.html")));
			string page = File.ReadAllText(Path.Combine(target, hafen + ".html"));
			Assert.Contains("<title>Hafen</title>", page);
			Assert.Contains("Am Hafen steht ein <a href=\"" + kran + ".html\">Kran</a>.", page);
		}
	}
}
