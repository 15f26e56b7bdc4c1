/*
 * Exports a small glossary to Word through WordExportWorker and checks the written file. A
 * DomainController is built on a temporary folder, its outline gets a term and a child term, and
 * each term's HTML page is written under the id AddEmptyTerm returned. The worker is shown and the
 * message loop pumped until it sets DialogResult.OK; the file must then hold the index heading
 * before the terms in outline order, with pictures inlined.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Lormezo.Core;
using Lormezo.Plugins.WordExport;
using Xunit;

namespace Lormezo.Tests
{
	public class WordExportTests
	{
		[Fact]
		public void WorkerWritesTermsInOutlineOrderWithEmbeddedPictures()
		{
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "images"));
			DomainController dc = new DomainController(new DomainArticle { Title = "Seefahrt", CreateDate = DateTime.Now, CreateUser = "test" }, dir);
			// InitOutline runs before any term is added, so the terms have an outline to go into.
			dc.InitOutline();
			string zoll = dc.AddEmptyTerm("Zoll", null, false);
			// Passing the id of "Zoll" places "Anker" under it, so outline order is Zoll first,
			// then Anker.
			string anker = dc.AddEmptyTerm("Anker", zoll, false);
			byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
			File.WriteAllBytes(Path.Combine(dir, "images", "anker.png"), png);
			File.WriteAllText(Path.Combine(dir, "index.html"), "<html><body><h1>Seefahrt</h1></body></html>");
			// Term pages are named by the id that AddEmptyTerm returned, which is how the worker
			// finds each term's content.
			File.WriteAllText(Path.Combine(dir, zoll + ".html"), "<html><body><p>Zoll wird am Hafen erhoben.</p></body></html>");
			File.WriteAllText(Path.Combine(dir, anker + ".html"), "<html><body><p>Ein Anker.</p><img src=\"images/anker.png\" width=\"20\" height=\"10\"></body></html>");
			string target = Path.Combine(dir, "Seefahrt.doc");

			using (WordExportWorker worker = new WordExportWorker(dc, target) { ExportOutline = true })
			{
				worker.Show();
				DateTime end = DateTime.Now.AddSeconds(30);
				// The worker signals completion only through DialogResult, so the loop pumps
				// messages until OK or 30 seconds pass.
				while (worker.DialogResult != DialogResult.OK && DateTime.Now < end)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
			}

			string document = File.ReadAllText(target);
			int start = document.IndexOf("<h1>Seefahrt</h1>"), first = document.IndexOf("Zoll wird"), second = document.IndexOf("Ein Anker.");
			// The document is passed as the failure message, so a wrong order shows the whole
			// output.
			Assert.True(start >= 0 && start < first && first < second, document);
			Assert.Contains("<img src=\"data:image/png;base64," + Convert.ToBase64String(png) + "\" width=\"20\" height=\"10\">", document);
			// The worker's intermediate HTML file, named after the domain id, must be gone once
			// the export finishes.
			Assert.False(File.Exists(Path.Combine(dir, "lormezo" + dc.Domain.Id + ".html")));
		}
	}
}
