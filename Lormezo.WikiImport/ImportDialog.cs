/*
 * Downloads a wiki article page over HTTP, cuts it down to its content section, rewrites its links
 * and images, and hands the result to subscribers of ImportComplete. Import resets state, shows
 * the dialog and starts a thread on ImportWiki, which posts itself back onto the UI thread with
 * BeginInvoke, so the download and conversion run there and stay responsive through
 * Application.DoEvents calls. Images are saved under images\termId in the base directory, and
 * their paths are kept in downloadedImages so the cancel handler can delete them. A run reports
 * through ImportComplete with Success, Error or Cancel.
 */
using System;
using System.Threading;
using System.IO;
using System.Net;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Resources;

namespace Lormezo.WikiImport
{
	public class ImportDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Lets ImportWiki pass itself to BeginInvoke.
		/// </summary>
		private delegate void EmptyDelegate();
		
		public delegate void WikiImportCompleteHandler(WikiImportInfo info);
		
		/// <summary>
		/// Backing delegate for ImportComplete, invoked directly from ImportWiki and the cancel
		/// handler on the UI thread.
		/// </summary>
		private WikiImportCompleteHandler importComplete;

		protected string _url;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Label serverLabel;
		private System.Windows.Forms.Label fileLabel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.LinkLabel linkLabel;
		protected string _baseDirectory;
		protected Thread thread;
		/// <summary>
		/// Set only by the cancel button; ImportWiki reads it after the DoEvents calls that let
		/// that click be handled.
		/// </summary>
		private bool cancelled;

		/// <summary>
		/// Full local paths of the images saved in the current run; Import recreates it and the
		/// cancel handler deletes what it lists.
		/// </summary>
		protected ArrayList downloadedImages;

