/*
 * Checks that LuceneSearch indexes term pages and later forgets them. AddTerm saves the
 * TermArticle, writes its HTML page with the title and body, and registers a TermEntry in the
 * domain, which together make a term the full index can pick up. The test builds two terms, runs
 * CreateFullIndex and searches for a word from one body. It then deletes that term from the index
 * and polls for up to 20 seconds until the word no longer matches, while the other term stays
 * findable.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using Lormezo.Core;
using Lormezo.Core.Utilities;
using Xunit;

namespace Lormezo.Tests
{
	public class LuceneSearchTests
	{
		static void AddTerm(DomainController controller, string id, string title, string body)
		{
			controller.SaveTermArticle(new TermArticle { Id = id, Title = title, Type = ArticleType.Term });
			File.WriteAllText(Path.Combine(controller.BaseDirectory, id + ".html"), "<html><body><h1>" + title + "</h1><p>" + body + "</p></body></html>");
			controller.Domain.Terms.Add(new TermEntry(id, title));
		}

		[Fact]
		public void FindsTermByBodyWordAndForgetsItAfterDelete()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			DomainController controller = new DomainController(new DomainArticle { Id = "d1", Title = "Zoo", Type = ArticleType.Domain }, folder);
			AddTerm(controller, "t1", "Savanna", "The zebra runs &amp; jumps");
			AddTerm(controller, "t2", "Forest", "A quiet giraffe");
			LuceneSearch searcher = new LuceneSearch(controller);
			searcher.CreateFullIndex();

			ArrayList results = searcher.GetSearchResults("zebra");

			SearchResult hit = Assert.IsType<SearchResult>(Assert.Single(results));
			Assert.Equal("t1", hit.Id);
			Assert.Equal(Constants.TERM_PROTOCOL + "t1", hit.Url);
			Assert.Equal("Savanna", hit.Title);
			// The hit text marks the matched word with <B> tags and shows the entity &amp; decoded
			// as &.
			Assert.Contains("<B>zebra</B> runs & jumps", hit.Text);

			searcher.DeleteTermIndex("t1");
			DateTime end = DateTime.Now.AddSeconds(20);
			// The deletion may take effect later, so the query is repeated until it finds nothing
			// or time runs out.
			while (searcher.GetSearchResults("zebra").Count > 0 && DateTime.Now < end)
				Thread.Sleep(50);
			Assert.Empty(searcher.GetSearchResults("zebra"));
			Assert.Equal("t2", ((SearchResult)Assert.Single(searcher.GetSearchResults("giraffe"))).Id);
			Directory.Delete(folder, true);
		}
	}
}
