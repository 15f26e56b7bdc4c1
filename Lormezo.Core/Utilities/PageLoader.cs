/*
 * Downloads a web page and turns it into an HTML fragment. LoadFromUrl fetches the page, takes its
 * title and passes the text to ConvertHtml together with the final response address. ConvertHtml
 * keeps only the body and rewrites relative src and href values into absolute addresses built from
 * that address's scheme, host, port and directory.
 */
using System;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;

namespace Lormezo.Core.Utilities
{
    public class PageLoader
    {
        /// <summary>
        /// Network and read failures do not throw: they are logged, content stays null and title
        /// stays the requested url. The result is 200 on every path, so a failure shows only as
        /// null content.
        /// </summary>
        public static  int LoadFromUrl(string url, out string content, out string title)
        {
            content = null;
            title = url;
            Stream stream = null;
            StreamReader reader = null;
            
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.UserAgent = "lormeZo/1.0 (compatible; MSIE 6.0; Windows XP; lormeZo)";
                request.Accept = "gzip, deflate";
                request.Referer = "http://www.vendor.example";
                               
                WebResponse response = (HttpWebResponse)request.GetResponse();
                stream = response.GetResponseStream();
                reader = new StreamReader(stream);

                // ResponseUri is the address after any redirects HttpWebRequest followed, so
                // relative links are resolved against the page actually served.
                url = response.ResponseUri.ToString();
                content = reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                log.Error("Exception in LoadFromUrl", ex);
            }
            finally
            {
                // close the open streams
                if(stream != null)
                    reader.Close();                
                if(stream != null)
                    stream.Close();
            }

            // Title extraction and link rewriting run only when the page text was read.
            if (content != null)
            {
                // Takes the first title element, case-insensitively and non-greedily; without
                // Singleline, a title split across lines does not match and the url remains the
                // title.
                Regex tr = new Regex(
                    "<title>(?<title>(.*?))</title>",
                            RegexOptions.IgnoreCase | RegexOptions.Compiled);
                Match m = tr.Match(content);
                if (m.Success)
                {
                    title = m.Result("${title}");
                }

                content = ConvertHtml(url, content);
            }

            return 200;
        }
        /// <summary>
        /// Each stage works on the output of the one before: parse the base address, cut to the
        /// body, then rebase src and href values. Replacements always write double quotes, so
        /// src='a.png' comes out as src="...a.png".
        /// </summary>
        public static string ConvertHtml(string url, string content)
        {
            // applying some patches

            string path = null;
            string fullDomain = null;
            // parse 
            Uri uri = new Uri(url);
            url = uri.GetLeftPart(UriPartial.Path);
            bool hasFilename = false;
            Regex fileRegEx = new Regex(@"[/]+(.*)\.\w{2,4}$", RegexOptions.Compiled);
            Match mc = fileRegEx.Match(url);
            hasFilename = mc.Success;

            if (!hasFilename)
            {
                if (!url.EndsWith("/"))
                    url += "/";
            }

            Regex r = new Regex(
                @"(?<fulldomain>(?:" +
                    @"(?<protocol>http(?:s?)|ftp)" +
                        @"(?:\:\/\/))" +
                            @"(?<domain>[^/\:]+)?" +
                                @"(?<port>\:\d+)?)" +
                                    @"(?<path>" +
                                        @"(?:\/.*)*\/)?" +
                                        @"(?<Filename>.*?" +
                                        @"\." +
                                        @"(?<ext>\w{2,4}))?",
                RegexOptions.IgnoreCase |
                    RegexOptions.Compiled);
            Match m = r.Match(url);
            if (m.Success)
            {
                string protocol = m.Result("${protocol}");
                string domain = m.Result("${domain}");
                fullDomain = m.Result("${fulldomain}");
                path = m.Result("${path}");
                string Filename = m.Result("${Filename}");
                string ext = m.Result("${ext}");
            }

            // Singleline lets the greedy body group span lines up to the last closing body tag;
            // without a body element the whole content is kept.
            r = new Regex("<body([^>]*)>(?<body>(.*))</body>",
                  RegexOptions.IgnoreCase |
                  RegexOptions.Multiline |
                  RegexOptions.Compiled |
                  RegexOptions.Singleline);
            m = r.Match(content);
            if (m.Success)
            {
                content = m.Result("${body}");
            }

            // imgs
            r = new Regex(
                @"src\s*=\s*" + @"(?:""|')?" + @"(?!http)" + @"(?!/)" +
                    @"(?<imgSrc>" + @"[^""'>]+" + @")" + @"[""'>]",
                  RegexOptions.IgnoreCase |
                  RegexOptions.Multiline |
                  RegexOptions.Compiled |
                  RegexOptions.Singleline);
            m = r.Match(content);
            // The Success check only skips the Replace when nothing matches, since Replace alone
            // would return content unchanged.
            if (m.Success)
            {
                string evaluator = "src=\"" + fullDomain + path + "${imgSrc}\"";
                content = r.Replace(content, evaluator);
            }

            r = new Regex(
                @"src\s*=\s*" + @"(?:""|')?" + @"(?!http)" +
                    @"(?<imgSrc>" + @"[/]+[^""'>]+" + @")" + @"[""'>]",
                  RegexOptions.IgnoreCase |
                  RegexOptions.Multiline |
                  RegexOptions.Compiled |
                  RegexOptions.Singleline);
            m = r.Match(content);
            if (m.Success)
            {
                content = r.Replace(content, "src=\"" + fullDomain + "${imgSrc}\"");
            }

            // hrefs
            r = new Regex(
                    @"href\s*=\s*" + @"(?:""|')?" + @"(?!http)" + @"(?!/)" + @"(?![a-z][a-z0-9+.\-]*:)" +
                        @"(?<href>" + @"[^""'>]+" + @")" + @"[""'>]",
                        RegexOptions.IgnoreCase |
                        RegexOptions.Multiline |
                        RegexOptions.Compiled |
                        RegexOptions.Singleline);
            m = r.Match(content);
            if (m.Success)
            {
                string evaluator = "href=\"" + fullDomain + path + "${href}\"";
                content = r.Replace(content, evaluator);
            }
            // A root-relative href receives fulldomain only, as in the root-relative src pass.
            r = new Regex(
                  @"href\s*=\s*" + @"(?:""|')?" + @"(?!http)" +
                      @"(?<href>" + @"[/]+[^""'>]+" + @")" + @"[""'>]",
                      RegexOptions.IgnoreCase |
                      RegexOptions.Multiline |
                      RegexOptions.Compiled |
                      RegexOptions.Singleline);
            m = r.Match(content);
            if (m.Success)
            {
                content = r.Replace(content, "href=\"" + fullDomain + "${href}\"");
            }

            return content;
        }

        /// <summary>
        /// Logger named after the declaring type, which is resolved by reflection when the class is
        /// initialised.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger
    (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
