/*
 * A WinForms search panel that turns the text in the query box into a search query string, runs it
 * through the project controller, and shows one page of hits as DotNetBar buttons with HTML-like
 * markup, followed by numbered page links. Search resets paging, and DisplaySearchResults stores
 * the raw text in currentQuery. It then rewrites the terms according to the selected option and
 * scope, builds a SearchQuery and passes the SearchResult to RenderSearchResults, which in turn
 * calls CreateNavigationButtons. Page links set CurrentPage, which re-runs the stored query for
 * that page's range. Clicking a hit raises OpenArticle, OpenReference or OpenFile rather than
 * opening anything here, and the scope, format and date setters raise SettingsChanged without
 * searching again.
 */
using System.Windows;
using Lormezo.ContentControl.resources;

using Lormezo.Core;
using Lormezo.Utilities;
using lormeZo.Service.Contracts.Data;
using lormeZo.Service;
using Lormezo.Core.Search;
using Lormezo.ContentControl.Properties;

using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using File = Lormezo.Core.Serialization.File;
using Microsoft.WindowsAPICodePack.Shell;
using System.Drawing;
using System.IO;

namespace Lormezo.ContentControl
{
    public partial class SearchResultView : UserControl
    {
        /// <summary>
        /// Raised with the article id held in the clicked result button's Tag.
        /// </summary>
        public event EventHandler<ArticleEventArgs> OpenArticle;
        /// <summary>
        /// Raised with the reference id held in the clicked result button's Tag.
        /// </summary>
        public event EventHandler<ReferenceEventArgs> OpenReference;
        /// <summary>
        /// Raised with the file id of the clicked file hit, and only when that id is non-null.
        /// </summary>
        public event EventHandler<FileEventArgs> OpenFile;
        /// <summary>
        /// Raised by the scope, file-format and date setters only when the value actually changes;
        /// the current results are left as they are until the next search.
        /// </summary>
        public event EventHandler SettingsChanged;

        /// <summary>
        /// Supplies the search results, article entries, preview images, references, covers and
        /// files used throughout rendering.
        /// </summary>
        private IProjectController projectController;
        /// <summary>
        /// Zero-based page index, read by CreateNavigationButtons to choose which links to show and
        /// which one to disable.
        /// </summary>
        private int currentPage;
        /// <summary>
        /// Page size; CurrentPage maps page n to the range n*20 to n*20+20.
        /// </summary>
        private int resultsPerPage = 20;
        private SearchScope searchScope;
        private SearchFileFormat searchFileFormats;
        /// <summary>
        /// The query text as typed, before term rewriting; it feeds the result label, the bolding
        /// of a matching tag and the re-run of the query when paging.
        /// </summary>
        private string currentQuery;
        private DateTimeRange dateTimeRange = DateTimeRange.ExactDate;
        private DateFilter dateFilter;

        /// <summary>
        /// Upper bound on the number of numbered page links shown at once.
        /// </summary>
        private static int MaxPagesLinks = 11;

        /// <summary>
        /// Static, so one placeholder bitmap is shared by every instance and by every reference hit
        /// without a cover.
        /// </summary>
        private static System.Drawing.Image referenceImage = null;

        public SearchResultView(IProjectController projectController)
        {
            InitializeComponent();

            this.projectController = projectController;

            // Replaces the designer items with localized strings in a fixed order; the
            // SearchQueryOptions getter casts SelectedIndex, so this order must match the enum's
            // numeric values.
            queryOptionsComboBox.Items.Clear();
            queryOptionsComboBox.Items.Add(SearchResultViewStrings.OneOfTheseWords);
            queryOptionsComboBox.Items.Add(SearchResultViewStrings.AllTheseWords);
            queryOptionsComboBox.Items.Add(SearchResultViewStrings.UserDefined);
            queryOptionsComboBox.SelectedIndex = 0;
            // Attached after the initial index is set, so construction does not trigger a search;
            // later selections re-run the text box query from page 0.
            queryOptionsComboBox.SelectedIndexChanged += (o, e) => { Search(this.queryTextBox.Text); };
        }
        /// <summary>
        /// Empties the box, resets paging and the stored query, and removes all result and
        /// navigation buttons; the result label keeps its last text.
        /// </summary>
        public void Clear()
        {
            this.queryTextBox.Text = string.Empty;
            this.currentPage = 0;
            this.currentQuery = null;
            ResetSearch();
        }

