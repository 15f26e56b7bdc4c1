/*
 * A modal progress box that looks something up on the web. The result goes into Reference, Image
 * or Title. ISBN and page title searches run Search on a BackgroundWorker started in OnShown. The
 * completion handler, back on the UI thread, closes with OK if any result was set and with Cancel
 * otherwise. Screenshots skip the worker: a WebBrowser renders the page on the UI thread, and its
 * DocumentCompleted handler sets the Image and closes with OK.
 */
namespace Lormezo.References
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Web;
  using System.Web.Script.Serialization;
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using lormeZo.Service.Contracts.Data;
  using Lormezo.Core;
  using Lormezo.References.resources;

  /// <summary>
  /// Looks an item up on the web while a modal box shows that it runs: a book's details and cover
  /// by ISBN, a page's title, or a picture of a page. OK when something was found.
  /// </summary>
  public class ItemSearch : Office2007Form
  {
    private readonly SearchMode mode;
    private readonly string text;
    private readonly BackgroundWorker worker = new BackgroundWorker();
    private WebBrowser browser;

    /// <summary>
    /// Written by the worker thread. Read these only after the dialog has returned.
    /// </summary>
    public Reference Reference { get; private set; }
    public Image Image { get; private set; }
    public string Title { get; private set; }

    public ItemSearch(SearchMode mode, string text)
    {
      this.mode = mode;
      // Null becomes an empty string, and surrounding white space is removed before the text is
      // used as a URL, an ISBN or the label.
      this.text = (text ?? string.Empty).Trim();
      switch (mode)
      {
        case SearchMode.IsbnAll: Text = ReferencesStrings.SearchTitleIsbnAll; break;
        case SearchMode.IsbnImage: Text = ReferencesStrings.SearchTitleIsbnImage; break;
        case SearchMode.WebScreenshot: Text = ReferencesStrings.SearchTitleScreenshot; break;
        // Every mode besides the three named ones is treated as a page title lookup.
        default: Text = ReferencesStrings.SearchWebpageTitle; break;
      }
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      ShowInTaskbar = false;
      ClientSize = new Size(360, 90);
      var cancelButton = new Button { Text = ReferencesStrings.Cancel, Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
      CancelButton = cancelButton;
      Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 18 });
      Controls.Add(cancelButton);
      Controls.Add(new Label { Text = this.text, Dock = DockStyle.Fill, Padding = new Padding(10) });
      // Search runs on a pool thread. Any exception it throws reaches the completion handler as
      // e.Error instead of crashing the form.
      worker.DoWork += (s, e) => Search();
      worker.RunWorkerCompleted += worker_RunWorkerCompleted;
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // Starting here, not in the constructor, means the box is visible before the lookup begins.
      // The browser path stays on the UI thread.
      if (mode == SearchMode.WebScreenshot)
        TakeScreenshot();
      else
        worker.RunWorkerAsync();
    }

    private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // If the user already pressed Cancel, the form is closing or closed, so the late result is
      // ignored.
      if (IsDisposed || DialogResult == DialogResult.Cancel)
        return;
      // An error, or a lookup that set nothing, ends with Cancel.
      bool found = e.Error == null && (Reference != null || Image != null || Title != null);
      DialogResult = found ? DialogResult.OK : DialogResult.Cancel;
    }

    private void Search()
    {
      if (mode == SearchMode.IsbnAll || mode == SearchMode.IsbnImage)
        SearchIsbn(Regex.Replace(text, "[^0-9Xx]", string.Empty));
      else
        SearchTitle();
    }

    private void SearchTitle()
    {
      using (var client = new WebClient { Encoding = Encoding.UTF8 })
      {
        // Takes the first title element. The lazy match and Singleline let it span lines.
        var match = Regex.Match(client.DownloadString(text), @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (match.Success)
          Title = HttpUtility.HtmlDecode(Regex.Replace(match.Groups[1].Value, @"\s+", " ")).Trim();
      }
    }

    private void SearchIsbn(string isbn)
    {
      using (var client = new WebClient { Encoding = Encoding.UTF8 })
      {
        // The ISBN is put into the URL template from settings. JavaScriptSerializer maps JSON
        // objects to dictionaries and arrays to ArrayList.
        var books = new JavaScriptSerializer().Deserialize<Dictionary<string, Dictionary<string, object>>>(client.DownloadString(string.Format(Properties.Settings.Default.IsbnUrl, isbn)));
        Dictionary<string, object> book;
        // The response is keyed by "ISBN:" plus the cleaned number. A missing key leaves every
        // result null.
        if (books == null || !books.TryGetValue("ISBN:" + isbn, out book))
          return;
        var cover = book.ContainsKey("cover") ? book["cover"] as Dictionary<string, object> : null;
        if (cover != null && (cover.ContainsKey("large") || cover.ContainsKey("medium")))
          using (var stream = new MemoryStream(client.DownloadData((string)(cover.ContainsKey("large") ? cover["large"] : cover["medium"]))))
            Image = new Bitmap(stream);
        if (mode == SearchMode.IsbnImage)
          return;
        var reference = new Reference();
        reference.Title = Value(book, "title");
        reference.SetAuthors(Names(book, "authors"));
        reference.Publisher = Names(book, "publishers");
        reference.Pages = Value(book, "number_of_pages");
        // The first run of four digits is taken as the year, so "March 5, 1999" gives "1999".
        var year = Regex.Match(Value(book, "publish_date") ?? string.Empty, @"\d{4}");
        reference.Year = year.Success ? year.Value : null;
        reference.ISBN_ISSN = isbn;
        // A Reference is set even when every field is null, and that still counts as found.
        Reference = reference;
      }
    }

    private static string Value(Dictionary<string, object> item, string key)
    {
      // A missing key or a null value gives null. Numbers are turned into text, so 320 becomes
      // "320".
      return item.ContainsKey(key) && item[key] != null ? Convert.ToString(item[key]) : null;
    }

    private static string Names(Dictionary<string, object> item, string key)
    {
      var list = item.ContainsKey(key) ? item[key] as ArrayList : null;
      // Joins each entry's "name" with "; ", so [{name:A},{name:B}] gives "A; B". Entries that are
      // not objects are skipped.
      return list == null ? null : string.Join("; ", list.OfType<Dictionary<string, object>>().Select(d => Value(d, "name")));
    }

    /// <summary>
    /// The page is drawn by a browser control on the UI thread; where no browser is available
    /// the box closes with Cancel.
    /// </summary>
    private void TakeScreenshot()
    {
      try
      {
        // An unused browser control crashes when it is finalized where Windows is absent.
        if (Environment.OSVersion.Platform != PlatformID.Win32NT)
          throw new PlatformNotSupportedException();
        // The fixed 1024 by 768 size is the size of the captured bitmap.
        browser = new WebBrowser { ScrollBarsEnabled = false, ScriptErrorsSuppressed = true, Size = new Size(1024, 768) };
        browser.DocumentCompleted += (s, e) =>
        {
          var bitmap = new Bitmap(browser.Width, browser.Height);
          browser.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
          Image = bitmap;
          // Closing here makes the completion handler irrelevant in this mode.
          DialogResult = DialogResult.OK;
        };
        browser.Navigate(text);
      }
      catch (Exception)
      {
        // Any failure while setting up or navigating ends the dialog with Cancel.
        DialogResult = DialogResult.Cancel;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        worker.Dispose();
        // The browser exists only if screenshot mode created it.
        if (browser != null)
          browser.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
