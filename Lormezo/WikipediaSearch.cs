using System;
using System.Net;
using System.Windows.Forms;
using Lormezo.Core;
using Lormezo.WikiImport;

namespace Lormezo
{
	public partial class TermBrowser
	{
		/// <summary>
		/// Looks a term up on a Wikipedia server on a worker thread through WikiLoader, which keeps
		/// the page's content with its links as "wiki://Title", shows the page found and reports its
		/// title, address and an error code (0, the HTTP status, or -1 without answer).
		/// </summary>
		private class WikipediaSearch
		{
			private TermBrowser browser;
			private string serverName;
			private string searchTerm;
			private WikipediaSearchDelegate searchDone;

			public WikipediaSearch(TermBrowser browser, string serverName, string searchTerm, WikipediaSearchDelegate searchDone)
			{
				this.browser = browser;
				this.serverName = serverName;
				this.searchTerm = searchTerm;
				this.searchDone = searchDone;
			}

			public void StartSearch()
			{
				// Links between Wikipedia pages come as "wiki://Title".
				string term = searchTerm.StartsWith(Constants.WIKI_PROTOCOL) ? searchTerm.Substring(Constants.WIKI_PROTOCOL.Length) : searchTerm;
				string url = null, html = null, title = term;
				int errorCode = 0;
				try
				{
					// The server forwards an exact match to the article itself, whose address url then holds.
					Settings s = Settings.Default;
					title = WikiLoader.SearchWikipedia(serverName, term, s.UseDefaultProxy, s.UseUserDefinedProxy, s.ProxyAddress, s.ProxyPort,
						s.ProxyAuthenticationRequired, s.ProxyLogin, s.ProxyPassword, out html, out url);
				}
				catch (WebException ex)
				{
					HttpWebResponse response = ex.Response as HttpWebResponse;
					errorCode = (response != null) ? (int)response.StatusCode : -1;
				}

				// Page and callback go to the browser's thread, where its handlers touch the window.
				try
				{
					browser.Invoke(new MethodInvoker(delegate
					{
						if (html != null) browser.HtmlEditor.LoadHtml(html, url, true);
						searchDone(title, url, errorCode);
					}));
				}
				catch (InvalidOperationException)
				{
					// The browser was closed while the search ran.
				}
			}
		}
	}
}
