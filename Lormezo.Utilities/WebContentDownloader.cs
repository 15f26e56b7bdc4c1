/*
 * Mirrors a list of web pages into a local folder, together with the relative images they
 * reference. RefreshContent returns at once and does the work on a background task, fetching the
 * pages in parallel. Each fetch sends the local file's write time as If-Modified-Since, and fresh
 * content is saved with the server's Last-Modified time as its write time, which the next refresh
 * then sends back. Errors are logged per page and per image and never reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using System.Net;
using log = log4net.ILog; using log4net;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Lormezo.Utilities
{
	public class WebContentDownloader
	{
		private static readonly log __log = LogManager.GetLogger(typeof(WebContentDownloader));

		private string baseUrl, path;
		private List<string> files;

		public WebContentDownloader(string baseUrl, string localPath, List<string> fileNames)
		{
			this.baseUrl = baseUrl;
			this.path = localPath;
			this.files = fileNames;
		}

		public void RefreshContent()
		{
			if (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
				return;

			// The task is neither kept nor returned, so callers cannot wait for it or observe when
			// it completes.
			Task.Factory.StartNew(() =>
				{
					Parallel.ForEach(files, file =>
						{
							try
							{
								string url = string.Format("{0}/{1}", baseUrl, file);

								string localFile = Path.Combine(path, file);

								__log.Debug("Checking file " + localFile + " on URL " + url);

								DateTime fileModifyDate = DateTime.MinValue;
								string content = null;
								if (File.Exists(localFile))
								{
									DateTime f = File.GetLastWriteTime(localFile);
									__log.DebugFormat("File {0} exists. Last modified: {1:g} ", localFile, f);
									content = GetModifiedPageContent(url, f, out fileModifyDate);
								}
								else
								{
									__log.DebugFormat("File {0} does not exist. Downloading from {1}...", localFile, url);
									// With no local copy, the request carries DateTime.MinValue
									// instead of a file time.
									content = GetModifiedPageContent(url, DateTime.MinValue, out fileModifyDate);
								}

								if (!string.IsNullOrEmpty(content))
								{
									__log.DebugFormat("Received new content for {0}, last modifed {1:g}", localFile, fileModifyDate);
									File.WriteAllText(localFile, content);
									// Stamping the server's date rather than the local write time
									// keeps the next If-Modified-Since in step with the server's
									// copy.
									File.SetLastWriteTime(localFile, fileModifyDate);

									DownloadContentImages(baseUrl, content, path);
								}

							}
							catch (Exception x)
							{
								__log.Error("Exception in RefreshContent for file " + file, x);
							}
						});
				});
		}

		private void DownloadContentImages(string baseUrl, string content, string path)
		{
			__log.Debug("Downloading images for content.");

			HtmlDocument doc = new HtmlDocument();
			doc.LoadHtml(content);

			var contentImageUris = from e in doc.DocumentNode.Descendants("img") select e.GetAttributeValue("src", null);

			// Empty src values and those starting with "/" are dropped; the rest are treated as
			// relative to baseUrl.
			var q = contentImageUris.Where(s => !string.IsNullOrEmpty(s) && !s.StartsWith("/"));

			Parallel.ForEach(q, imageUrl =>
				{
					__log.DebugFormat("...{0}", imageUrl);
					using (WebClient client = new WebClient())
					{
						try
						{
							string url = string.Format("{0}/{1}", baseUrl, imageUrl);
							// For "img/a.png" the URL becomes baseUrl/img/a.png and the file
							// path/img/a.png, with its folder created if needed.
							string fileName = Path.GetFileName(imageUrl);
							string relativeDir = Path.GetDirectoryName(imageUrl);

							string dir = Path.Combine(path, relativeDir);
							string local = Path.Combine(dir, fileName);
							// A src such as "../a.png" would resolve outside path, so it is
							// skipped.
							if (!IsWithinFolder(path, local))
							{
								__log.Warn("Skipping image outside content folder: " + imageUrl);
								return;
							}

							if (!Directory.Exists(dir))
								Directory.CreateDirectory(dir);

							__log.Debug("Downloading from " + url + " to " + local);

							client.DownloadFile(url, local);

						}
						catch (Exception x)
						{
							__log.Error("Exception in DownloadContentImage", x);
						}
					}
				});
		}

		/// <summary>
		/// Both paths are made absolute and compared by prefix; the separator appended to root
		/// stops C:\data from matching C:\data2\x. An empty folder means the current directory, and
		/// case is ignored.
		/// </summary>
		private static bool IsWithinFolder(string folder, string candidate)
		{
			string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
				root += Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(candidate);
			return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		private string GetModifiedPageContent(string url, DateTime dateTime, out DateTime modifyDate)
		{
			modifyDate = DateTime.MinValue;

			string responseString = null;

			try
			{
				HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(new Uri(url));
				request.IfModifiedSince = dateTime;
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();

				{
					responseString = null;
					Encoding enc = Encoding.GetEncoding(response.CharacterSet);

					using (StreamReader sr = new StreamReader(response.GetResponseStream(), enc))
						responseString = sr.ReadToEnd();
				}

				modifyDate = response.LastModified;

				return responseString;
			}
			catch (WebException x)
			{
				// HttpWebRequest reports 304 Not Modified as a WebException, which here becomes a
				// null result meaning no change; any other failure is rethrown to the caller's
				// per-file catch.
				if (x.Status == WebExceptionStatus.ProtocolError)
				{
					var response = (HttpWebResponse)x.Response;
					if (response.StatusCode == HttpStatusCode.NotModified)
						return null;
					throw;
				}
				else
					throw;
			}
		}
	}
}