        public void Search(String query)
        {
            this.queryTextBox.Text = query;
            // Paging must be reset before DisplaySearchResults, because the navigation buttons it
            // builds read currentPage.
            this.currentPage = 0;
            this.currentQuery = null;
            DisplaySearchResults(query, 0, resultsPerPage);
            this.queryTextBox.Focus();
        }

        /// <summary>
        /// first is the zero-based start and last the end bound, so a range of 0 and 20 is labelled
        /// as results 1 to 20.
        /// </summary>
        private void DisplaySearchResults(string query, int first, int last)
        {
            ResetSearch();
            // A null or empty query stops after clearing, leaving the label and cursor untouched
            // and currentQuery null.
            if (String.IsNullOrEmpty(query))
            {
                return;
            }
            Cursor = Cursors.WaitCursor;

            this.currentQuery = query;

            string[] terms = query.Split(' ');
            StringBuilder builder = new StringBuilder();

            // SingleTerm outside tag scope appends a trailing asterisk to each term, so "foo bar*"
            // becomes "foo* bar*".
            if (this.SearchQueryOptions == SearchQueryOptions.SingleTerm)
            {
                foreach (string term in terms)
                {
                    // In tag scope each term is quoted with "xxx" on both sides, so foo becomes
                    // "xxxfooxxx" in quotes, and no wildcard is added.
                    if (this.SearchScope == SearchScope.Tags)
                    {
                        // term is literal
                        builder.Append(string.Format("\"{0}{1}{0}\"", "xxx", term));
                    }
                    else
                    {
                        // The asterisk is only added when missing, so a term the user already
                        // ended with one is kept as is.
                        if (!term.EndsWith("*"))
                        {
                            builder.Append(term + "*");
                        }
                        else
                        {
                            builder.Append(term);
                        }
                        builder.Append(" ");
                    }
                }
                query = builder.ToString().Trim();
            }
            else if (this.SearchQueryOptions == SearchQueryOptions.AllTerms)
            {
                // AllTerms joins the terms with AND; the flag keeps an AND from leading, so "foo
                // bar" becomes "foo* AND bar*".
                bool firstTerm = true;
                foreach (string term in terms)
                {
                    if (!firstTerm)
                    {
                        builder.Append(" AND ");
                    }
                    else
                    {
                        firstTerm = false;
                    }
                    if (this.SearchScope == SearchScope.Tags)
                    {
                        // term is literal
                        builder.Append(string.Format("\"{0}{1}{0}\"", "xxx", term));
                    }
                    else if (!term.EndsWith("*"))
                    {
                        builder.Append(term + "*");
                    }
                    else
                    {
                        builder.Append(term);
                    }
                }
                query = builder.ToString().Trim();
            }
            else if (this.SearchQueryOptions == SearchQueryOptions.Exact)
            {
                // Exact quotes the whole text as one phrase, so foo bar becomes "foo bar"; in tag
                // scope the xxx markers go inside the quotes.
                if (this.SearchScope == SearchScope.Tags)
                {
                    //term is literal
                    query = string.Format("\"{0}{1}{0}\"", "xxx", query);
                }
                else
                {
                    query = string.Format("\"{0}\"", query);
                }
            }

            SearchQuery sq = new SearchQuery();
            sq.QueryString = query;
            sq.First = first;
            sq.Last = last;
            // The checkbox decides whether the search may accept terms that begin with a wildcard.
            sq.AllowLeadingWildcards = allowLeadingWildcardCheckBox.Checked;
            // None stays in place when the scope matches none of the branches below.
            sq.DocumentType = DocumentType.None;
            if (SearchScope == SearchScope.Files)
            {
                sq.DocumentType = DocumentType.File;
                // Word covers both extensions through the "docx|doc" pattern; a format not listed
                // here leaves FileExtension unset.
                switch (SearchFileFormats)
                {
                    case SearchFileFormat.Word: sq.FileExtension = "docx|doc"; break;
                    case SearchFileFormat.PowerPoint: sq.FileExtension = "ppt"; break;
                    case SearchFileFormat.Excel: sq.FileExtension = "xls"; break;
                    case SearchFileFormat.AdobePdf: sq.FileExtension = "pdf"; break;
                    case SearchFileFormat.Rtf: sq.FileExtension = "rtf"; break;
                    case SearchFileFormat.Text: sq.FileExtension = "txt"; break;
                }
            }
            else if (this.SearchScope == SearchScope.Articles)
            {
                sq.DocumentType = DocumentType.Article;
            }
            else if (this.SearchScope == SearchScope.Tags)
            {
                sq.DocumentType = DocumentType.Tag;
            }
            else if (this.SearchScope == SearchScope.References)
            {
                sq.DocumentType = DocumentType.Reference;
            }
            sq.DateTimeRange = this.DateTimeRange;
            sq.DateFilter = this.DateFilter;

            // The timing covers GetSearchResults only; rendering is excluded from the span shown
            // in the label.
            DateTime start = DateTime.Now;
            try
            {
                var searchResult = this.projectController.GetSearchResults(sq);
                var end = DateTime.Now;
                var span = end.Subtract(start);

                last = RenderSearchResults(first, last, sq, span, searchResult);
            }
            catch (Exception exc)
            {
                // Any failure in searching or rendering is shown with the full exception text,
                // after which the cursor is still restored.
                MessageBoxEx.Show(exc.ToString());
            }

            Cursor = Cursors.Default;

            this.resultItemPanel.Focus();
        }

