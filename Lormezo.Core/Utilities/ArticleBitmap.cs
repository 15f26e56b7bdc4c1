/*
 * ArticleBitmap renders an article's HTML in an off-screen WebBrowser control and captures it as a
 * bitmap. The constructor sizes the browser. Fetch writes the HTML to a randomly named file in the
 * controller's BaseDirectory and blocks until the page has loaded. GetBitmap then draws the page,
 * scaling it to thumbnail size if needed, so Fetch must run first. The finalizer removes the
 * temporary file.
 */
using Lormezo.Core;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;


namespace Lormezo.Core.Utilities
{
	/// <summary>
	/// Summary description for ArticleBitmap.
	/// </summary>
	class ArticleBitmap
	{
		private System.Windows.Forms.WebBrowser webBrowser;
		private Article article;
		private DomainController controller;
		private int width;
		private int height;
		private bool isReady;
		private string tmpFilename;

		public ArticleBitmap(DomainController controller, Article article, int width, int height, bool scrollBarsEnabled)
		{
			this.article=article;
			this.controller=controller;
			this.width=width;
			this.height=height;
			// The page is drawn by the Windows browser control; elsewhere it never completes, and an unused one crashes when finalized.
			if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT)
				throw new System.PlatformNotSupportedException();
			webBrowser = new System.Windows.Forms.WebBrowser();
            webBrowser.ScriptErrorsSuppressed = true;
			webBrowser.DocumentCompleted+= new WebBrowserDocumentCompletedEventHandler(this.documentCompletedEventHandler);
			webBrowser.Size = new Size(width,height);
			webBrowser.ScrollBarsEnabled=scrollBarsEnabled;
		}

		public void Fetch()
		{
			string css=null;
			string articleHtml=HTMLRenderer.GenerateHtmlForArticle(article,controller,false,out css);

			string tmpFilename=Path.GetRandomFileName();
			this.tmpFilename=Path.Combine(controller.BaseDirectory,tmpFilename);
			File.WriteAllText(this.tmpFilename,articleHtml,Encoding.UTF8);

			webBrowser.Navigate(this.tmpFilename);
			// Pumps Windows messages while waiting, since the browser can only finish loading
			// while its messages are processed.
			while (webBrowser.ReadyState!=WebBrowserReadyState.Complete)
			{
				Application.DoEvents();
			}
		}

		private void documentCompletedEventHandler(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			isReady=true;
		}

		/// <summary>
		/// Before Fetch the file name is null, for which File.Exists returns false.
		/// </summary>
		~ArticleBitmap()
		{
			if (File.Exists(tmpFilename)) 
			{
				File.Delete(tmpFilename);
			}
		}

		/// <summary>
		/// Draws at the browser size; if the thumbnail size matches, that bitmap is returned,
		/// otherwise it is scaled into a new bitmap and disposed, e.g. 800x600 scaled to 200x150.
		/// The caller owns the returned bitmap.
		/// </summary>
		internal Bitmap GetBitmap(int thumbwidth, int thumbheight)
		{
			Bitmap big=new Bitmap(width, height);
			Rectangle rect=new Rectangle(0,0,width,height);
			webBrowser.DrawToBitmap(big,rect);

			if ((thumbheight==height)&&(thumbwidth==width)) return big;
			Bitmap thumb=new Bitmap(thumbwidth, thumbheight);
			Graphics gfx=Graphics.FromImage(thumb);
			gfx.DrawImage(big, new Rectangle(0,0,thumbwidth, thumbheight),rect,GraphicsUnit.Pixel);
			big.Dispose();
			return thumb;
		}
	}

}
