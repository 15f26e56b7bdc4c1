/*
 * Lets the user insert and size images, link them, add attachment and reference links, pick text
 * colors and switch between a raw HTML text box and a design-mode HTML editor. The sizing and
 * linking handlers all act on the element currently selected in HtmlEditor, and do nothing for
 * sizing unless that element is an ImageElement. The width and height up-downs and the size combo
 * box write to each other, so every handler detaches the others' ValueChanged or
 * SelectedIndexChanged handlers around its own writes to stop them re-running. ToggleView wraps
 * the text box content in a page with a content div for the editor, and strips that wrapper again
 * when returning to text. Once the editor finishes loading, its script elements are removed and,
 * when enabled, a spell-check highlight pass is queued.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.Events;
using Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Comzept.Genesis.NetRix.WebEditing.Formatting;
using Comzept.Genesis.NetRix.WebEditing.HighLighting;
using Comzept.Genesis.NetRix.WebEditing.Spellchecker;
using Lormezo.Core;
using Lormezo.Utilities;
using Regex = System.Text.RegularExpressions.Regex;

namespace Lormezo
{
    public partial class TermBrowser : UserControl
    {
        /// <summary>
        /// Copies the chosen picture into the images folder for the current article, then inserts
        /// an img element whose src is relative to the domain base directory.
        /// </summary>
        public void InsertImageDialog()
        {
            DialogResult result = openImageDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string imageFilename = openImageDialog.FileName;
                string originalFilename = Path.GetFileName(imageFilename);
                string imageFilenameWithoutSpaces = Helper.EscapeFilename(originalFilename);
                string directoryName = Path.GetDirectoryName(imageFilename);
                // The folder is the domain base directory plus images\<article id>, so each
                // article keeps its own pictures.
                string domainImagesDirectory = Path.Combine(domainController.BaseDirectory, "images\\" + currentArticle.Id);

                if (!Directory.Exists(domainImagesDirectory))
                {
                    Directory.CreateDirectory(domainImagesDirectory);
                }

                // A plain string comparison: a file already inside the article's image folder is
                // not copied onto itself, but it is still referenced under its escaped name.
                if (domainImagesDirectory != directoryName)
                {
                    string destImageFile = Path.Combine(domainImagesDirectory, imageFilenameWithoutSpaces);
                    bool overwrite = true;

                    // Only an existing file with the same escaped name prompts the user; if they
                    // answer No the copy is skipped, yet the src built below still points at the
                    // file already there.
                    if (File.Exists(destImageFile))
                    {
                        DialogResult overwriteConfirmResult = MessageBox.Show(this, String.Format(resources.TermBrowserStrings.imageInsertExists, originalFilename),
                            resources.TermBrowserStrings.imageInsertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        overwrite = overwriteConfirmResult == DialogResult.Yes;
                    }

                    if (overwrite)
                    {
                        // The copy reads from the dialog's path and writes to the escaped name, so
                        // a name changed by EscapeFilename is stored under its new form.
                        File.Copy(openImageDialog.FileName, destImageFile, true);
                    }
                }

                // Forward slashes and the same escaped name as the copied file, e.g. article 12
                // and "my pic.png" give images/12/<escaped name>.
                String imageSrc = String.Format("images/{0}/{1}", currentArticle.Id, imageFilenameWithoutSpaces);

                ImageElement imageCE = (ImageElement) HtmlEditor.Document.InsertImage();
                imageCE.SetAttribute("src", imageSrc);
                // Selecting the new element and synchronizing the selection makes it the target of
                // the size combo box handler that the next assignment can trigger.
                HtmlEditor.Selection.SelectElement(imageCE, false);
                HtmlEditor.Selection.SynchronizeSelection();
                if (HtmlEditor.Selection.Element is ImageElement)
                {
                    // Setting the index runs imageSizeFlatComboBox_SelectedIndexChanged, which
                    // scales the image to the default preset and fills the width and height
                    // up-downs.
                    imageSizeFlatComboBox.SelectedIndex = Settings.Default.InsertImageDefaultScale;
                }
            }
        }

        /// <summary>
        /// Applies a new width to the selected image; with the aspect ratio locked, the height is
        /// derived from the image's original proportions rather than its current ones.
        /// </summary>
        private void imageWidthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (HtmlEditor.Selection.Element is ImageElement)
            {
                ImageElement imageCE = HtmlEditor.Selection.Element as ImageElement;
                if (imageWidthNumericUpDown.Value >= imageWidthNumericUpDown.Minimum &&
                    imageWidthNumericUpDown.Value <= imageWidthNumericUpDown.Maximum)
                {
                    Size size = Size.Empty;
                    int width = (int)imageWidthNumericUpDown.Value;
                    int height = (int)imageHeightNumericUpDown.Value;

                    if (imageKeepAspectRatioCheckBox.Checked)
                    {
                        // The ratio comes from GetSelectedImageOriginalSize, e.g. an original of
                        // 1000x500 gives 2.0, so a width of 300 yields height (int)(300 / 2.0) =
                        // 150.
                        Size originalImageSize = GetSelectedImageOriginalSize();
                        float aspectRatio = (float)originalImageSize.Width / (float)originalImageSize.Height;
                        height = (int)(width / aspectRatio);
                        size = new Size(width, height);

                        // The height up-down is updated with its handler detached, otherwise it
                        // would recompute the width from the truncated height and could drift by a
                        // pixel.
                        UnregisterImageSizeUpDownEvents();
                        // The up-down gets the clamped value, while the element below receives the
                        // unclamped height computed above.
                        imageHeightNumericUpDown.Value = Math.Max(imageHeightNumericUpDown.Minimum, Math.Min(imageHeightNumericUpDown.Maximum, height));
                        RegisterImageSizeUpDownEvents();
                    }
                    else
                    {
                        size = new Size(width, height);
                    }
                    imageCE.width = size.Width;
                    imageCE.height = size.Height;

                    // Index 4 is the entry whose handler keeps the element's current width and
                    // height; the handler is detached so the up-downs are not rewritten while the
                    // user is typing.
                    imageSizeFlatComboBox.SelectedIndexChanged -= imageSizeFlatComboBox_SelectedIndexChanged;
                    imageSizeFlatComboBox.SelectedIndex = 4;
                    imageSizeFlatComboBox.SelectedIndexChanged += imageSizeFlatComboBox_SelectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// Mirror of the width handler: with the ratio locked, the width follows the height, e.g.
        /// ratio 2.0 and height 150 give width 300.
        /// </summary>
        private void imageHeightNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (HtmlEditor.Selection.Element is ImageElement)
            {
                ImageElement imageCE = HtmlEditor.Selection.Element as ImageElement;
                if (imageHeightNumericUpDown.Value >= imageHeightNumericUpDown.Minimum &&
                    imageHeightNumericUpDown.Value <= imageHeightNumericUpDown.Maximum)
                {
                    Size size = Size.Empty;
                    int width = (int)imageWidthNumericUpDown.Value;
                    int height = (int)imageHeightNumericUpDown.Value;

                    if (imageKeepAspectRatioCheckBox.Checked)
                    {
                        Size originalImageSize = GetSelectedImageOriginalSize();
                        float aspectRatio = (float)originalImageSize.Width / (float)originalImageSize.Height;
                        width = (int)(height * aspectRatio);
                        size = new Size(width, height);

                        // The width up-down changes with its handler detached, so the two handlers
                        // do not trigger each other back and forth.
                        UnregisterImageSizeUpDownEvents();
                        imageWidthNumericUpDown.Value = Math.Max(imageWidthNumericUpDown.Minimum, Math.Min(imageWidthNumericUpDown.Maximum, width));
                        RegisterImageSizeUpDownEvents();
                    }
                    else
                    {
                        size = new Size(width, height);
                    }
                    imageCE.width = size.Width;
                    imageCE.height = size.Height;

                    // Marks the size as the manual entry without running the combo box handler
                    // again.
                    imageSizeFlatComboBox.SelectedIndexChanged -= imageSizeFlatComboBox_SelectedIndexChanged;
                    imageSizeFlatComboBox.SelectedIndex = 4;
                    imageSizeFlatComboBox.SelectedIndexChanged += imageSizeFlatComboBox_SelectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// Detaches both up-down handlers; each call must be paired with
        /// RegisterImageSizeUpDownEvents, or a second attach would make the handlers run twice per
        /// change.
        /// </summary>
        private void UnregisterImageSizeUpDownEvents()
        {
            imageHeightNumericUpDown.ValueChanged -= imageHeightNumericUpDown_ValueChanged;
            imageWidthNumericUpDown.ValueChanged -= imageWidthNumericUpDown_ValueChanged;
        }

        private void RegisterImageSizeUpDownEvents()
        {
            imageHeightNumericUpDown.ValueChanged += imageHeightNumericUpDown_ValueChanged;
            imageWidthNumericUpDown.ValueChanged += imageWidthNumericUpDown_ValueChanged;
        }

        /// <summary>
        /// Applies a size preset to the selected image and copies the result into the up-downs;
        /// indices 0 to 2 fit the image into the small, medium or large bounds from Settings, 3
        /// restores the original size and 4 keeps the current width and height.
        /// </summary>
        private void imageSizeFlatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (HtmlEditor.Selection.Element is ImageElement)
            {
                ImageElement imageCE = HtmlEditor.Selection.Element as ImageElement;
                // The up-down handlers are detached until the end, so writing their values here
                // does not resize the image again or switch the combo box to index 4.
                UnregisterImageSizeUpDownEvents();
                // Any other index leaves size as Size.Empty, so the image is set to 0x0.
                Size size = Size.Empty;
                if (imageSizeFlatComboBox.SelectedIndex == 0)
                {
                    int width = Settings.Default.InsertImageSmallWidth;
                    int height = Settings.Default.InsertImageSmallHeight;
                    size = GetSizeForMaxSize(new Size(width, height));
                }
                else if (imageSizeFlatComboBox.SelectedIndex == 1)
                {
                    int width = Settings.Default.InsertImageMediumWidth;
                    int height = Settings.Default.InsertImageMediumHeight;
                    size = GetSizeForMaxSize(new Size(width, height));
                }
                else if (imageSizeFlatComboBox.SelectedIndex == 2)
                {
                    int width = Settings.Default.InsertImageLargeWidth;
                    int height = Settings.Default.InsertImageLargeHeight;
                    size = GetSizeForMaxSize(new Size(width, height));
                }
                else if (imageSizeFlatComboBox.SelectedIndex == 3)
                {
                    size = GetSelectedImageOriginalSize();
                }
                else if (imageSizeFlatComboBox.SelectedIndex == 4)
                {
                    size = new Size(imageCE.width, imageCE.height);
                }

                imageCE.width = size.Width;
                imageCE.height = size.Height;

                // A value outside the up-down's Minimum or Maximum is clamped, as setting it throws
                // an ArgumentOutOfRangeException.
                imageWidthNumericUpDown.Value = Math.Max(imageWidthNumericUpDown.Minimum, Math.Min(imageWidthNumericUpDown.Maximum, size.Width));
                imageHeightNumericUpDown.Value = Math.Max(imageHeightNumericUpDown.Minimum, Math.Min(imageHeightNumericUpDown.Maximum, size.Height));
                RegisterImageSizeUpDownEvents();
            }
        }

        /// <summary>
        /// Returns the largest size that keeps the selected image's original aspect ratio and fits
        /// within maxSize.
        /// </summary>
        protected Size GetSizeForMaxSize(Size maxSize)
        {
            Size size = Size.Empty;
            Size originalImageSize = GetSelectedImageOriginalSize();
            float aspectRatio = (float)originalImageSize.Width / (float)originalImageSize.Height;

            int width = 0;
            int height = 0;
            // Despite its name, newHeightByWidth is the width allowed by the maximum height, and
            // newWidthByHeight is the height allowed by the maximum width.
            int newHeightByWidth = (int)(maxSize.Height * aspectRatio);
            int newWidthByHeight = (int)(maxSize.Width / aspectRatio);

            // If the width allowed by the height bound is too wide, the width bound decides
            // instead. With an original of 1000x500 (ratio 2.0) and maxSize 400x300, 300 * 2 = 600
            // exceeds 400, so the height is 400 / 2 = 200 and the result is 400x200.
            if (newHeightByWidth > maxSize.Width)
            {
                width = (int)(newWidthByHeight * aspectRatio);
                height = newWidthByHeight;
            }
            else
            {
                // The height bound decides here: with ratio 2.0 and maxSize 800x300 the width is
                // 600, which fits, and the height is 600 / 2 = 300.
                width = newHeightByWidth;
                height = (int)(newHeightByWidth / aspectRatio);
            }
            return new Size(width, height);
        }

        /// <summary>
        /// Turns the link choice into a hyperlink around the selection and shows the matching
        /// detail panel; a cancelled dialog sets the index back to 3, which runs this handler again
        /// and falls into the final branch.
        /// </summary>
        private void imageLinkFlatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (imageLinkFlatComboBox.SelectedIndex == 0) // Link to original
                {
                    ImageElement imageCE = HtmlEditor.Selection.Element as ImageElement;
                    string src = imageCE.src;

                    string linkUrl = null;
                    string filename = Path.GetFileName(src);

                    // Sources that start with http are linked as they are; any other source is
                    // turned into the image protocol link built from its file name alone.
                    if (src.StartsWith("http"))
                    {
                        linkUrl = src;
                    }
                    else
                    {
                        linkUrl = String.Format("{0}{1}", Constants.IMAGE_PROTOCOL, filename); // "image://"
                    }

                    // Wraps the current selection, which is the selected image, in a hyperlink.
                    HtmlEditor.Document.InsertHyperlink(linkUrl);
                    ShowImageOriginalLinkPanel(filename);
                }
                else if (imageLinkFlatComboBox.SelectedIndex == 1) // Link to term
                {
                    // Only one term can be picked, because exactly one link target is needed.
                    LookupTerm dialog = new LookupTerm(domainController, currentArticle);
                    dialog.AllowMultipleSelection = false;

                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        TermEntry entry = dialog.SelectedTermArticle;
                        HtmlEditor.Document.InsertHyperlink(Constants.TERM_PROTOCOL + entry.Id);
                        ShowImageTermLinkPanel(entry.Title);
                    }
                    else
                    {
                        // revert to no link
                        imageLinkFlatComboBox.SelectedIndex = 3;
                    }
                }
                else if (imageLinkFlatComboBox.SelectedIndex == 2) // Link to website
                {
                    InsertWebLink dialog = new InsertWebLink();
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        HtmlEditor.Document.InsertHyperlink(dialog.URL);
                        ShowImageUrlLinkPanel(dialog.URL);
                    }
                    else
                    {
                        // revert to no link
                        imageLinkFlatComboBox.SelectedIndex = 3;
                    }
                }
                else // no link
                {
                    // Every index not handled above, including 3, removes the hyperlink and hides
                    // all link panels.
                    HtmlEditor.Document.RemoveHyperlink();
                    HideAllImageLinkPanels();
                }
            }
            catch (Exception x){}
        }

        private void HideAllImageLinkPanels()
        {
            imageOriginalLinkPanel.Visible = imageUrlLinkPanel.Visible = imageTermLinkPanel.Visible = false;
        }

        /// <summary>
        /// Besides the file name, this shows the original pixel size of the selected image, e.g.
        /// "1000x500".
        /// </summary>
        private void ShowImageOriginalLinkPanel(string filename)
        {
            HideAllImageLinkPanels();
            imageOriginalLinkPanel.Visible = true;
            imageFilenameLabel.Text = filename;
            Size size = GetSelectedImageOriginalSize();
            imageSizeLabel.Text = String.Format("{0}x{1}", size.Width, size.Height);
        }

        private void ShowImageUrlLinkPanel(string href)
        {
            HideAllImageLinkPanels();
            imageUrlLinkPanel.Visible = true;
            imageUrlLinkLabel.Text = href;
        }

        private void ShowImageTermLinkPanel(string termTitle)
        {
            HideAllImageLinkPanels();
            imageTermLinkPanel.Visible = true;
            imageTermLinkLabel.Text = termTitle;
        }

        /// <summary>
        /// The link combo box handler is detached while index 1 is set, because running it would
        /// open the term lookup dialog; only the term panel is updated.
        /// </summary>
        public void UpdateImagePanelForTerm(string termName)
        {
            imageLinkFlatComboBox.SelectedIndexChanged -= imageLinkFlatComboBox_SelectedIndexChanged;
            imageLinkFlatComboBox.SelectedIndex = 1;
            ShowImageTermLinkPanel(termName);
            imageLinkFlatComboBox.SelectedIndexChanged += imageLinkFlatComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Prefills the dialog with the URL currently shown on the panel, then replaces the image's
        /// hyperlink with whatever the user confirms.
        /// </summary>
        private void editImageUrlLinkButton_Click(object sender, EventArgs e)
        {
            InsertWebLink dialog = new InsertWebLink();
            dialog.URL = imageUrlLinkLabel.Text;
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                HtmlEditor.Document.InsertHyperlink(dialog.URL);
                ShowImageUrlLinkPanel(dialog.URL);
            }
        }

        private void editImageTermLinkButton_Click(object sender, EventArgs e)
        {
            LookupTerm dialog = new LookupTerm(domainController, currentArticle);
            dialog.AllowMultipleSelection = false;
            DialogResult dialogResult = dialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                TermEntry entry = dialog.SelectedTermArticle;
                // Unlike the link combo box, which builds the term URL itself, this goes through
                // InsertTermLink with only the id.
                InsertTermLink(entry.Id);
                ShowImageTermLinkPanel(entry.Title);
            }
        }

        /// <summary>
        /// Alt plus a click with exactly one attachment selected inserts a link to it into the
        /// editor, then focus returns to the editor so typing can continue.
        /// </summary>
        private void attachmentsSandGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (attachmentsSandGrid.SelectedElementCount == 1 && ModifierKeys == Keys.Alt)
            {
                AttachmentGridRow attachmentGridRow = attachmentsSandGrid.SelectedElements[0] as AttachmentGridRow;
                // Rows flagged as links keep their full Filename; other rows pass only the file
                // name part of their path.
                AddAttachmentLink(attachmentGridRow.IsLink ? attachmentGridRow.Filename : Path.GetFileName(attachmentGridRow.Filename));
                HtmlEditor.Focus();
            }
        }

        /// <summary>
        /// The same Alt-click shortcut for references, inserting a link by the reference's id.
        /// </summary>
        private void referencesSandGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (referencesSandGrid.SelectedElementCount == 1 && ModifierKeys == Keys.Alt)
            {
                ReferenceGridRow referenceGridRow = (ReferenceGridRow)referencesSandGrid.SelectedElements[0];
                AddReferenceLink(referenceGridRow.Reference.Id);
            }
        }

        /// <summary>
        /// Switches between the raw HTML text box and the design-mode editor, carrying the content
        /// across each way; the event subscriptions made when entering layout view are removed when
        /// leaving it.
        /// </summary>
        public void ToggleView(bool showLayoutView)
        {
            HtmlRichTextBox.SuspendLayout();
            HtmlEditor.SuspendLayout();
            HtmlRichTextBox.Visible = !showLayoutView;
            HtmlEditor.Visible = showLayoutView;
            if (showLayoutView)
            {
                // The text box holds only the inner content, so it is wrapped in a full page with
                // the theme stylesheet and a content div, which the text branch later removes.
                StringBuilder sb = new StringBuilder();
                sb.Append("<html>");
                sb.Append("<head>");
                sb.Append("<link href=\"css/theme.css\" type=\"text/css\" rel=\"stylesheet\">");
                sb.Append("</head>");
                sb.Append("<body>");
                sb.Append("<div id=\"content\">");
                sb.Append(HtmlRichTextBox.Text);
                sb.Append("</div>");
                sb.Append("</body>");
                sb.Append("</html>");
                // The page string is handed to CreateTempFile and its return value is loaded as a
                // URL.
                HtmlEditor.LoadUrl(CreateTempFile(sb.ToString()));
                HtmlEditor.DesignModeEnabled = true;
                // The spell-check handler is attached under the same condition that detaches it
                // below, so the two stay paired while the setting and Word's presence do not
                // change.
                if (Settings.Default.UseWordSpellChecker && IsWordInstalled)
                {
                    HtmlEditor.SpellChecker.WordChecker += SpellChecker_WordChecker;
                }
                HtmlEditor.HtmlElementChanged += HtmlEditor_HtmlElementChanged;
                HtmlEditor.TableBecomesActive += HtmlEditor_TableBecomesActive;
                HtmlEditor.Focus();
            }
            else
            {
                if (Settings.Default.UseWordSpellChecker && IsWordInstalled)
                {
                    HtmlEditor.SpellChecker.WordChecker -= SpellChecker_WordChecker;
                }
                HtmlEditor.HtmlElementChanged -= HtmlEditor_HtmlElementChanged;
                HtmlEditor.TableBecomesActive -= HtmlEditor_TableBecomesActive;

                // Formats the editor's HTML before it is returned to the text box.
                HtmlFormatterOptions options = new HtmlFormatterOptions(' ', 4, 200, true);
                string html = HtmlEditor.GetFormattedHtml(options);
                // The first pattern keeps only what lies between the body tags; ExplicitCapture
                // limits captures to the named groups.
                Regex bodyRegex = new Regex(@"(?<bodyOpen>(<body).*?>)(?<innerBody>.*?)(?<bodyClose>(</body\s*>))",
                                            RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline |
                                            RegexOptions.ExplicitCapture | RegexOptions.Compiled);
                Match bodyMatch = bodyRegex.Match(html);
                if (bodyMatch.Success)
                {
                    html = bodyMatch.Result("${innerBody}");
                    // The second pattern drops everything up to and including the opening content
                    // div that ToggleView added when entering layout view.
                    bodyRegex =
                        new Regex("<div id=\"?content\"?>(?<content>.*)$",
                                  RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    bodyMatch = bodyRegex.Match(html);
                    if (bodyMatch.Success)
                    {
                        html = bodyMatch.Result("${content}");
                        // The wrapper's closing tag is the last </div>, e.g. "<p>a</p></div>"
                        // becomes "<p>a</p>"; if neither pattern matches, the formatted HTML is
                        // kept as it is.
                        int pos = html.LastIndexOf("</div>");
                        if (pos > 0)
                        {
                            html = html.Substring(0, pos);
                        }
                    }
                }
                HtmlRichTextBox.Text = html;
                HtmlRichTextBox.Focus();
            }
            HtmlRichTextBox.ResumeLayout();
            HtmlEditor.ResumeLayout();
        }

        /// <summary>
        /// Each chosen file goes through AddFileOrReference, and a null result means no link is
        /// inserted for that file; the attachment list is refreshed once after the whole batch.
        /// </summary>
        public void InsertNewAttachmentLink()
        {
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                foreach (string filepath in openFileDialog.FileNames)
                {
                    string filename = AddFileOrReference(filepath, false);
                    if (filename != null)
                    {
                        AddAttachmentLink(filename);
                    }
                }
                RefreshAttachments();
                HtmlEditor.Focus();
            }
        }

        /// <summary>
        /// Adds the new reference to the article before linking it in the editor, using the id from
        /// the dialog.
        /// </summary>
        public void InsertNewReferenceLink()
        {
            EditReference dialog = new EditReference();
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                AddReference(dialog.Reference.Id);
                AddReferenceLink(dialog.Reference.Id);
            }
        }

        /// <summary>
        /// Reading the current background color can throw, for example when nothing is selected, so
        /// the dialog then opens with Color.Empty.
        /// </summary>
        public void FormatBackColor()
        {
            Color color = Color.Empty;
            try
            {
                color = HtmlEditor.TextFormatting.BackColor;
            }
            catch (Exception x){}
            colorDialog.Color = color;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                HtmlEditor.TextFormatting.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// The lookup dialog starts with the selected editor text as the term title, and the chosen
        /// term is inserted as a link.
        /// </summary>
        public void InsertTermLinkDialog()
        {
            LookupTerm dialog = new LookupTerm(domainController, currentArticle);
            dialog.AllowMultipleSelection = false;
            dialog.SelectedTermTitle = HtmlEditor.Selection.Text;

            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                TermEntry entry = dialog.SelectedTermArticle;
                InsertTermLink(entry.Id, entry.Title, true);
                Focus();
            }
        }

        /// <summary>
        /// Unlike FormatBackColor, the current foreground color is read without a guard.
        /// </summary>
        public void FormatForeColor()
        {
            Color color = HtmlEditor.TextFormatting.ForeColor;
            colorDialog.Color = color;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                HtmlEditor.TextFormatting.ForeColor = colorDialog.Color;
            }
        }

        private void imagePropertiesMenuButtonItem_Activate(object sender, EventArgs e)
        {
            imagePropertiesDockableWindow.Open(TD.SandDock.WindowOpenMethod.OnScreenActivate);
        }

        /// <summary>
        /// Runs when the editor finishes loading: script elements are removed from the document,
        /// and a spell-check pass is started only in edit mode with the Word spell checker enabled
        /// and installed.
        /// </summary>
        private void HtmlEditor_ReadyStateComplete(object sender, EventArgs e)
        {
            HtmlEditor.SuspendLayout();
            ICollection scripts = HtmlEditor.DocumentProperties.GetElementCollection("script");
            if (scripts != null && scripts.Count > 0)
            {
                foreach (IElement script in scripts)
                {
                    // Passing false to RemoveElement is taken here to keep the script's children;
                    // the layout is suspended until all removals are done.
                    script.ElementDom.RemoveElement(false);
                }
            }

            if (_isEditMode && Settings.Default.UseWordSpellChecker && IsWordInstalled)
            {
                // A background thread is started so this handler can return at once; the thread
                // only hands the check back to the UI thread.
                ThreadStart worker = new ThreadStart(CheckSpellingInBackground);
                Thread workerThread = new Thread(worker) { IsBackground = true };
                workerThread.Start();
            }
            HtmlEditor.ResumeLayout();
        }

        /// <summary>
        /// On the worker thread InvokeRequired is true, so the method queues itself on the UI
        /// thread with BeginInvoke and returns; the second run does the highlighting, because the
        /// editor must be used from the thread that owns it.
        /// </summary>
        private void CheckSpellingInBackground()
        {
            try
            {
                if (InvokeRequired)
                {
                    EmptyDelegate code = CheckSpellingInBackground;
                    BeginInvoke(code, null);
                    return;
                }

                // The red squiggle style is created on first use and then reused for later checks.
                if (spellingHighlightStyle == null) spellingHighlightStyle = new HighLightStyle(new HighlightColor(Color.Red, ColorType.Outline), UnderlineStyle.Squiggle);
                HtmlEditor.SpellChecker.DoWordCheckingHighlights(spellingHighlightStyle, true);
            }
            catch (Exception x){}
        }

        /// <summary>
        /// The table designer is only activated in edit mode, so tables in a read-only view cannot
        /// be restructured.
        /// </summary>
        private void HtmlEditor_TableBecomesActive(TableEventArgs sender)
        {
            if (_isEditMode)
            {
                HtmlEditor.ActivateTableDesigner(tableDesignerProperties);
            }
        }

        private void HtmlEditor_TableBecomesInactive(TableEventArgs sender)
        {
            HtmlEditor.DeactivateTableDesigner();
        }

        /// <summary>
        /// Turns off the table designer once the table formatter no longer has a current table.
        /// </summary>
        private void HtmlEditor_UpdateUI(object sender, EventArgs e)
        {
            if((HtmlEditor.TableFormatter.Table == null) && HtmlEditor.TableDesigner.IsActivated)
            {
                HtmlEditor.DeactivateTableDesigner();
            }
        }

        /// <summary>
        /// Returns the word at the caret, or null when the caret is over blank text.
        /// </summary>
        private string GetTextUnderPointer()
        {
            // first move the text range pointers to the current caret position
            HtmlEditor.TextSelector.MovePointersToCaret();
            // then move the text range to the pointers
            HtmlEditor.TextSelector.MoveRangeToPointers();
            // expanding the empty textrange by one word will result in the word underneath the pointer to be selected
            HtmlEditor.TextSelector.ExpandRange(MoveUnit.Word);
            // fetch the textrange - this will result in a single word
            string text = HtmlEditor.TextSelector.GetTextInRange();

            if (text == null || text.Trim() == String.Empty)
            {
                return null;
            }

            return text;
        }

        /// <summary>
        /// True only for anchors whose href starts with http, https, mailto or file in any letter
        /// case; term, image and other custom protocol links return false.
        /// </summary>
        private bool IsExternalLinkAnchor(IElement element)
        {
            if (element == null || !(element is AnchorElement))
            {
                return false;
            }

            AnchorElement anchorElement = element as AnchorElement;
            string lowerHref = anchorElement.href.ToLower();
            return lowerHref.StartsWith(Uri.UriSchemeHttp) || lowerHref.StartsWith(Uri.UriSchemeHttps)
                || lowerHref.StartsWith(Uri.UriSchemeMailto) || lowerHref.StartsWith(Uri.UriSchemeFile);
        }

        private void HtmlEditor_ShowContextMenu(object sender, ShowContextMenuEventArgs e)
        {
            ShowContextMenu();
        }
    }
}