        private void ResetSearch()
        {
            this.resultItemPanel.Items.Clear();
            this.resultNavigationPanel.Visible = false;
            this.navigationItemPanel.Items.Clear();
        }

        /// <summary>
        /// Returns last clamped to the total, so a range of 40 to 60 with 47 hits returns 47 and is
        /// labelled 41 to 47 of 47.
        /// </summary>
        private int RenderSearchResults(int first, int last, SearchQuery searchQuery, TimeSpan timeSpan, SearchResult result)
        {
            // Layout is suspended and the panel hidden while buttons are added; RecalcLayout and
            // ResumeLayout at the end apply them in one pass.
            this.resultItemPanel.SuspendLayout();
            this.resultItemPanel.Items.Clear();

            this.resultItemPanel.Visible = false;
            this.resultNavigationPanel.Visible = false;

            // A null item list or a zero total leads to the "none found" text with currentQuery
            // and no navigation.
            if (result.Items != null && result.TotalResults > 0)
            {
                if (last > result.TotalResults)
                {
                    last = result.TotalResults;
                }
                this.resultItemPanel.Visible = true;

                // Stays empty when the query's DocumentType is None.
                string scopeText = "";

                if (searchQuery.DocumentType == DocumentType.Article)
                {
                    scopeText = string.Format(SearchResultViewStrings.SearchScope, TermBrowserStrings.Articles);
                }
                else if (searchQuery.DocumentType == DocumentType.File)
                {
                    scopeText = string.Format(SearchResultViewStrings.SearchScope, TermBrowserStrings.Attachments);
                }
                else if (searchQuery.DocumentType == DocumentType.Tag)
                {
                    scopeText = string.Format(SearchResultViewStrings.SearchScope, TermBrowserStrings.Tags);
                }
                else if (searchQuery.DocumentType == DocumentType.Reference)
                {
                    scopeText = string.Format(SearchResultViewStrings.SearchScope, TermBrowserStrings.Reference);
                }

                // Seconds and Milliseconds are components of the span, not totals, so 1.25 s is
                // shown as 1 and 250.
                this.resultLabel.Text = string.Format(
                        SearchResultViewStrings.SearchResults,
                        first + 1, last, result.TotalResults, this.currentQuery,
                        scopeText,
                        timeSpan.Seconds, timeSpan.Milliseconds);

                foreach (SearchResultItem item in result.Items)
                {
                    // Article hits are skipped when the controller has no entry for their id,
                    // while other hit types are always shown; the label counts come from
                    // TotalResults, not from the buttons added.
                    if (item.DocumentType != DocumentType.Article || projectController.GetArticleEntryById(item.Id) != null)
                    {
                        ButtonItem buttonItem = new ButtonItem();
                        buttonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                        buttonItem.BeginGroup = true;
                        buttonItem.ImageFixedSize = new System.Drawing.Size(80, 80);
                        buttonItem.ImagePaddingHorizontal = 20;

                        StringBuilder builder = new StringBuilder();
                        String titleString = item.Title;
                        String footerString = null;

                        if (item.DocumentType == DocumentType.Article)
                        {
                            // The id is kept in Tag and read back by the click handler to build
                            // the event args.
                            buttonItem.Tag = item.Id;
                            buttonItem.Image = projectController.GetArticlePreviewImage(item.Id, 80, 80);
                            buttonItem.Click += (s, a) =>
                            {
                                if (OpenArticle != null)
                                {
                                    ButtonItem bi = s as ButtonItem;
                                    OpenArticle(this, new ArticleEventArgs(bi.Tag.ToString(), null));
                                }
                            };
                            // Only article hits get a footer line.
                            footerString = GetArticleResultFooter(item);
                        }
                        else if (item.DocumentType == DocumentType.Reference)
                        {
                            // A reference hit shows its cover scaled into an 80 by 80 thumbnail,
                            // or the shared placeholder when there is no cover.
                            Reference reference = projectController.ReferenceController.GetReferenceById(item.Id);
                            System.Drawing.Image referenceCover = projectController.GetReferenceCover(reference.Id);
                            if (referenceCover != null)
                            {
                                buttonItem.Image = ImageTools.GetFixedImageContainingThumbnail(80, 80, referenceCover);
                            }
                            else
                            {
                                buttonItem.Image = GetReferenceImage();
                            }
                            buttonItem.Tag = item.Id;
                            buttonItem.Click += (s, a) =>
                            {
                                String referenceId = ((ButtonItem)s).Tag.ToString();
                                if (OpenReference != null)
                                {
                                    OpenReference(this, new ReferenceEventArgs() { ReferenceId = referenceId });
                                }
                            };
                        }
                        else if (item.DocumentType == DocumentType.File)
                        {
                            titleString = item.Filename;
                            buttonItem.Image = GetFileImage(item.Id);
                            // File hits keep the whole SearchResultItem in Tag, unlike the other
                            // hit types, which store only the id string.
                            buttonItem.Tag = item;
                            buttonItem.Click += (s, a) =>
                            {
                                SearchResultItem si = ((ButtonItem)s).Tag as SearchResultItem;
                                if (si.Id != null)
                                {
                                    if (OpenFile != null)
                                    {
                                        OpenFile(this, new FileEventArgs { Id = si.Id });
                                    }
                                }
                            };
                        }

                        // The button text is DotNetBar markup: the title as h5, the body at size 9
                        // and an optional grey footer at size 8.
                        builder.Append(string.Format("<h5><font face=\"Arial\">{0}</font></h5>", titleString));
                        builder.Append("<br/>");
                        builder.Append("<font face=\"Arial\" size=\"9\">");
                        // In tag scope the body lists the hit's tags and bolds any tag equal to
                        // currentQuery; otherwise it shows the escaped hit text.
                        if (searchQuery.DocumentType == DocumentType.Tag && !String.IsNullOrEmpty(item.Tags))
                        {
                            // default for tags
                            StringBuilder tagBuilder = new StringBuilder();
                            tagBuilder.Append(string.Format("{0}:&nbsp;", TermBrowserStrings.Tags));
                            IEnumerable<String> tags = LuceneSearch.GetTagsForSearchResultItem(item);
                            foreach (string tag in tags)
                            {
                                if (currentQuery == tag)
                                {
                                    tagBuilder.Append(string.Format("<b>{0}</b>", tag));
                                }
                                else
                                {
                                    tagBuilder.Append(string.Format("{0}", tag));
                                }
                                tagBuilder.Append("&nbsp;&nbsp;");
                            }
                            builder.Append(tagBuilder.ToString());
                        }
                        else
                        {
                            // default impl 
                            if (!String.IsNullOrEmpty(item.Text))
                            {
                                builder.Append(EncodeHtmlForButton(item.Text));
                            }
                        }
                        builder.Append("</font>");
                        if (!String.IsNullOrEmpty(footerString))
                        {
                            builder.Append("<br/><br/>");
                            builder.Append("<font face=\"Arial\" size=\"8\" color=\"#8C8C8C\">");
                            builder.Append(footerString);
                            builder.Append("</font>");
                        }
                        buttonItem.Text = builder.ToString();

                        this.resultItemPanel.Items.Add(buttonItem);
                    }
                }
                // Uses the clamped last to decide whether more results remain.
                this.CreateNavigationButtons(last, result);
            }
            else
            {
                this.resultLabel.Text = string.Format(
                    Lormezo.ContentControl.resources.SearchResultViewStrings.searchNoneFound,
                    currentQuery);
            }
            this.resultItemPanel.RecalcLayout();
            this.resultItemPanel.ResumeLayout();

            return last;
        }