		public event WikiImportCompleteHandler ImportComplete
		{
			// Synchronized makes add and remove lock on the dialog, so concurrent subscriptions
			// don't overwrite each other.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				this.importComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				this.importComplete -= value;
			}
		}

		private ResourceManager resourceManager;

		/// <summary>
		/// Names the image subfolder, goes into the rewritten img src paths and comes back as
		/// TermId.
		/// </summary>
		private string termId;

		/// <summary>
		/// Only stores the arguments; nothing is downloaded until Import is called.
		/// </summary>
		public ImportDialog(string url, string baseDirectory, string termId)
		{
			InitializeComponent();

			resourceManager = new ResourceManager("WikiImport.resources.ImportDialogStrings", this.GetType().Assembly);

			_url = url;
			_baseDirectory = baseDirectory;

			this.termId = termId;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDialog));
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.fileLabel = new System.Windows.Forms.Label();
			this.serverLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.linkLabel = new System.Windows.Forms.LinkLabel();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.fileLabel);
			this.groupBox1.Controls.Add(this.serverLabel);
			this.groupBox1.Controls.Add(this.statusLabel);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// fileLabel
			// 
			resources.ApplyResources(this.fileLabel, "fileLabel");
			this.fileLabel.Name = "fileLabel";
			// 
			// serverLabel
			// 
			resources.ApplyResources(this.serverLabel, "serverLabel");
			this.serverLabel.Name = "serverLabel";
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, "statusLabel");
			this.statusLabel.Name = "statusLabel";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";

			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// linkLabel
			// 
			resources.ApplyResources(this.linkLabel, "linkLabel");
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.TabStop = true;
			this.linkLabel.UseCompatibleTextRendering = true;
			this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// ImportDialog
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.linkLabel);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MinimizeBox = false;
			this.Name = "ImportDialog";
			this.Opacity = 0.95;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Does nothing when the URL or base directory is null. The bar gets a provisional maximum
		/// of 50 until ImportWiki counts the images.
		/// </summary>
		public void Import()
		{
			if(_url!=null && _baseDirectory!=null)
			{
				downloadedImages = new ArrayList();
				cancelled = false;
				
				statusLabel.Text = string.Empty;
				serverLabel.Text = string.Empty;
				fileLabel.Text = string.Empty;
				
				progressBar.Maximum = 50;
				progressBar.Value = 0;

				Show();
				BringToFront();
				
				// Lets the dialog paint before the import starts.
				Application.DoEvents();

				thread = new Thread(new ThreadStart(ImportWiki));
				thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				thread.Start();
			}
		}

		/// <summary>
		/// Read by ImportWiki: a user-defined proxy takes precedence, UseDefaultProxy keeps the
		/// request's default proxy, and with neither the request goes direct.
		/// </summary>
		public bool UseDefaultProxy;
		public bool UseUserDefinedProxy;
		public string ProxyAddress;
		public string ProxyPort;
		public bool ProxyAuthRequired;
		public string ProxyLogin;
		public string ProxyPassword;

		protected void ImportWiki()
		{
			// The thread started by Import arrives here and posts the call to the form's thread,
			// so the work below runs where the labels may be updated.
			if(this.InvokeRequired)
			{
				EmptyDelegate caller = new EmptyDelegate(ImportWiki);
				this.BeginInvoke(caller, null);
			}
			else
			{
				Stream stream=null;
				StreamReader streamReader=null;

				string content=null;
				string permalink=null;
				
				Uri u = new Uri(_url);

				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
				request.UserAgent = "lormeZo/1.0 (compatible; MSIE 6.0; Windows XP; lormeZo)";
				request.Accept = "gzip, deflate";
				request.Referer = "http://www.importer.example";

				try
				{
					serverLabel.Text = u.Host;
					statusLabel.Text = resourceManager.GetString("DownloadArticle");
					fileLabel.Text = u.AbsolutePath;

					Application.DoEvents();
				
					if(UseUserDefinedProxy)
					{
						string proxyAddress = string.Format("http://{0}:{1}",ProxyAddress,ProxyPort);
						WebProxy proxy = new WebProxy(proxyAddress,true);
						if(ProxyAuthRequired)
						{
							proxy.Credentials = new NetworkCredential(ProxyLogin, ProxyPassword);
						}
						request.Proxy = proxy;

						request.PreAuthenticate = true;
						request.AllowAutoRedirect = true;
					}
					else if(!UseDefaultProxy)
					{
						// A null proxy sends the request straight to the server, skipping the
						// system proxy.
						request.Proxy = null;
					}

					WebResponse response = request.GetResponse();

					stream = response.GetResponseStream();
					streamReader = new StreamReader(stream);

					content = streamReader.ReadToEnd();

					Application.DoEvents();
				}
				catch(Exception ex)
				{
					// On failure content stays null, so all conversion below is skipped; the error
					// is reported only when the user has not cancelled.
					Hide();
					
					Application.DoEvents();
					
					if(importComplete != null && !cancelled)
					{
						WikiImportInfo info = new WikiImportInfo();
						info.ReturnValue=WikiImportReturnValue.Error;
						info.ErrorMessage = ex.Message;
						info.Url = _url;

						importComplete(info);
					}
				}
				finally
				{
					if(streamReader!=null)
						streamReader.Close();
					if(stream!=null)
						stream.Close();
				}
				
				if(content!=null)
				{
					Application.DoEvents();
					
					#region permalink ermitteln
					// Picks the permalink href from the page's toolbox item; it is a host-relative
					// path, prefixed with the host when the result is built.
					Regex permalinkRegex = new Regex("<li id=\"t-permalink\"><a href=\"(?<permalink>[^\"]*)\".+>(.|\n)*</a></li>",RegexOptions.IgnoreCase | RegexOptions.Compiled);
					Match permalinkMatch = permalinkRegex.Match(content);
					if(permalinkMatch.Success)
					{
						permalink = permalinkMatch.Result("${permalink}");
					}
					#endregion
					
					#region ## Wikicode für eingefügten Code bereinigen ##
					statusLabel.Text = resourceManager.GetString("ConvertContent");
					serverLabel.Text = string.Empty;
					fileLabel.Text = string.Empty;

					Application.DoEvents();

					// Titel auslesen
					Regex regex = new Regex("</?(?i:h1 class=\"firstHeading\")(.|\n)*?>(?<title>(.|\n)*?)</h1>");
					Match titleMatch = regex.Match(content);
					// An empty title is used when the first heading isn't found.
					string title = titleMatch.Success ? titleMatch.Result("${title}") : string.Empty;

					// Inhalt ausschneiden
					int length = content.IndexOf("<!-- start content -->");
					int length2 = content.IndexOf("<!-- end content -->");
					if(length < 0)
						length = 0;
					if(length2 < length)
						length2 = content.Length;
					// Keeps the text from the start marker up to just before the end marker. A
					// missing start marker counts as the beginning, a missing or earlier end marker
					// as the end. With the start at 100,
					// the end at 900 and a length of 1000, this is Substring(100, 800).
					content = content.Substring(length,content.Length - length - (content.Length - length2));

					// Abschnittsbearbeitung entfernen
					content = Regex.Replace(content,"</?(?i:div class=\"editsection\")(.|\n)*?>(.|\n)*?</div>","");
					// Removes section-edit div and span blocks with their contents; the lazy
					// quantifiers stop each removal at the first matching closing tag.
					content = Regex.Replace(content,"</?(?i:span class=\"editsection\")(.|\n)*?>(.|\n)*?</span>","");

					// Links prüfen und anpassen
					content = Regex.Replace(content,"</?(?i:a href=\\s*\"/wiki/(?<link>(.|\n)*?)\")(.|\n)*?>(?<title>(.|\n)*?)</a>","<a href=\"http://" + u.Host + "/wiki/${link}\">${title}</a>");

					// Bilder abarbeiten
					string directory = Path.Combine(_baseDirectory,@"images\" + termId);
					// Images go to images\termId below the base directory, matching the relative
					// src written into the new tags.
					if(!Directory.Exists(directory))
					{
						Directory.CreateDirectory(directory);
					}

					// Bildunterschriften entfernen
					Regex divRegex = new Regex("<div[^>]*class\\s*=\\s*\\\"magnify\\\".*</div>");
					// Without Singleline, the greedy .* stays on one line, so this removes from a
					// magnify div to the last </div> on that same line.
					content = divRegex.Replace(content,string.Empty);
					
					Regex imgRegex = new Regex("(?<imagetag><img[^>]*[>])");
					Regex srcRegex = new Regex("src\\s*=\\s*\\\"(?<url>(http(?:\\:\\/\\/))?(?<domain>[^/\\r\\n\\\\:]+)?(?<port>\\:\\d+)?(?<path>(?:\\/.[^\\\"]*)*\\/)?(?<filename>[^\"']*)?)",RegexOptions.IgnoreCase | RegexOptions.Compiled);
					Regex altRegex = new Regex("alt\\s*=\\s*\\\"(?<alt>[^\"']*)",RegexOptions.IgnoreCase | RegexOptions.Compiled);

					WebClient webClient = new WebClient();
					// Images are fetched through the same proxy as the article.
					webClient.Proxy = request.Proxy;
					
					Match match = imgRegex.Match(content);
					int count=0;
					// First pass only counts img tags to size the progress bar.
					for(;match.Success;match=match.NextMatch())
					{
						count++;
					}

					statusLabel.Text = resourceManager.GetString("DownloadPictures");
					progressBar.Maximum = count;
					
					Application.DoEvents();
					
					match = imgRegex.Match(content);

					// A tick-count prefix keeps file names distinct between imports; with prefix
					// "123", image number 2 and ".jpg" the file is "1232.jpg".
					string prefix = DateTime.Now.Ticks.ToString();
					int imagenumber=1;
					for(;match.Success;match=match.NextMatch())
					{
						// Returns without raising the event, since the cancel handler reports
						// Cancel itself.
						if(cancelled)
							return;
						string imageTag = match.Result("${imagetag}");
						
						Match srcMatch = srcRegex.Match(imageTag);

						if(srcMatch.Success)
						{
							string srcUrl = srcMatch.Result("${url}");
							string domain = srcMatch.Result("${domain}");
							string filename = srcMatch.Result("${filename}");
							
							string alt="";
							if(altRegex.Match(imageTag).Success)
							{
								alt = altRegex.Match(imageTag).Result("${alt}");
							}

							// Only tags whose src has a host part are downloaded and rewritten;
							// others stay as they are but still advance the bar.
							if(domain!=null && domain!=string.Empty)
							{
								serverLabel.Text = domain;
								fileLabel.Text = filename;
						
								string fileExt = Path.GetExtension(filename);
								string target = string.Format("{0}{1}{2}",prefix,imagenumber,fileExt);
								string localfilepath = Path.Combine(directory,target);
								
								try
								{
									// A failed download is ignored: the tag is still rewritten,
									// but the path is not recorded, so cancel won't try to delete
									// it.
									webClient.DownloadFile(srcUrl,localfilepath);
									downloadedImages.Add(localfilepath);
								}
								catch(Exception)
								{
								}

								string newImageTag = string.Format("<img src=\"images/{0}/{1}\" alt=\"{2}\" />",termId,target,alt);

								// The matches iterate over the string given to imgRegex.Match, so
								// replacing in content doesn't disturb them; Replace rewrites
								// every identical copy of the tag.
								content = content.Replace(imageTag,newImageTag);

								imagenumber++;
							}
						}

						progressBar.Value += 1;
						
						Application.DoEvents();
					}
					
					if(cancelled)
						return;
					// Fills the bar even when some tags were skipped.
					progressBar.Value = progressBar.Maximum;
					#endregion

					Hide();
					
					Application.DoEvents();

					if(importComplete != null)
					{
						WikiImportInfo info = new WikiImportInfo();

						info.TermId = termId;
						info.Article = title;
						info.Author = "Wikipedia";
						// Title becomes the article title followed by the localized Wikipedia
						// string, e.g. "Paris. " plus that string.
						info.Title = string.Format("{0}. {1}",title,resourceManager.GetString("Wikipedia"));

						info.Content = content;

						if(permalink!=null)
						{
							// Joins the host with the host-relative permalink path; without a
							// permalink the requested URL is returned.
							info.Url = string.Format("http://{0}{1}",u.Host,permalink);
						}
						else
						{
							info.Url = _url;
						}
						
						info.ReturnValue = WikiImportReturnValue.Success;
						importComplete(info);
					}
				}
			}
		}

		/// <summary>
		/// Opens the license page on the same host as the imported article through the shell.
		/// </summary>
		private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Uri u = new Uri(_url);
			System.Diagnostics.Process.Start(string.Format("http://{0}/wiki/GNU_Free_Documentation_License",u.Host));
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// The flag is set before anything else so ImportWiki stops at its next check and does
			// not also report an error.
			cancelled = true;
			thread.Abort();

			if(downloadedImages != null && downloadedImages.Count > 0)
			{
				statusLabel.Text = "Lösche Bilder";
				serverLabel.Text = string.Empty;
				fileLabel.Text = string.Empty;
				
				progressBar.Value = 0;

				// Deletes only files recorded as downloaded; entries already gone are skipped.
				foreach(string f in downloadedImages)
				{
					fileLabel.Text = Path.GetFileName(f);
					if(File.Exists(f))
					{
						File.Delete(f);
					}
				}
			}

			Hide();
			
			if(importComplete != null)
			{
				WikiImportInfo info = new WikiImportInfo();
				// The Cancel result carries no URL or content.
				info.ReturnValue = WikiImportReturnValue.Cancel;
				importComplete(info);
			}

		}
	}
}
