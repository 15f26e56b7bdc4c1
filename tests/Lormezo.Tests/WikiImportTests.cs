/*
 * Runs the Wikipedia import and search against a LocalHttpServer that serves canned pages and
 * image bytes, so no real network is used. ImportDialog works asynchronously and reports through
 * its ImportComplete event, so Run subscribes, starts the import and pumps the Windows Forms
 * message loop until the event arrives. The assertions then check how the returned WikiImportInfo
 * cleans, rewrites and stores the page.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Lormezo.WikiImport;
using Xunit;

namespace Lormezo.Tests
{
	public class WikiImportTests
	{
		/// <summary>
		/// Image bytes served at the upload URL and later compared byte for byte with the file
		/// saved on disk.
		/// </summary>
		static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

		static WikiImportInfo Run(ImportDialog dialog)
		{
			WikiImportInfo result = null;
			// The handler is attached before Import starts, so a fast completion cannot be missed.
			dialog.ImportComplete += info => result = info;
			dialog.Import();
			DateTime end = DateTime.Now.AddSeconds(30);
			while (result == null && DateTime.Now < end)
			{
				// DoEvents lets messages queued to this thread run, including the completion
				// callback, while the loop waits for at most 30 seconds.
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			// On timeout this returns null, and the caller's first assertion then fails with a
			// null reference.
			return result;
		}

		[Fact]
		public void ImportsPageWithImagesFromServer()
		{
			using (var server = new LocalHttpServer())
			{
				server.Add("/wiki/Hafen", "<html><h1 class=\"firstHeading\">Hafen</h1><!-- start content --><p>Ein <a href=\"/wiki/Schiff\" title=\"Schiff\">Schiff</a> liegt im Hafen.</p>"
					+ "<div class=\"editsection\">[edit]</div><img src=\"http://" + server.Host + "/upload/kran.png\" alt=\"Kran\" /><!-- end content --><p>Footer</p></html>");
				server.Add("/upload/kran.png", Png);
				string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

				WikiImportInfo info = Run(new ImportDialog("http://" + server.Host + "/wiki/Hafen", folder, "t1"));

				Assert.Equal(WikiImportReturnValue.Success, info.ReturnValue);
				Assert.Equal("Hafen", info.Article);
				// The title is built from the firstHeading text with ". Wikipedia" appended.
				Assert.Equal("Hafen. Wikipedia", info.Title);
				Assert.Contains("<a href=\"http://127.0.0.1/wiki/Schiff\">Schiff</a>", info.Content);
				Assert.DoesNotContain("editsection", info.Content);
				// Only the part between the start and end content markers is kept, so the footer
				// after the end marker is dropped.
				Assert.DoesNotContain("Footer", info.Content);
				// The image is stored under a subfolder named after the dialog's third argument,
				// "t1", and given a numeric file name ending in 1.
				Assert.Matches("<img src=\"images/t1/\\d+1\\.png\" alt=\"Kran\" />", info.Content);
				string image = Directory.GetFiles(folder, "*.png", SearchOption.AllDirectories)[0];
				Assert.Equal(Png, File.ReadAllBytes(image));

				// A page with neither heading nor content markers still imports, and its paragraph
				// is kept.
				server.Add("/wiki/Mole", "<html><p>Die Mole schützt den Hafen.</p></html>");
				info = Run(new ImportDialog("http://" + server.Host + "/wiki/Mole", folder, "t3"));
				Assert.Equal(WikiImportReturnValue.Success, info.ReturnValue);
				Assert.Contains("<p>Die Mole schützt den Hafen.</p>", info.Content);
			}
		}

		[Fact]
		public void ReportsErrorWhenPageIsMissing()
		{
			using (var server = new LocalHttpServer())
			{
				// No route is registered, so the request fails and the dialog reports Error while
				// keeping the requested URL.
				WikiImportInfo info = Run(new ImportDialog("http://" + server.Host + "/wiki/Nichts", Path.GetTempPath(), "t2"));

				Assert.Equal(WikiImportReturnValue.Error, info.ReturnValue);
				Assert.Equal("http://" + server.Host + "/wiki/Nichts", info.Url);
			}
		}
			[Fact]
		public void SearchReturnsTitleOfFoundPage()
		{
			using (var server = new LocalHttpServer())
			{
				server.Add("/wiki/Special:Search/Kai", "<h1 class=\"firstHeading\">Kaimauer</h1><!-- start content --><a href=\"/wiki/Hafen\">Hafen</a><!-- end content -->");
				string content, url;

				// The title comes from the found page's firstHeading, and the URL out value is the
				// Special:Search address that was queried.
				string title = WikiLoader.SearchWikipedia(server.Host, "Kai", false, false, null, null, false, null, null, out content, out url);

				Assert.Equal("Kaimauer", title);
				Assert.Equal("<!-- start content --><a href=\"wiki://Hafen\">Hafen</a>", content);
				Assert.Equal("http://" + server.Host + "/wiki/Special:Search/Kai", url);

				server.Add("/wiki/Special:Search/Mole", "<!-- start content --><div class=\"thumbcaption\"><div class=\"magnify\"><img src=\"/skins/magnify-clip.png\" /></div>Die Mole</div><!-- end content -->");
				WikiLoader.SearchWikipedia(server.Host, "Mole", false, false, null, null, false, null, null, out content, out url);
				// The magnify block inside a thumbnail caption is stripped, leaving only the
				// caption text.
				Assert.Equal("<!-- start content --><div class=\"thumbcaption\">Die Mole</div>", content);
			}
		}
	}
}