        /// <summary>
        /// Returns an empty string when the article entry is missing; otherwise it gives create and
        /// modify dates in the culture's short general format, each with its user when set.
        /// </summary>
        private string GetArticleResultFooter(SearchResultItem resultItem)
        {
            StringBuilder builder = new StringBuilder();

            ArticleEntry ai = projectController.GetArticleEntryById(resultItem.Id);
            if (ai != null)
            {
                builder.Append(string.Format("{0}:&nbsp;{1:g}", SearchResultViewStrings.CreateDate, ai.CreateDate));
                if (ai.CreateUser != null)
                {
                    builder.Append(string.Format("&nbsp;({0})", ai.CreateUser));
                }
                builder.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
                builder.Append(string.Format("{0}:&nbsp;{1:g}", SearchResultViewStrings.ModifyDate, ai.ModifyDate));
                if (ai.ModifyUser != null)
                {
                    builder.Append(string.Format("&nbsp;({0})", ai.ModifyUser));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Escapes angle brackets but keeps the uppercase &lt;B&gt; highlight tags, for example "a
        /// &lt;B&gt;x&lt;/B&gt; &lt; y" becomes "a &lt;b&gt;x&lt;/b&gt; &amp;lt; y".
        /// </summary>
        private static string EncodeHtmlForButton(string text)
        {
            text = text.Trim();

            text = text.Replace("<B>", "%bold%");
            text = text.Replace("</B>", "%/bold%");

            text = text.Replace("<", "&lt;");
            text = text.Replace(">", "&gt;");

            text = text.Replace("%bold%", "<b>");
            text = text.Replace("%/bold%", "</b>");
            return text;
        }

        /// <summary>
        /// Built once: the book image is centred on an 80 by 80 canvas, so a 48 pixel wide image is
        /// drawn at offset 16.
        /// </summary>
        private System.Drawing.Image GetReferenceImage()
        {
            if (referenceImage == null)
            {
                Bitmap b = new Bitmap(80, 80);
                Graphics g = Graphics.FromImage(b);

                Bitmap book = Lormezo.ContentControl.Properties.Resources.address_book23;
                g.DrawImage(book, (80 - book.Width) / 2, (80 - book.Height) / 2);
                book.Dispose();

                referenceImage = b;
            }
            return referenceImage;
        }

        /// <summary>
        /// Returns null for an unknown file id. A shell thumbnail is tried only when the shell API
        /// is supported and the controller is a FileProjectController, which supplies the full
        /// path; any exception falls back to the large icon.
        /// </summary>
        private System.Drawing.Image GetFileImage(string fileId)
        {
            File file = projectController.GetFileById(fileId);

            if (file != null)
            {
                // try to get icon for file
                if (ShellObject.IsPlatformSupported && projectController is FileProjectController)
                {
                    try
                    {
                        String fullPath = ((FileProjectController)projectController).GetFullPathForFile(file);
                        ShellObject so = ShellObject.FromParsingName(fullPath);
                        return so.Thumbnail.MediumBitmapSource;
                    }
                    catch (Exception)
                    {
                    }
                }
                return IconService.GetLargeFileIcon(file);
            }
            return null;
        }

        /// <summary>
        /// The panel appears only when the view is past the first page or when more results lie
        /// beyond last; for example 47 hits make 3 pages.
        /// </summary>
        private void CreateNavigationButtons(int last, SearchResult ar)
        {
            if (currentPage > 0 || last < ar.TotalResults)
            {
                resultNavigationPanel.Visible = true;
                this.navigationItemPanel.Items.Clear();

                int pages = (int)Math.Ceiling((double)ar.TotalResults / resultsPerPage);

                if (currentPage > 0)
                {
                    ButtonItem button = this.CreateNavigationButton(SearchResultViewStrings.SearchBack);
                    button.Image = Resources.arrow_left_green;
                    button.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                    button.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                    button.Tag = currentPage - 1;
                    this.navigationItemPanel.Items.Add(button);
                }

                // The window of links starts at page 0 unless currentPage exceeds margin 5. With
                // 25 pages, page index 8 shows links 4 to 13 and page index 2 shows links 1 to 11.
                int startPage = 0;
                int endPage = pages;
                int margin = MaxPagesLinks / 2;

                if (currentPage > margin)
                {
                    startPage = currentPage - margin;
                    endPage = currentPage + margin;
                }
                if (endPage - startPage > MaxPagesLinks)
                {
                    endPage = startPage + MaxPagesLinks;
                }
                if (endPage > pages)
                {
                    endPage = pages;
                }

                for (int i = startPage; i < endPage; i++)
                {
                    ButtonItem button = this.CreateNavigationButton(string.Format("{0}", i + 1));
                    button.Tag = i;
                    // The current page's link is disabled and highlighted, so it cannot re-trigger
                    // the same page.
                    button.Enabled = (i != currentPage);
                    if (i == currentPage)
                    {
                        button.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                    }
                    this.navigationItemPanel.Items.Add(button);
                }
                // The forward button is omitted on the last page; its Tag, like the back button's,
                // is the target page index.
                if (currentPage < pages - 1)
                {
                    ButtonItem button = this.CreateNavigationButton(SearchResultViewStrings.SearchForward);
                    button.Image = Resources.arrow_right_green;
                    button.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                    button.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
                    button.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
                    button.Tag = currentPage + 1;
                    this.navigationItemPanel.Items.Add(button);
                }
            }
        }

        /// <summary>
        /// Tag holds the zero-based page index as an int set in CreateNavigationButtons; setting
        /// CurrentPage re-runs the query.
        /// </summary>
        private void navigationButton_Click(object sender, EventArgs e)
        {
            ButtonItem item = (ButtonItem)sender;
            this.CurrentPage = (int)item.Tag;
        }

        /// <summary>
        /// Every navigation button shares navigationButton_Click, which relies on an int Tag.
        /// </summary>
        private ButtonItem CreateNavigationButton(string text)
        {
            ButtonItem button = new ButtonItem();
            button.Text = string.Format("<font face=\"Arial\" size=\"10\"> {0} </font>", text);
            button.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            button.Click += new EventHandler(navigationButton_Click);
            return button;
        }

        /// <summary>
        /// Setting page 3 searches the range 60 to 80 with the stored currentQuery; unlike Search,
        /// it keeps the page rather than resetting it.
        /// </summary>
        public int CurrentPage
        {
            get { return this.currentPage; }
            set
            {
                this.currentPage = value;
                int first = this.currentPage * this.resultsPerPage;
                int last = first + this.resultsPerPage;
                this.DisplaySearchResults(this.currentQuery, first, last);
            }
        }

        /// <summary>
        /// Stores the scope and notifies listeners only on a real change; the new scope applies at
        /// the next search.
        /// </summary>
        public SearchScope SearchScope
        {
            get { return this.searchScope; }
            set
            {
                if (value != this.searchScope)
                {
                    this.searchScope = value;
                    OnSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Read only in file scope, where it selects the extension filter.
        /// </summary>
        public SearchFileFormat SearchFileFormats
        {
            get { return this.searchFileFormats; }
            set
            {
                if (this.searchFileFormats != value)
                {
                    this.searchFileFormats = value;
                    OnSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Passed unchanged into each SearchQuery; it raises SettingsChanged only on a real change.
        /// </summary>
        public DateTimeRange DateTimeRange
        {
            get { return this.dateTimeRange; }
            set
            {
                if (this.dateTimeRange != value)
                {
                    this.dateTimeRange = value;
                    OnSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Compared with !=, so assigning an equal value raises no event.
        /// </summary>
        public DateFilter DateFilter
        {
            get { return this.dateFilter; }
            set
            {
                if (this.dateFilter != value)
                {
                    this.dateFilter = value;
                    OnSettingsChanged();
                }
            }
        }

        /// <summary>
        /// The setter changes the combo index, which fires SelectedIndexChanged and re-runs the
        /// search from page 0 when the index differs.
        /// </summary>
        public SearchQueryOptions SearchQueryOptions
        {
            get { return (SearchQueryOptions)queryOptionsComboBox.SelectedIndex; }
            set { queryOptionsComboBox.SelectedIndex = (int)value; }
        }

        private void queryTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the query box runs a fresh search from the first page.
            if (e.KeyCode == Keys.Return)
            {
                Search();
            }
        }

        private void queryTextBox_ButtonCustomClick(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Searches the current text box contents, resetting to page 0.
        /// </summary>
        public void Search()
        {
            Search(this.queryTextBox.Text);
        }

        /// <summary>
        /// Raises SettingsChanged only when a handler is attached, with empty args.
        /// </summary>
        private void OnSettingsChanged()
        {
            if (SettingsChanged != null)
            {
                SettingsChanged(this, EventArgs.Empty);
            }
        }
    }
}
