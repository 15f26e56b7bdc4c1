using System;
using System.IO;
using System.Linq;
using System.Text;
using TXTextControl;
using Xunit;

namespace Lormezo.Tests
{
	public class TextControlTests
	{
		// What DocumentEditor and ReferenceDetailsView do: load, select, format bold.
		static TextControl Loaded(string text)
		{
			TextControl tc = new TextControl();
			tc.Load(text, StringStreamType.PlainText);
			tc.Selection.Start = 0;
			tc.Selection.Length = 5;
			tc.Selection.Bold = true;
			return tc;
		}

		[Fact]
		public void FormattedTextSurvivesRtfAndInternalFormat()
		{
			using (TextControl tc = Loaded("Hello world"))
			{
				byte[] rtf, internalFormat;
				tc.Save(out rtf, BinaryStreamType.RichTextFormat);
				tc.Save(out internalFormat, BinaryStreamType.InternalUnicodeFormat);
				foreach (byte[] data in new[] { rtf, internalFormat })
					using (TextControl back = new TextControl())
					{
						back.Load(data, data == rtf ? BinaryStreamType.RichTextFormat : BinaryStreamType.InternalUnicodeFormat);
						Assert.Equal("Hello world", back.Text);
						back.Selection.Start = 1;
						back.Selection.Length = 1;
						Assert.True(back.Selection.Bold);
						back.Selection.Start = 7;
						back.Selection.Length = 1;
						Assert.False(back.Selection.Bold);
					}
			}
		}

		[Fact]
		public void HtmlHoldsTheFormattingAndLoadsBack()
		{
			using (TextControl tc = Loaded("Hello <world>"))
			{
				string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
				tc.Save(file, StreamType.HTMLFormat);
				string html = File.ReadAllText(file, Encoding.UTF8);
				File.Delete(file);
				Assert.Contains("<b>Hello</b>", html);
				Assert.Contains("&lt;world&gt;", html);
				using (TextControl back = new TextControl())
				{
					back.Load(html, StringStreamType.HTMLFormat);
					Assert.Equal("Hello <world>", back.Text);
					back.Selection.Start = 1;
					Assert.True(back.Selection.Bold);
				}
			}
		}

		// The link inserted as the editor does it is listed, and stays through the internal format.
		[Fact]
		public void InsertedHyperlinkIsListedAndSaved()
		{
			using (TextControl tc = new TextControl())
			{
				tc.Load("see here", StringStreamType.PlainText);
				tc.Selection.Start = 4;
				tc.Selection.Length = 4;
				tc.Selection.Text = "";
				tc.HypertextLinks.Add(new HypertextLink("there", "http://example.org/a"));
				HypertextLink link = tc.HypertextLinks.Single();
				Assert.Equal("there", link.Text);
				Assert.Equal(5, link.Start);
				Assert.Equal("see there", tc.Text);
				tc.Selection.Start = 6;
				Assert.Same(link, tc.HypertextLinks.GetItem());

				byte[] content;
				tc.Save(out content, BinaryStreamType.InternalUnicodeFormat);
				using (TextControl back = new TextControl())
				{
					back.Load(content, BinaryStreamType.WordprocessingML);
					Assert.Equal("http://example.org/a", back.HypertextLinks.Single().Target);
					Assert.Equal("there", back.HypertextLinks.Single().Text);
				}
			}
		}

		// What FolderExportWorker does with an article's text.
		[Fact]
		public void ServerTextControlConvertsTextToHtml()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
			using (ServerTextControl server = new ServerTextControl())
			{
				server.Create();
				server.Selection.Text = "Title" + Environment.NewLine;
				server.Selection.Load("a & b", StringStreamType.PlainText);
				server.Save(file, StreamType.HTMLFormat);
			}
			string html = File.ReadAllText(file, Encoding.UTF8);
			File.Delete(file);
			Assert.Contains("<p>Title</p>", html);
			Assert.Contains("<p>a &amp; b</p>", html);
		}
	}
}
