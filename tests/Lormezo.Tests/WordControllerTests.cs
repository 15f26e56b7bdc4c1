/*
 * Tests the WordController assembly: WordOpener.OpenWordWithFile turns an exported HTML file into
 * a document with its pictures embedded, and SpellChecker checks words against a plain word list
 * named by the WORD_DICTIONARY environment variable.
 */
using System;
using System.Collections;
using System.IO;
using WordController;
using Xunit;

namespace Lormezo.Tests
{
	public class WordControllerTests
	{
		static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

		[Fact]
		public void OpenWordWithFileEmbedsLinkedPicturesAtTheirSize()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(Path.Combine(folder, "images"));
			File.WriteAllBytes(Path.Combine(folder, "images", "a b.png"), Png);
			string html = Path.Combine(folder, "export.html");
			// The src is URL-encoded ("%20"), so the opener has to decode it to find "a b.png";
			// the second image points at a file that does not exist.
			File.WriteAllText(html, "<p>Term</p><img src=\"images/a%20b.png\" width=\"40\" height=\"30\"><img src=\"images/gone.png\">");
			string target = Path.Combine(folder, "out.doc");

			WordOpener.OpenWordWithFile(html, target);

			string saved = File.ReadAllText(target);
			// The found picture becomes a base64 data URI and keeps its width and height
			// attributes.
			Assert.Contains("<p>Term</p><img src=\"data:image/png;base64," + Convert.ToBase64String(Png) + "\" width=\"40\" height=\"30\">", saved);
			// A picture whose file is missing is left untouched rather than failing the export.
			Assert.Contains("<img src=\"images/gone.png\">", saved);
		}

		[Fact]
		public void SpellCheckerFindsUnknownWordsOnceAndSuggests()
		{
			string dictionary = Path.GetTempFileName();
			File.WriteAllLines(dictionary, new[] { "house", "horse", "garden", "the" });
			// The dictionary path is set before GetInstance, so the checker this test gets is
			// expected to use these four words.
			Environment.SetEnvironmentVariable("WORD_DICTIONARY", dictionary);
			SpellChecker checker = SpellChecker.GetInstance();

			ArrayList errors = checker.CheckSpelling("the hause and the gardn, the hause");

			// Each unknown word appears once, in order of first occurrence; "and" is reported
			// because the word list lacks it.
			Assert.Equal(new object[] { "hause", "and", "gardn" }, errors.ToArray());
			Assert.True(checker.CheckWordSpelling("garden"));
			Assert.False(checker.CheckWordSpelling("GARDN"));
			// A word that is already known has no suggestions, so Suggest gives null, not an empty
			// list.
			Assert.Null(checker.Suggest("house"));
			// Both suggestions differ from "hoise" by one letter and are expected in this order.
			Assert.Equal(new[] { "horse", "house" }, checker.Suggest("hoise").ToArray());
		}
	}
}
