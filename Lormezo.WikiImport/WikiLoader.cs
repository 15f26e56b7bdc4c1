using System;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;

namespace Lormezo.WikiImport
{
    public enum WikiImportReturnValue
    {
        Success = 0,
        Cancel = 1,
        Error = 2
    }

    public class WikiLoader
    {
        /// <summary>
        /// Searches articles on Wikipedia site of the specified language domain.
        /// </summary>
        /// <param name="domain">Wikipedia language domain name.</param>
        /// <param name="query">Search query.</param>
        /// <param name="content">Wikipedia search result page HTML text.</param>
        /// <param name="url">Wikipedia search result page URL.</param>
        /// <returns>Suggested term title.</returns>
        public static string SearchWikipedia(string domain, string query,
            bool useDefaultProxy, bool useUserDefinedProxy, string proxyAddress, string proxyPort,
            bool proxyAuthRequired, string proxyLogin, string proxyPassword,
            out string content, out string url)
        {
            // Stays null if the request throws, so the method then returns null.
            content = null;

            // Null or empty domain falls back to the German site.
            if (domain == null || domain == string.Empty)
                domain = "de.wikipedia.org";

            // Query goes into the path as given, without URL encoding.
            url = string.Format("http://{0}/wiki/Special:Search/{1}", domain, query);

            Stream stream = null;
            StreamReader reader = null;
            try
            {
                // Try obtain the web page.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                
                // Fake User-Agent and other fields.
                request.UserAgent = "lormeZo/1.0 (compatible; MSIE 6.0; Windows XP; lormeZo)";
                request.Accept = "gzip, deflate";
                request.Referer = "http://www.termbase.example";

                if (useUserDefinedProxy)
                {
                    string proxyString = string.Format("http://{0}:{1}", proxyAddress, proxyPort);
                    // True bypasses the proxy for local addresses.
                    IWebProxy proxy = new WebProxy(proxyString, true);

                    if (proxyAuthRequired)
                    {
                        proxy.Credentials = new NetworkCredential(proxyLogin, proxyPassword);
                    }
                    request.Proxy = proxy;
                    request.PreAuthenticate = true;
                    request.AllowAutoRedirect = true;

                }
                else if (!useDefaultProxy)
                {
                    // Null proxy means a direct connection; otherwise the system default proxy is
                    // kept.
                    request.Proxy = null;
                }

                WebResponse response = request.GetResponse();

                stream = response.GetResponseStream();
                reader = new StreamReader(stream);
                // Read after the response, so url reflects any redirect to the article page.
                url = response.ResponseUri.ToString();
                content = reader.ReadToEnd();
            }
            catch (Exception e)
            {
                // Rethrowing resets the stack trace; callers only see the exception here.
                throw e;
            }
            finally
            {
                // Reader exists whenever stream does, since it is created right after.
                if (stream != null)
                    reader.Close();
                if (stream != null)
                    stream.Close();
            }

            if (content != null)
            {
                string title = query;

                //-----------------------
                // Extract resulting title
                //-----------------------
                Regex resultTitleRegex = new Regex("</?(?i:h1 class=\"firstHeading\")(.|\n)*?>(?<title>(.|\n)*?)</h1>");
                // Without the heading, the query itself serves as the title.
                if (resultTitleRegex.IsMatch(content))
                    title = resultTitleRegex.Match(content).Result("${title}");

                //----------------
                // Remove junk tags
                //----------------

                // Leave only the region between "start content" and "end content" comments.
                int start = content.IndexOf("<!-- start content -->");
                int end = content.IndexOf("<!-- end content -->");
                // Length - start - (Length - end) equals end - start, e.g. start 10, end 50 keeps
                // 40 chars; the end marker is dropped, the start marker kept.
                if (start >= 0 && end >= start)
                    content = content.Substring(start, content.Length - start - (content.Length - end));

                // Section edit box div.
                content = Regex.Replace(content, "</?(?i:div class=\"editsection\")(.|\n)*?>(.|\n)*?</div>", "");

                // Section edit box span.
                content = Regex.Replace(content, "</?(?i:span class=\"editsection\")(.|\n)*?>(.|\n)*?</span>", "");

                // Thumbnail "Magnify" icon.
                Regex r = new Regex(@"<div[^>]*class\s*=\s*\""magnify\"".*?</div>");
                // Lazy .*? stops at the first closing div on a line, so only the icon is removed.
                content = r.Replace(content, string.Empty);

                //--------------------------
                // Fix URLs to local pages.
                //--------------------------
                content = Regex.Replace(content, "</?(?i:a href=\\s*\"/wiki/(?<link>(.|\n)*?)\")(.|\n)*?>(?<title>(.|\n)*?)</a>", "<a href=\"wiki://${link}\">${title}</a>");

                return title;
            }
            
            return null;
        }
    
    }
}
