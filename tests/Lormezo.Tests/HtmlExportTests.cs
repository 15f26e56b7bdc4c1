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
		static DomainController Domain(out string hafen, out string kran)
		{
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			// The css folder is created first so that theme.css can be written into it.
			Directory.CreateDirectory(Path.Combine(dir, "css"));
			DomainArticle article = new DomainArticle { Title = "Seefahrt", CreateDate = DateTime.Now, CreateUser = "test" };
			DomainController dc = new DomainController(article, dir);
			dc.InitOutline();
			hafen = dc.AddEmptyTerm("Hafen", null, false);
			kran = dc.AddEmptyTerm("Kran", hafen, false);
			File.WriteAllText(Path.Combine(dir, "index.html"), "<html><body><h1>Seefahrt</h1></body></html>");
			File.WriteAllText(Path.Combine(dir, hafen + ".html"), "<html><body><p>Am Hafen steht ein <a href=\"term://" + kran + "\">Kran</a>.</p></body></html>");
			File.WriteAllText(Path.Combine(dir, "css", "theme.css"), "body { color: black; }");
			return dc;
		}

		static void Export(HtmlExportWorker worker, string lastFile)
		{
			using (worker)
			{
				worker.Show();
				// The stylesheet is the last file the export writes, so its appearance ends the
				// wait. The loop lets the worker's form run, and after 30 seconds it gives up so
				// that a stuck export fails in the asserts.
				DateTime end = DateTime.Now.AddSeconds(30);
				while (!File.Exists(lastFile) && DateTime.Now < end)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
			}
		}

		static void AssertExported(string target, string hafen, string kran)
		{
			Assert.Contains("<h1>Seefahrt</h1>", File.ReadAllText(Path.Combine(target, "index.html")));
			string contents = File.ReadAllText(Path.Combine(target, "contents.html"));
			Assert.Contains(hafen + ".html", contents);
			Assert.Contains(kran + ".html", contents);
			Assert.Contains("Kran", File.ReadAllText(Path.Combine(target, "terms.html")));
			string page = File.ReadAllText(Path.Combine(target, hafen + ".html"));
			Assert.Contains("<title>Hafen</title>", page);
			Assert.Contains("Am Hafen steht ein <a href=\"" + kran + ".html\">Kran</a>.", page);
		}

		[Fact]
		public void WorkerWritesHomeContentsIndexAndTermPages()
		{
			string hafen, kran;
			DomainController dc = Domain(out hafen, out kran);
			File.WriteAllText(Path.Combine(dc.BaseDirectory, kran + ".html"), "<html><body><p><a href=\"image://a.png\">A</a> <a href=\"image://b.png\">B</a></p></body></html>");
			string target = Path.Combine(dc.BaseDirectory, "export");
			Export(new HtmlExportWorker(dc) { LocalTargetPath = target, ExportAll = true, ContentDepth = 2 }, Path.Combine(target, "css", "theme.css"));
			AssertExported(target, hafen, kran);
			Assert.Contains("<a href=\"images/a.png\">A</a> <a href=\"images/b.png\">B</a>", File.ReadAllText(Path.Combine(target, kran + ".html")));
		}

		// The FTP server is Debian's pyftpdlib on 127.0.0.1, serving a folder of the test's.
		[Fact]
		public void AnExportToAnFtpFolderPutsEveryPageOnTheServer()
		{
			string hafen, kran;
			DomainController dc = Domain(out hafen, out kran);
			string served = Path.Combine(dc.BaseDirectory, "ftp");
			Directory.CreateDirectory(served);
			// Binding to port 0 lets the system choose a free port, which is released at once so
			// the FTP server can take it.
			var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// -i and -p set the address and port the server listens on, -w allows uploads, and -d
			// sets the served folder.
			using (var server = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + served) { UseShellExecute = false }))
			{
				try
				{
					// The pause gives the server time to start listening before the export
					// connects.
					System.Threading.Thread.Sleep(1500);
					Export(new HtmlExportWorker(dc) { FtpTarget = "ftp://127.0.0.1:" + port + "/site/", ExportAll = true }, Path.Combine(served, "site", "css", "theme.css"));
					AssertExported(Path.Combine(served, "site"), hafen, kran);
				}
				finally
				{
					// Kill runs in finally, so the server stops even when an assert fails.
					server.Kill();
				}
			}
		}

		// A term's mark colour "0" (none) leaves the name of the checked-terms list readable.
		[Fact]
		public void TheCheckedTermsListShowsEachTermsNameInItsMarkColour()
		{
			string hafen, kran;
			DomainController dc = Domain(out hafen, out kran);
			// Root.Child is the first top-level node, Hafen, and it is the only one given a
			// colour.
			dc.Outline.Root.Child.Data.MarkColor = "Red";
			using (HtmlExportOptions options = new HtmlExportOptions(dc))
			{
				options.Show();
				TreeView tree = MainFormHarness.Field<TreeView>(options, "outlineTreeView");
				DateTime end = DateTime.Now.AddSeconds(10);
				// The tree may still be filling after Show returns, so the loop pumps messages
				// until it has three nodes at all levels (root, Hafen and Kran) or 10 seconds
				// pass.
				while (tree.GetNodeCount(true) < 3 && DateTime.Now < end)
					MainFormHarness.Pump(20);
				TreeNode node = tree.Nodes[0].Nodes[0];
				Assert.Equal("Hafen", node.Text);
				Assert.Equal(System.Drawing.Color.Red, node.ForeColor);
				// Kran has no mark colour, and its text colour must not be fully transparent
				// (alpha 0).
				Assert.NotEqual(0, node.Nodes[0].ForeColor.A);
			}
		}
	}
}
