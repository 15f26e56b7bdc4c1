/*
 * Checks the static helpers of Lormezo.Utilities one at a time: name cleaning, shortening, index
 * letters, HTML encoding, URL and mail detection, password encryption and directory copying. Each
 * test calls the helper directly and asserts on its output, so the tests share no state.
 * CompactString uses a real font and TextRenderer, so that test needs a working Windows Forms text
 * renderer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Lormezo.Utilities;
using Xunit;

namespace Lormezo.Tests
{
	public class UtilitiesTests
	{
		[Fact]
		public void NamesBecomeValidFileAndFolderNames()
		{
			// Slash, colon and question mark each become the given '_' while the inner space
			// stays, so only characters barred in file names are replaced.
			Assert.Equal("Hafen_Kai_ Nord_", Helper.GetValidFilename("Hafen/Kai: Nord?", '_'));
			// For a path the separators, including backslash and pipe, count as invalid too, so
			// the result is a single segment.
			Assert.Equal("A_B_C_D", Helper.GetValidPath("A/B\\C|D", '_'));
			// EscapeFilename takes no replacement argument and turns spaces and angle brackets
			// into underscores, while the dot before the extension survives.
			Assert.Equal("Bild_vom_Kai_1_.png", Helper.EscapeFilename("Bild vom Kai<1>.png"));
		}

		[Fact]
		public void LongTitlesAreShortened()
		{
			// A short title comes back unchanged; only one too long for the limit is cut and gets
			// a trailing ellipsis.
			Assert.Equal("Hafen", Helper.ShortenString("Hafen"));
			string shortened = Helper.ShortenString(new string('x', 100));
			Assert.True(shortened.Length < 100);
			Assert.EndsWith("...", shortened);
		}

		[Fact]
		public void CompactStringKeepsTheFileNameOfALongPath()
		{
			// Three 40-character folders make the path far wider than 200 pixels, which forces the
			// path ellipsis to drop the middle.
			string path = "/home/anna/" + string.Join("/", new string('d', 40), new string('e', 40), new string('f', 40)) + "/Hafen.lex";
			using (Font font = new Font(FontFamily.GenericSansSerif, 9))
			{
				string compact = Helper.CompactString(path, 200, font, TextFormatFlags.PathEllipsis);
				// Width is measured with the same font passed to CompactString, so the 200-pixel
				// limit is checked the way it is rendered.
				Assert.True(TextRenderer.MeasureText(compact, font).Width <= 200);
				Assert.StartsWith("/home", compact);
				Assert.EndsWith(".../Hafen.lex", compact);
				// Text that already fits is returned as it is.
				Assert.Equal("Hafen", Helper.CompactString("Hafen", 200, font, TextFormatFlags.PathEllipsis));
			}
		}

		[Fact]
		public void IndexCharacterIsTheUpperCaseFirstLetter()
		{
			// Lower case is raised, an umlaut maps to its base letter, and a leading digit falls
			// into the '#' bucket.
			Assert.Equal("H", Helper.GetFirstIndexCharacter("hafen"));
			Assert.Equal("A", Helper.GetFirstIndexCharacter("Ämter"));
			Assert.Equal("#", Helper.GetFirstIndexCharacter("1. Mai"));
		}

		[Fact]
		public void GridMarkupTextIsEncoded()
		{
			// The ampersand and both angle brackets are encoded, so user text cannot add markup to
			// the grid.
			Assert.Equal("Kai &amp; Hafen &lt;b&gt;", Helper.GetButtonHtml("Kai & Hafen <b>"));
		}

		[Fact]
		public void UrlsAndMailAddressesAreRecognised()
		{
			Assert.True(Helper.IsUrl("http://example.org/a?b=1"));
			Assert.True(Helper.IsUrl("www.example.org"));
			Assert.False(Helper.IsUrl("Hafen"));
			Assert.True(Helper.IsEmail("anna.lotse@hafen.de"));
			// A domain without a dot is rejected as a mail address.
			Assert.False(Helper.IsEmail("anna@hafen"));
			Assert.False(Helper.IsEmail("Hafen"));
		}

		[Fact]
		public void ProxyPasswordSurvivesEncryption()
		{
			string stored = Crypta.Encrypt("geheim", "key");
			Assert.DoesNotContain("geheim", stored);
			Assert.Equal("geheim", Crypta.Decrypt(stored, "key"));
			// Empty input decrypts to empty output rather than throwing.
			Assert.Equal(string.Empty, Crypta.Decrypt(string.Empty, "key"));
			// DecryptString takes no key, so this round trip only works if it decrypts with the
			// class's full name as its key, which the test encrypts with.
			Assert.Equal("geheim", Crypta.ToInsecureString(Crypta.DecryptString(Crypta.Encrypt("geheim", typeof(Crypta).FullName))));
		}

		[Fact]
		public void DirectoryIsCopiedWithItsSubfolders()
		{
			string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(source, "images"));
			File.WriteAllText(Path.Combine(source, "index.lex"), "x");
			File.WriteAllText(Path.Combine(source, "images", "a.png"), "y");
			// The target folder does not exist beforehand, so CopyDirectory must create it and its
			// "images" subfolder itself.
			string target = source + "-copy";

			FileSystem.CopyDirectory(source, target);

			Assert.Equal("x", File.ReadAllText(Path.Combine(target, "index.lex")));
			Assert.Equal("y", File.ReadAllText(Path.Combine(target, "images", "a.png")));
		}
	}
}
