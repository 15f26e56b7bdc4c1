using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Lormezo.Core;

namespace Lormezo
{
	public partial class TermBrowser
	{
		/// <summary>
		/// Looks a term up on a Wikipedia server on a worker thread, shows the page found and
		/// reports its title, address and an error code (0, the HTTP status, or -1 without answer).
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
				string url = string.Format("http://{0}/wiki/Special:Search?search={1}&go=Go", serverName, HttpUtility.UrlEncode(term));
				string html = null;
				int errorCode = 0;
				try
				{
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
					using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
					using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
					{
						// The server forwards an exact match to the article itself.
						url = response.ResponseUri.ToString();
						html = reader.ReadToEnd();
					}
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
						searchDone(term, url, errorCode);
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
