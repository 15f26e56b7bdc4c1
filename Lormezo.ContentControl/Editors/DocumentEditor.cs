/*
 * Wraps a rich-text control as the article editor inside an ArticleView. It loads the container's
 * current article from a file, from generated HTML or from controller bytes, and saves it back
 * through the project controller along with image names, target names and a page preview. It also
 * offers formatting, table, list, link, zoom and print commands. EditMode is the central switch:
 * entering it attaches the shared spell checker and throttled selection and change handlers and
 * shows edit-only display options, while leaving it detaches them and makes the control
 * read-and-select. Mouse, key, drag and paste handlers turn typed words, dropped items and
 * clipboard data into hyperlinks, document links, images or project files whose targets use the
 * project's protocol prefixes. Commands report back through the container's OnSelectionChanged or
 * OnFormatChanged, and a static right-clicked hyperlink is shared by the link context-menu
 * commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using log4net;
using System.Threading;
using lormeZo.Service.Contracts.Data;
using System.Globalization;
using TXTextControl;
using DevComponents.DotNetBar;
using System.Diagnostics;
using DevComponents.AdvTree;
using lormeZo.Infrastructure;
using Lormezo.CommonControls;
using System.Drawing;
using Lormezo.Core;
using Lormezo.Core.Search;
using Lormezo.ContentControl.resources;
using System.Drawing.Printing;
using Lormezo.TextControlUtilities;
using System.IO;
using DevComponents.DotNetBar.Rendering;
using TXSpell;
using lormeZo.Outlook9.Interop;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using Lormezo.Utilities;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Runtime.InteropServices;
using Lormezo.ContentControl.Properties;
using lormeZo.Infrastructure.Interfaces;
using File = Lormezo.Core.Serialization.File;

namespace Lormezo.ContentControl.Editors
{
    public class DocumentEditor : UserControl, IEditor, IZoomable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DocumentEditor));

        #region Events

        /// <summary>
        /// Raised from MouseMove with the tooltip text and the link text while the mouse is over a
        /// link, and with both values null once it leaves a link.
        /// </summary>
        public event EventHandler<HyperlinkEventArgs> HoverLink;
        /// <summary>
        /// Raised by OpenHypertextLink with the normalized target, the link text and whether a new
        /// tab is wanted; if no handler is attached, clicking a hyperlink opens nothing.
        /// </summary>
        public event EventHandler<HyperlinkEventArgs> OpenLink;
        /// <summary>
        /// Raised when a clicked document link resolves to a reference, carrying that reference's
        /// Id.
        /// </summary>
        public event EventHandler<ReferenceEventArgs> OpenReference;
        /// <summary>
        /// Raised on a double click, but only while the editor is not in edit mode.
        /// </summary>
        public event EventHandler Edit;

        #endregion

        #region Members

        /// <summary>
        /// Size in pixels of the bitmaps GetFormatGalleryImage draws: the sample text fills the top
        /// half and the style name the bottom half.
        /// </summary>
        private const int GalleryImageWidth = 64;
        private const int GalleryImageHeight = 48;
        /// <summary>
        /// Local dirty flag; textControl_Changed notifies the container only while this is still
        /// false.
        /// </summary>
        protected bool isDirty = false;

        protected bool isEditMode = false;
        /// <summary>
        /// Owning view: supplies the current article and titles, receives selection, format and
        /// change notifications, and owns the context menus and the editor panel.
        /// </summary>
        protected ArticleView container;
        /// <summary>
        /// Set only while FontDialog runs, so FontName and FontSize return no value during the
        /// dialog.
        /// </summary>
        private bool isFontDialogActive = false;

        protected IProjectController projectController;
        /// <summary>
        /// Cached factor from the Dpi property, computed on first use and kept for the editor's
        /// lifetime.
        /// </summary>
        private int? dpi = null;
        /// <summary>
        /// Document-space point where the last accepted DragOver placed the caret; DragDrop
        /// restores it, and DragLeave and DragDrop clear it.
        /// </summary>
        private Point? dragOverInputPosition = null;
        /// <summary>
        /// True from DragEnter or DragOver until DragDrop or DragLeave; InputPositionChanged
        /// ignores caret moves while it is set, because DragOver moves the caret with the mouse.
        /// </summary>
        private bool isDragging = false;
        /// <summary>
        /// Static, so a single value is shared by every DocumentEditor. A right click on a
        /// hyperlink sets it, every mouse click first resets it to null, and RemoveLink, EditLink,
        /// ExecuteLink and CurrentHyperlinkUrl read it.
        /// </summary>
        private static HypertextLink rightMouseClickHyperlink = null;
        /// <summary>
        /// Separators for the auto-link word scans; unlike chars they leave out ':', '?' and '.',
        /// so URLs and e-mail addresses stay one word.
        /// </summary>
        private static char[] wordStopChars = { ',', ';', '!', ' ', '\t', '\n' };
        /// <summary>
        /// Wider separator set used only by GetFirstCharIndexFromIndex.
        /// </summary>
        private static char[] chars = { ',', ';', ':', '!', '?', '.', ' ', '\t', '\n' };
        /// <summary>
        /// Results of the last IncreaseIndent and DecreaseIndent calls. Indent and Outdent do
        /// nothing while the matching flag is false, and only those two calls ever update it.
        /// </summary>
        private bool canIndent = true;
        private bool canOutdent = true;
        /// <summary>
        /// Selection last reported to the container; InputPositionChanged notifies only when start
        /// or length differ from these, and -1 makes the first comparison always differ.
        /// </summary>
        private int lastStart = -1;
        private int lastLength = -1;
        /// <summary>
        /// Timestamps in DateTime ticks, 100 ns each, used to throttle InputPositionChanged and
        /// Changed and to pair a link click with the following MouseDown.
        /// </summary>
        private long lastInputPositionTicks = 0;
        private long lastChangedTicks = 0;
        private long hyperTextLinkClickedTicks = 0;
        /// <summary>
        /// Link from the last HypertextLinkClicked event; MouseUp opens it unless MouseDown has
        /// dropped it as stale.
        /// </summary>
        private HypertextLink clickedHypertextLink;
        /// <summary>
        /// Link under the mouse, typed as TextField so it can hold either a DocumentLink or a
        /// HypertextLink.
        /// </summary>
        private TextField hoverLink = null;
        /// <summary>
        /// Zoom percentage added or removed by each ZoomIn or ZoomOut call.
        /// </summary>
        private static int zoomStep = 25;

        #endregion

        #region Constructor

        /// <summary>
        /// Attaches the status and ruler bars, sets their labels from resources with a trailing
        /// space, and applies display, color and background settings. EditMode is still false here,
        /// so options limited to edit mode start hidden. The static settings subscription keeps
        /// this instance referenced until Dispose removes it.
        /// </summary>
        public DocumentEditor(ArticleView container, IProjectController projectController)
        {
            InitializeComponent();
            this.container = container;
            this.projectController = projectController;
            this.textControl.StatusBar = this.statusBar;
            this.textControl.RulerBar = this.rulerBar;
            statusBar.LineText = DocumentEditorStrings.Line + " ";
            statusBar.ColumnText = DocumentEditorStrings.Column + " ";
            statusBar.PageText = DocumentEditorStrings.Page + " ";
            statusBar.SectionText = DocumentEditorStrings.Section + " ";
            UpdateDisplayVisibility();
            UpdateColorTable();
            // The designer turns spell checking on; it is switched off here and again every time
            // edit mode is left, and entering edit mode does not switch it back on.
            CheckAsYouType = false;
            UpdateBackgroundColor();

            Lormezo.Core.Settings.Default.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);
        }

        #endregion

        /// <summary>
        /// Any assignment, false included, marks the container dirty; only the local flag follows
        /// the assigned value.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                isDirty = value;
                container.IsDirty = true;
            }
        }

        #region Color Table

        /// <summary>
        /// Copies panel, text and separator colors from the Office2007Renderer color table into the
        /// status and ruler bars; under any other renderer both bars keep their current colors.
        /// </summary>
        public void UpdateColorTable()
        {
            if (GlobalManager.Renderer is Office2007Renderer)
            {
                Office2007ColorTable ct = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
                statusBar.DisplayColors.BackColor = ct.LegacyColors.PanelBackground;
                statusBar.DisplayColors.ForeColor = ct.LegacyColors.PanelText;
                statusBar.DisplayColors.BackColorBottom = ct.LegacyColors.PanelBackground2;
                statusBar.DisplayColors.BackColorMiddle = ct.LegacyColors.PanelBackground;
                statusBar.DisplayColors.BackColorTop = ct.LegacyColors.PanelBackground;
                statusBar.DisplayColors.SeparatorColorDark = ct.LegacyColors.ItemSeparatorShade;
                statusBar.DisplayColors.SeparatorColorLight = ct.LegacyColors.ItemSeparator;

                rulerBar.DisplayColors.BackColor = ct.LegacyColors.PanelBackground;
                rulerBar.DisplayColors.ForeColor = ct.LegacyColors.PanelText;
                rulerBar.DisplayColors.GradientBackColor = ct.LegacyColors.PanelBackground2;
                rulerBar.DisplayColors.RulerColor = ct.LegacyColors.ItemBackground2;
                rulerBar.DisplayColors.SeparatorColorDark = ct.LegacyColors.ItemSeparatorShade;
                rulerBar.DisplayColors.SeparatorColorLight = ct.LegacyColors.ItemSeparator;
            }
        }

        #endregion

        #region Display Settings

        /// <summary>
        /// Recomputes the four display options from the settings and the current EditMode; runs on
        /// construction, on every EditMode assignment and when a matching setting changes.
        /// </summary>
        private void UpdateDisplayVisibility()
        {
            ShowControlChars = IsOptionWithEditModeVisible(Lormezo.Core.Settings.Default.ShowControlChars, Lormezo.Core.Settings.Default.ShowControlCharsEditModeOnly);
            ShowDocumentTargetMarkers = IsOptionWithEditModeVisible(Lormezo.Core.Settings.Default.ShowDocumentTargetMarkers, Lormezo.Core.Settings.Default.ShowDocumentTargetMarkersEditModeOnly);
            ShowRuler = IsOptionWithEditModeVisible(Lormezo.Core.Settings.Default.ShowRuler, Lormezo.Core.Settings.Default.ShowRulerEditModeOnly);
            ShowStatusBar = IsOptionWithEditModeVisible(Lormezo.Core.Settings.Default.ShowStatusBar, Lormezo.Core.Settings.Default.ShowStatusBarEditModeOnly);
        }

        /// <summary>
        /// Truth table: option off gives false; option on and not edit-only gives true; option on
        /// and edit-only gives EditMode. For example ShowRuler true with ShowRulerEditModeOnly true
        /// hides the ruler in read mode and shows it in edit mode.
        /// </summary>
        private bool IsOptionWithEditModeVisible(bool option, bool optionOnlyInEditMode)
        {
            if (option)
            {
                if (optionOnlyInEditMode)
                {
                    if (EditMode)
                        return optionOnlyInEditMode;
                    else
                        return false;
                }
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Reacts only to the eight display property names; any other setting change is ignored
        /// here.
        /// </summary>
        void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ShowControlChars" ||
                e.PropertyName == "ShowDocumentTargetMarkers" ||
                e.PropertyName == "ShowRuler" ||
                e.PropertyName == "ShowStatusBar" ||
                e.PropertyName == "ShowControlCharsEditModeOnly" ||
                e.PropertyName == "ShowDocumentTargetMarkersEditModeOnly" ||
                e.PropertyName == "ShowRulerEditModeOnly" ||
                e.PropertyName == "ShowStatusBarEditModeOnly")
            {
                UpdateDisplayVisibility();
            }
        }

        /// <summary>
        /// Starts from the system window color so an empty or null project color keeps it. A string
        /// ColorTranslator cannot parse, or a missing project, throws inside the try and is
        /// swallowed, which also leaves the default color.
        /// </summary>
        public void UpdateBackgroundColor()
        {
            this.textControl.BackColor = SystemColors.Window;
            try
            {
                if (projectController.Project.BackgroundColor != null && projectController.Project.BackgroundColor.Length > 0)
                {
                    this.textControl.BackColor = ColorTranslator.FromHtml(projectController.Project.BackgroundColor);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Switches the control between editing and read-and-select and refreshes the display
        /// options and drop permission. Each assignment of true subscribes InputPositionChanged and
        /// Changed once more, and each false removes one subscription, so each handler stays
        /// attached once only when true and false alternate.
        /// </summary>
        public bool EditMode
        {
            get
            {
                return isEditMode;
            }
            set
            {
                isEditMode = value;
                UpdateDisplayVisibility();
                this.textControl.AllowDrop = isEditMode;
                if (isEditMode)
                {
                    // Layout is suspended only in the edit branch, while both branches resume
                    // layout at the end.
                    this.textControl.SuspendLayout();
                    this.printTextControl.SuspendLayout();
                    this.textControl.EditMode = TXTextControl.EditMode.Edit;
                    InitializeSpellChecker();
                    // The selection is saved here, moved to the start to probe the culture, and
                    // restored afterwards.
                    int start = textControl.Selection.Start;
                    int length = textControl.Selection.Length;
                    textControl.Selection.Start = 0;
                    textControl.Selection.Length = 0;
                    try
                    {
                        // If reading the culture at the start throws, the whole document is given
                        // the current thread culture and the caret is put back at the start before
                        // the saved selection is restored.
                        CultureInfo ci = textControl.Selection.Culture;
                    }
                    catch (Exception)
                    {
                        textControl.SelectAll();
                        textControl.Selection.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                        textControl.Selection.Start = 0;
                        textControl.Selection.Length = 0;
                    }
                    textControl.Selection.Start = start;
                    textControl.Selection.Length = length;
                    // The else branch can remove these with new delegate instances because
                    // delegates compare equal by target and method.
                    textControl.InputPositionChanged += new EventHandler(textControl_InputPositionChanged);
                    textControl.Changed += new EventHandler(textControl_Changed);
                    // The bars are attached again on every entry to edit mode, as the constructor
                    // already did once.
                    textControl.StatusBar = this.statusBar;
                    textControl.RulerBar = this.rulerBar;
                    // Pending window messages are processed before the container reads the new
                    // selection and format state.
                    Application.DoEvents();
                    container.OnSelectionChanged();
                }
                else
                {
                    // Leaving edit mode turns spell checking off and stops the throttled
                    // notifications before the control becomes read-and-select.
                    CheckAsYouType = false;
                    textControl.InputPositionChanged -= new EventHandler(textControl_InputPositionChanged);
                    textControl.Changed -= new EventHandler(textControl_Changed);
                    textControl.EditMode = TXTextControl.EditMode.ReadAndSelect;
                }
                textControl.ResumeLayout();
                printTextControl.ResumeLayout();
            }
        }

        /// <summary>
        /// The spell checker is a shared singleton. The first editor to enter edit mode attaches it
        /// through an action handed to a modal progress box, and that action also marks the
        /// singleton as initialized; later editors only attach the shared instance directly.
        /// </summary>
        private void InitializeSpellChecker()
        {
            if (!DocumentSpellChecker.Current.IsInitializedWithControl)
            {
                log.Debug("Setting spell checker...");
                CirculaProgressMessageBox progressBox = new CirculaProgressMessageBox(DocumentEditorStrings.SpellChecker, DocumentEditorStrings.LoadDictionaries, () =>
                {
                    textControl.SpellChecker = DocumentSpellChecker.Current.SpellChecker;
                    DocumentSpellChecker.Current.IsInitializedWithControl = true;
                });
                progressBox.ShowDialog();
                log.Debug("Spell checker set.");
            }
            else
            {
                textControl.SpellChecker = DocumentSpellChecker.Current.SpellChecker;
            }
        }

        #region Methods

        /// <summary>
        /// Hides Control.Focus and returns nothing; focus goes to the inner text control rather
        /// than to this user control.
        /// </summary>
        public void Focus()
        {
            textControl.Focus();
        }

        /// <summary>
        /// Loads the file and places the image beside the caret. The offset runs from the first
        /// character of the caret's paragraph to the right edge of the caret character: paragraph
        /// start at Left 1440, Top 2880 and caret character at Left 3000, Width 120, Top 2880 give
        /// (1680, 0). With no text, or the caret at or past the end, the image goes in
        /// left-aligned. Image.FromFile errors reach the caller.
        /// </summary>
        public void InsertImage(string filename)
        {
            System.Drawing.Image loadImage = System.Drawing.Image.FromFile(filename);
            TXTextControl.Image textControlImage = new TXTextControl.Image(loadImage);
            int position = textControl.Selection.Start;
            if (textControl.TextChars.Count > 0 && position < textControl.TextChars.Count && textControl.TextChars[position] != null &&
                textControl.Paragraphs.GetItem(position) != null)
            {
                Rectangle rectNew = textControl.TextChars[position].Bounds;
                Rectangle rectOld = textControl.TextChars[textControl.Paragraphs.GetItem(position).Start].Bounds;
                // When the paragraph starts one position after the caret, that first character's
                // own bounds are used for both rectangles, so the offset is only that character's
                // width.
                if (textControl.Paragraphs.GetItem(position).Start == position + 1)
                    rectNew = rectOld;
                Point ptInsert = new Point(rectNew.Left - rectOld.Left + rectNew.Width, rectNew.Top - rectOld.Top);
                textControl.Images.Add(textControlImage, ptInsert, -1, ImageInsertionMode.MoveWithText);
            }
            else
                textControl.Images.Add(textControlImage, TXTextControl.HorizontalAlignment.Left, -1, ImageInsertionMode.MoveWithText);
        }

        /// <summary>
        /// Inserts the image as a character at the input position and moves the selection one past
        /// it; fitting to the page depends on FitImageToPageAfterPaste. Errors are logged and shown
        /// in a message box rather than thrown.
        /// </summary>
        public void InsertImageOld(string filename)
        {
            try
            {
                TXTextControl.Image textControlImage = new TXTextControl.Image(filename, 0);
                int position = textControl.Selection.Start;
                textControl.Images.Add(textControlImage, textControl.InputPosition.TextPosition);
                if (Lormezo.Core.Settings.Default.FitImageToPageAfterPaste)
                {
                    FitImageToPage(textControlImage);
                }
                textControl.Selection.Start = position + 1;
            }
            catch (Exception exc)
            {
                log.Error("Exception in InsertImage " + filename, exc);
                MessageBoxEx.Show(this, String.Format(DocumentEditorStrings.InsertImageError, Path.GetFileName(filename), exc.Message), DocumentEditorStrings.InsertImageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Scales an image uniformly to fit the section's printable area, testing width first and
        /// height only if the width fits. The scale is the printable width (page width minus both
        /// side margins) divided by image width over Dpi, as a percent: printable 9000 against
        /// 12000 gives 75 for both axes. Images within both limits keep their scaling.
        /// </summary>
        private void FitImageToPage(TXTextControl.Image image)
        {
            SectionFormat format = textControl.Sections.GetItem().Format;
            if (image.Size.Width / Dpi >= format.PageSize.Width - format.PageMargins.Left - format.PageMargins.Right)
            {
                double dScale = (format.PageSize.Width - format.PageMargins.Left - format.PageMargins.Right) / (float)(image.Size.Width / Dpi) * 100;
                image.VerticalScaling = Convert.ToInt32(dScale);
                image.HorizontalScaling = Convert.ToInt32(dScale);
            }
            else if (image.Size.Height / Dpi >= format.PageSize.Height - format.PageMargins.Top - format.PageMargins.Bottom)
            {
                double dScale = (format.PageSize.Height - format.PageMargins.Top - format.PageMargins.Bottom) / (float)(image.Size.Height / Dpi) * 100;
                image.VerticalScaling = Convert.ToInt32(dScale);
                image.HorizontalScaling = Convert.ToInt32(dScale);
            }
        }

        public void InsertPageBreak()
        {
            InsertBreak(BreakKind.PageBreak);
        }

        public void InsertTextBreak()
        {
            InsertBreak(BreakKind.TextBreak);
        }

        /// <summary>
        /// Replaces the selection with text, by default followed by a space. With a font name, only
        /// one character takes that font: the start is stepped back 2 with the space or 1 without
        /// it. Inserting "X" at 10 with a space leaves the caret at 12, so position 10 is selected
        /// and formatted, and the caret then goes back to 12.
        /// </summary>
        public void InsertText(string text, string fontname = null, bool appendSpace = true)
        {
            if (appendSpace)
            {
                text += " ";
            }
            this.textControl.Selection.Text = text;
            if (fontname != null)
            {
                int start1 = this.textControl.Selection.Start;
                this.textControl.Selection.Start = this.textControl.Selection.Start - (appendSpace ? 2 : 1);
                this.textControl.Selection.Length = 1;
                this.textControl.Selection.FontName = fontname;
                this.textControl.Selection.Length = 0;
                this.textControl.Selection.Start = start1;
            }
        }

        /// <summary>
        /// Inserts the control character for a page, column or text break, or adds a section for
        /// the two section kinds. It then scrolls so the input position sits near the top, offset
        /// by the top margin (cast to int before the multiplication) times Dpi, and marks the
        /// editor dirty.
        /// </summary>
        private void InsertBreak(BreakKind kind)
        {
            switch (kind)
            {
                case BreakKind.PageBreak:
                    textControl.Selection.Text = "\f";// "\x000C"; // Page Break character
                    break;
                case BreakKind.ColumnBreak:
                    textControl.Selection.Text = "\xe";// "\x000E"; // Column Break character
                    break;
                case BreakKind.TextBreak:
                    textControl.Selection.Text = "\x000B"; // Text Break character
                    break;
                case BreakKind.SectionAtNewPageBreak:
                    textControl.Sections.Add(SectionBreakKind.BeginAtNewPage);
                    break;
                case BreakKind.SectionAtNewLineBreak:
                    textControl.Sections.Add(SectionBreakKind.BeginAtNewLine);
                    break;
            }
            textControl.ScrollLocation = new Point(textControl.ScrollLocation.X, textControl.InputPosition.Location.Y - (int)textControl.Sections.GetItem().Format.PageMargins.Top * Dpi);
            IsDirty = true;
        }

        /// <summary>
        /// Marks the editor dirty only when the dialog is confirmed; focus returns to the text
        /// either way, and TabDialog follows the same pattern.
        /// </summary>
        public void ParagraphFormatDialog()
        {
            if (this.textControl.ParagraphFormatDialog() == DialogResult.OK)
            {
                IsDirty = true;
            }
            this.textControl.Focus();
        }

        public void TabDialog()
        {
            if (this.textControl.TabDialog() == DialogResult.OK)
            {
                IsDirty = true;
            }
            this.textControl.Focus();
        }

        public string ArticleId
        {
            get
            {
                return container.CurrentArticle.Id;
            }
        }

        /// <summary>
        /// Shorthand that keeps the trailing space and adds no target name.
        /// </summary>
        public void InsertArticleLink(string articleId, string text)
        {
            InsertArticleLink(articleId, text, true);
        }

        /// <summary>
        /// The link text is the given text, replaced by the selected text when something is
        /// selected, and the selection is deleted first. A named target in the current article
        /// becomes an internal document link. Anything else becomes a hyperlink to TERM_PROTOCOL
        /// plus the id, with "#" and the target name appended: id "a1" with target "intro" gives
        /// TERM_PROTOCOL + "a1#intro".
        /// </summary>
        public void InsertArticleLink(string articleId, string text, bool appendSpace, string targetName = null)
        {
            
            String t = "";
            string url = String.Empty;
            if (text != null && text.Length > 0)
                t = text;
            if (this.textControl.Selection.Length > 0)
            {
                t = this.textControl.Selection.Text;
                this.textControl.Selection.Text = "";
            }
            if (articleId == container.CurrentArticle.Id && !string.IsNullOrEmpty(targetName))
            {
                HyperlinkTools.InsertDocumentLink(this.textControl, t, targetName);
            }
            else
            {
                url = Constants.TERM_PROTOCOL + articleId;
                if (!string.IsNullOrEmpty(targetName)) {
                    url += "#" + targetName;
                }
                HyperlinkTools.InsertHyperlink(this.textControl, t, url, appendSpace);
            }
        }

        /// <summary>
        /// Builds the same URL form as InsertArticleLink and rewrites the target of the hyperlink
        /// at the input position; if no hyperlink is there, nothing changes.
        /// </summary>
        public void EditArticleLink(string articleId, string targetName = null)
        {
            string url = Constants.TERM_PROTOCOL + articleId;
            if (!string.IsNullOrEmpty(targetName))
            {
                url += "#" + targetName;
            }
            // if we are here there should be a selection
            TXTextControl.HypertextLink hyperlink = this.textControl.HypertextLinks.GetItem();
            if (hyperlink != null)
            {
                hyperlink.Target = url;
            }
        }

        public bool CanUndo
        {
            get
            {
                return this.textControl.CanUndo;
            }
        }

        public bool CanRedo
        {
            get
            {
                return this.textControl.CanRedo;
            }
        }

        public bool CanCopy
        {
            get
            {
                return this.textControl.CanCopy;
            }
        }

        /// <summary>
        /// Cut and delete availability are both taken from the control's CanCopy.
        /// </summary>
        public bool CanCut
        {
            get
            {
                return this.textControl.CanCopy;
            }
        }

        public bool CanDelete
        {
            get
            {
                return this.textControl.CanCopy;
            }
        }

        /// <summary>
        /// True when the control can paste or the clipboard holds a file list, which Paste turns
        /// into inserted files. Clipboard access can throw, for instance while another process
        /// holds the clipboard, and that case reads as false.
        /// </summary>
        public bool CanPaste
        {
            get
            {
                try
                {
                    return this.textControl.CanPaste || Clipboard.ContainsFileDropList();
                }
                catch (Exception)
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Cut, Undo and Redo notify the container so its state refreshes; Copy leaves the document
        /// unchanged and sends no notification.
        /// </summary>
        public void Cut()
        {
            this.textControl.Cut();
            container.OnSelectionChanged();
        }

        public void Copy()
        {
            this.textControl.Copy();
        }

        /// <summary>
        /// Deletes by replacing the selection with an empty string.
        /// </summary>
        public void Delete()
        {
            this.textControl.Selection.Text = "";
        }
        /// <summary>
        /// Replaces the selection with the clipboard's plain text, so any clipboard formatting is
        /// dropped.
        /// </summary>
        public void PasteAsText()
        {
            this.textControl.Selection.Text = Clipboard.GetText();
        }

        public void Undo()
        {
            this.textControl.Undo();
            container.OnSelectionChanged();
        }

        public void Redo()
        {
            this.textControl.Redo();
            container.OnSelectionChanged();
        }

        /// <summary>
        /// The getters here read the input format and turn a null value into false. Unlike the
        /// other character flags, this setter also writes single or no underline directly to the
        /// selection.
        /// </summary>
        public bool Underline
        {
            get
            {
                return textControl.InputFormat.Underline ?? false;
            }
            set
            {
                textControl.InputFormat.Underline = value;
                if (value)
                    textControl.Selection.Underline = FontUnderlineStyle.Single;
                else
                    textControl.Selection.Underline = FontUnderlineStyle.None;
                container.OnFormatChanged();
            }
        }

        public bool Strikeout
        {
            get
            {
                return textControl.InputFormat.Strikeout ?? false;
            }
            set
            {
                textControl.InputFormat.Strikeout = value;
                container.OnFormatChanged();
            }
        }

        public bool Bold
        {
            get
            {
                return textControl.InputFormat.Bold ?? false;
            }
            set
            {
                textControl.InputFormat.Bold = value;
                container.OnFormatChanged();
            }
        }

        public bool Italic
        {
            get
            {
                return textControl.InputFormat.Italic ?? false;
            }
            set
            {
                textControl.InputFormat.Italic = value;
                container.OnFormatChanged();
            }
        }

        /// <summary>
        /// True only when bold, italic and underline are all off and the style is "[Normal]" or the
        /// project's standard style. Assigning false does nothing; assigning true clears the three
        /// flags and picks the standard style if the document defines it, otherwise "[Normal]".
        /// </summary>
        public bool Normal
        {
            get
            {
                return !this.Bold && !this.Italic && !this.Underline && (CurrentFormat == "[Normal]" || CurrentFormat == projectController.Project.FormatStyleStandard);
            }
            set
            {
                if (value)
                {
                    this.Bold = this.Italic = this.Underline = false;
                    if (textControl.ParagraphStyles.GetItem(projectController.Project.FormatStyleStandard) != null)
                    {
                        this.CurrentFormat = projectController.Project.FormatStyleStandard;
                    }
                    else
                    {
                        this.CurrentFormat = "[Normal]";
                    }
                    container.OnFormatChanged();
                }
            }
        }

        /// <summary>
        /// The alignment setters report a selection change, while the character formatting setters
        /// report a format change.
        /// </summary>
        public bool ParagraphLeft
        {
            get
            {
                return textControl.InputFormat.LeftAligned ?? false;
            }
            set
            {
                textControl.InputFormat.LeftAligned = value;
                container.OnSelectionChanged();
            }
        }

        public bool ParagraphJustify
        {
            get
            {
                return textControl.InputFormat.Justified ?? false;
            }
            set
            {
                textControl.InputFormat.Justified = value;
                container.OnSelectionChanged();
            }
        }

        public bool ParagraphRight
        {
            get
            {
                return textControl.InputFormat.RightAligned ?? false;
            }
            set
            {
                textControl.InputFormat.RightAligned = value;
                container.OnSelectionChanged();
            }
        }

        public bool ParagraphCenter
        {
            get
            {
                return textControl.InputFormat.Centered ?? false;
            }
            set
            {
                textControl.InputFormat.Centered = value;
                container.OnSelectionChanged();
            }
        }

        /// <summary>
        /// Adds a table at the input position and marks the editor dirty only when the control
        /// reports success.
        /// </summary>
        public void InsertTable()
        {
            if (this.textControl.Tables.Add())
            {
                IsDirty = true;
            }
        }

        public void TableProperties()
        {
            textControl.TableFormatDialog();
        }

        /// <summary>
        /// The row and column commands act on the table that holds the input position.
        /// </summary>
        public void TableInsertRowBelow()
        {
            textControl.Tables.GetItem().Rows.Add(TXTextControl.TableAddPosition.After, 1);
        }

        public void TableInsertRowAbove()
        {
            textControl.Tables.GetItem().Rows.Add(TXTextControl.TableAddPosition.Before, 1);
        }

        public void TableDeleteRow()
        {
            textControl.Tables.GetItem().Rows.Remove();
        }

        public void TableInsertColumnRight()
        {
            textControl.Tables.GetItem().Columns.Add(TXTextControl.TableAddPosition.After);
        }

        public void TableInsertColumnLeft()
        {
            textControl.Tables.GetItem().Columns.Add(TXTextControl.TableAddPosition.Before);
        }

        public void TableDeleteColumn()
        {
            textControl.Tables.GetItem().Columns.Remove();
        }

        /// <summary>
        /// True when the input position lies inside a table.
        /// </summary>
        public bool IsTableSelected
        {
            get
            {
                return textControl.Tables.GetItem() != null;
            }
        }

        public void DeleteTable()
        {
            textControl.Tables.Remove();
        }

        /// <summary>
        /// Does nothing while canIndent is false; otherwise the flag takes IncreaseIndent's result,
        /// so a call that cannot indent further makes later Indent calls do nothing as well.
        /// </summary>
        public void Indent()
        {
            if (this.CanIndent)
            {
                this.canIndent = this.textControl.Selection.IncreaseIndent();
                container.OnFormatChanged();
            }
        }

        public void Outdent()
        {
            if (this.CanOutdent)
            {
                this.canOutdent = this.textControl.Selection.DecreaseIndent();
                container.OnFormatChanged();
            }
        }

        public bool CanIndent
        {
            get
            {
                return this.canIndent;
            }
        }

        public bool CanOutdent
        {
            get
            {
                return this.canOutdent;
            }
        }

        /// <summary>
        /// Reads the selection's formatting style name. The setter works only in edit mode and
        /// applies only a paragraph style that exists and differs from the current one; in edit
        /// mode focus returns to the text even when nothing changes.
        /// </summary>
        public string CurrentFormat
        {
            get
            {
                return this.textControl.Selection.FormattingStyle;
            }
            set
            {
                if (isEditMode)
                {
                    if (CurrentFormat != value && textControl.ParagraphStyles.GetItem(value) != null)
                    {
                        this.textControl.Selection.FormattingStyle = value;
                        container.OnFormatChanged();
                    }
                    this.textControl.Focus();
                }
            }
        }
        public bool IsFontDialogActive
        {
            get
            {
                return isFontDialogActive;
            }
        }
        /// <summary>
        /// While the dialog is open the flag makes FontName return null and FontSize 0, so callers
        /// polling them meanwhile read no values. The container is told about the format change
        /// after the dialog closes, and exceptions are swallowed.
        /// </summary>
        public void FontDialog()
        {
            try
            {
                isFontDialogActive = true;
                this.textControl.FontDialog();
                this.textControl.Focus();
                isFontDialogActive = false;
                container.OnFormatChanged();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// The setter changes the selection font only in edit mode and only when the name differs;
        /// the getter returns null while the font dialog is open.
        /// </summary>
        public string FontName
        {
            get
            {
                if (!isFontDialogActive)
                {
                    return this.textControl.Selection.FontName;
                }
                return null;
            }
            set
            {
                if (isEditMode && this.textControl.Selection.FontName != value)
                {
                    this.textControl.Selection.FontName = value;
                    this.textControl.Focus();
                }
            }
        }
        /// <summary>
        /// The control keeps sizes in twips, 20 per point: 240 reads as 12, and setting 11 writes
        /// 220. The division truncates, so 250 also reads as 12. The setter works only in edit mode
        /// and only for a different size.
        /// </summary>
        public int FontSize
        {
            get
            {
                if (!isFontDialogActive)
                {
                    return (int)(this.textControl.Selection.FontSize / 20);
                }
                return 0;
            }
            set
            {
                if (isEditMode && value != FontSize)
                {
                    this.textControl.Selection.FontSize = (int)(value * 20);
                }
            }
        }

        /// <summary>
        /// Paragraph style names in collection order without duplicates; if enumeration throws, the
        /// error is logged and the names gathered so far are returned.
        /// </summary>
        public List<string> AvailableFormats
        {
            get
            {
                List<string> formats = new List<string>();
                try
                {
                    foreach (TXTextControl.ParagraphStyle ps in textControl.ParagraphStyles)
                    {
                        if (!formats.Contains(ps.Name))
                            formats.Add(ps.Name);
                    }
                }
                catch (Exception exc)
                {
                    log.Error("Exception in AvailableFormats", exc);
                }
                return formats;
            }
        }

        /// <summary>
        /// Any control mode other than page view and floating text reads as Normal. The setter
        /// leaves the control unchanged for an unknown value but still refreshes the panel padding.
        /// </summary>
        public ViewMode ViewMode
        {
            get
            {
                if (this.textControl.ViewMode == TXTextControl.ViewMode.PageView)
                {
                    return ViewMode.PageView;
                }
                else if (this.textControl.ViewMode == TXTextControl.ViewMode.FloatingText)
                {
                    return ViewMode.FloatingText;
                }
                else
                {
                    return ViewMode.Normal;
                }
            }
            set
            {
                if (value == Lormezo.ContentControl.ViewMode.Normal)
                {
                    this.textControl.ViewMode = TXTextControl.ViewMode.Normal;
                }
                else if (value == Lormezo.ContentControl.ViewMode.PageView)
                {
                    this.textControl.ViewMode = TXTextControl.ViewMode.PageView;
                }
                else if (value == Lormezo.ContentControl.ViewMode.FloatingText)
                {
                    this.textControl.ViewMode = TXTextControl.ViewMode.FloatingText;
                }

                UpdateViewPanel();
            }
        }

        /// <summary>
        /// Page view gets no padding in the container's editor panel; the other modes get 10 pixels
        /// on the left and the top.
        /// </summary>
        public void UpdateViewPanel()
        {
            if (this.ViewMode == ViewMode.PageView)
            {
                container.EditorPanel.Padding = new Padding(0, 0, 0, 0);
            }
            else
            {
                container.EditorPanel.Padding = new Padding(10, 10, 0, 0);
            }
        }

        /// <summary>
        /// The setter acts only in edit mode and only for a different color, and reports the change
        /// as a selection change; TextBackColor works the same way.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return this.textControl.Selection.ForeColor;
            }
            set
            {
                if (isEditMode && this.textControl.Selection.ForeColor != value)
                {
                    this.textControl.Selection.ForeColor = value;
                    container.OnSelectionChanged();
                }
            }
        }

        public Color TextBackColor
        {
            get
            {
                return this.textControl.Selection.TextBackColor;
            }
            set
            {
                if (isEditMode && this.textControl.Selection.TextBackColor != value)
                {
                    this.textControl.Selection.TextBackColor = value;
                    container.OnSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Seeds the shared color dialog with the selection's color; the chosen color goes through
        /// ForeColor, so an unchanged color has no effect.
        /// </summary>
        public void ShowForeColorDialog()
        {
            if (isEditMode)
            {
                this.colorDialog.Color = ForeColor;
                if (this.colorDialog.ShowDialog() == DialogResult.OK)
                {
                    ForeColor = colorDialog.Color;
                }
            }
        }

        public void ShowBackColorDialog()
        {
            if (isEditMode)
            {
                this.colorDialog.Color = TextBackColor;
                if (this.colorDialog.ShowDialog() == DialogResult.OK)
                {
                    TextBackColor = colorDialog.Color;
                }
            }
        }

        /// <summary>
        /// Find works in both modes, while Replace is offered only in edit mode.
        /// </summary>
        public void Find()
        {
            textControl.Find();
        }

        public void Replace()
        {
            if (isEditMode)
            {
                textControl.Replace();
            }
        }

        /// <summary>
        /// Uses the common file dialog where the platform supports it and the classic dialog
        /// otherwise, then loads the file into the selection with the stream type TextControlHelper
        /// picks from its extension. Cancelling leaves filename null, so nothing happens; load
        /// errors are shown and logged.
        /// </summary>
        public void InsertDocument()
        {
            if (isEditMode)
            {
                string filename = null;
                if (CommonFileDialog.IsPlatformSupported)
                {
                    CommonOpenFileDialog ofd = new CommonOpenFileDialog();
                    ofd.Filters.Add(new CommonFileDialogFilter(DocumentEditorStrings.AllImportDocFormats, "*.docx, *.doc, *.rtf, *.txt, *.htm, *.html"));
                    ofd.Filters.Add(new CommonFileDialogFilter(DocumentEditorStrings.WordprocessingML, "*.docx"));
                    ofd.Filters.Add(new CommonFileDialogFilter(DocumentEditorStrings.MSWord, "*.doc"));
                    ofd.Filters.Add(new CommonFileDialogFilter(DocumentEditorStrings.RTF, "*.rtf"));
                    ofd.Filters.Add(new CommonFileDialogFilter(DocumentEditorStrings.TXT, "*.txt"));
                    ofd.Filters.Add(new CommonFileDialogFilter(DocumentEditorStrings.HTML, "*.htm, *.html"));
                    if (ofd.ShowDialog() == CommonFileDialogResult.Ok)
                    {
                        filename = ofd.FileName;
                    }
                }
                else
                {
                    var ofd = new OpenFileDialog();
                    // Classic filter entries are "label|patterns" pairs; the first pair shows
                    // AllImportDocFormats and matches all six extensions at once.
                    ofd.Filter = String.Format("{0}|*.docx;*.doc;*.rtf;*.txt;*.htm;*.html|{1} (*.docx)|*.docx|{2} (*.doc)|*.doc|{3} (*.rtf)|*.rtf|{4} (*.txt)|*.txt|{5} (*.htm, *.html)|*.htm;*.html", DocumentEditorStrings.AllImportDocFormats, DocumentEditorStrings.WordprocessingML, DocumentEditorStrings.MSWord, DocumentEditorStrings.RTF, DocumentEditorStrings.TXT, DocumentEditorStrings.HTML);
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        filename = ofd.FileName;
                    }
                }

                if (!string.IsNullOrEmpty(filename))
                {
                    try
                    {
                        // Opened read-only while allowing other readers at the same time.
                        using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            this.textControl.Selection.Load(fs, TextControlHelper.GetStreamTypeForFilename(filename));
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageBoxEx.Show(this, String.Format(DocumentEditorStrings.InsertDocumentError, exc.Message), DocumentEditorStrings.InsertDocumentTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        log.Error("Exception in InsertDocument: ", exc);
                    }
                }
            }
        }

        /// <summary>
        /// The dialog receives the text control and performs the insertion there; only available in
        /// edit mode.
        /// </summary>
        public void InsertHyperlink()
        {
            if (isEditMode)
            {
                InsertHyperlink dialog = new InsertHyperlink(textControl, projectController);
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Picks a folder (with the common dialog, shell items are allowed too) and inserts a
        /// hyperlink to it. A UNC path gets CIFS_PROTOCOL prefixed, so \\host\share becomes
        /// CIFS_PROTOCOL + "\\host\share"; local paths are used unchanged. The link text is the
        /// path, or the selected text, which is removed first.
        /// </summary>
        public void InsertFolderLink()
        {
            if (isEditMode)
            {
                string folder = null;
                if (CommonFileDialog.IsPlatformSupported)
                {
                    CommonOpenFileDialog ofd = new CommonOpenFileDialog();
                    ofd.EnsureReadOnly = true;
                    ofd.IsFolderPicker = true;
                    ofd.AllowNonFileSystemItems = true;
                    if (ofd.ShowDialog() == CommonFileDialogResult.Ok)
                    {
                        folder = ofd.FileAsShellObject.ParsingName;
                    }
                }
                else
                {
                    var ofd = new FolderBrowserDialog();
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        folder = ofd.SelectedPath;
                    }
                }
                if (!string.IsNullOrEmpty(folder))
                {
                    string url = folder;
                    if (url.StartsWith(@"\\"))
                    {
                        url = Constants.CIFS_PROTOCOL + url;
                    }
                    string t = folder;
                    if (this.textControl.Selection.Length > 0)
                    {
                        t = this.textControl.Selection.Text;
                        this.textControl.Selection.Text = "";
                    }
                    TXTextControl.HypertextLink hyperlink = new TXTextControl.HypertextLink(t, url);
                    HyperlinkTools.InsertHyperlink(this.textControl, hyperlink, true);
                }
            }
        }

        /// <summary>
        /// Scrolls to the first target with exactly that name; an unknown name does nothing.
        /// </summary>
        public void ScrollToTarget(string targetName)
        {
            foreach (DocumentTarget targetMarker in textControl.DocumentTargets)
            {
                if (targetMarker.TargetName == targetName)
                {
                    targetMarker.ScrollTo();
                    break;
                }
            }
        }

        /// <summary>
        /// Adds a document target with the name from the dialog, and only when the dialog is
        /// confirmed.
        /// </summary>
        public void InsertTarget()
        {
            InsertTarget dialog = new InsertTarget(this.textControl);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                DocumentTarget target = new DocumentTarget(dialog.TargetName);
                this.textControl.DocumentTargets.Add(target);
            }
        }

        public void ListFormatDialog()
        {
            if (isEditMode)
            {
                this.textControl.ListFormatDialog();
                this.textControl.Focus();
            }
        }

        /// <summary>
        /// Toggles numbering: a selection whose list type is not numbered becomes an
        /// arabic-numbered list with hanging indent 360, and a numbered one loses its list type.
        /// ListFormatBullets toggles bullets the same way.
        /// </summary>
        public void ListFormatArabicNumbers()
        {
            if (isEditMode)
            {
                if (this.textControl.Selection.ListFormat.Type != ListType.Numbered)
                {
                    this.textControl.Selection.ListFormat.Type = ListType.Numbered;
                    this.textControl.Selection.ListFormat.HangingIndent = 360;
                    this.textControl.Selection.ListFormat.NumberFormat = NumberFormat.ArabicNumbers;
                }
                else
                {
                    this.textControl.Selection.ListFormat.Type = ListType.None;
                }
                container.OnFormatChanged();
            }
        }

        public bool IsListFormatNumbered
        {
            get
            {
                return this.textControl.Selection.ListFormat.Type == ListType.Numbered;
            }
        }

        public bool IsListFormatBullets
        {
            get
            {
                return this.textControl.Selection.ListFormat.Type == ListType.Bulleted;
            }
        }

        public void ListFormatBullets()
        {
            if (isEditMode)
            {
                if (this.textControl.Selection.ListFormat.Type != ListType.Bulleted)
                {
                    this.textControl.Selection.ListFormat.Type = ListType.Bulleted;
                    this.textControl.Selection.ListFormat.HangingIndent = 360;
                }
                else
                {
                    this.textControl.Selection.ListFormat.Type = ListType.None;
                }
                container.OnFormatChanged();
            }
        }

        public bool TableGridLinesVisible
        {
            get
            {
                return this.textControl.Tables.GridLines;
            }
            set
            {
                if (textControl != null && textControl.Tables != null)
                    textControl.Tables.GridLines = value;
            }
        }

        /// <summary>
        /// Loads the current version of the article.
        /// </summary>
        public void LoadArticle()
        {
            LoadArticle(null);
        }

        /// <summary>
        /// Clears the control and loads the container's current article, capturing the template
        /// styles first and reapplying them afterwards. File projects read the file for the
        /// version, where null means the current one; other controllers supply bytes, and only
        /// RichText loads. Attachment links are then realigned, tiny HTML images fixed and undo
        /// cleared. Exceptions are only logged.
        /// </summary>
        public void LoadArticle(System.Version version)
        {
            try
            {
                textControl.Clear();

                TemplateStyles ts = TextControlHelper.LoadTemplateStyles(textControl, projectController);

                if (projectController is FileProjectController)
                {
                    string fullname = ((FileProjectController)projectController).GetArticleContentFullname(container.CurrentArticle, version);
                    // A missing content file leaves the control empty and shows no message.
                    if (System.IO.File.Exists(fullname))
                    {
                        // For HTML articles the file only has to exist, because the content comes
                        // from HTMLRenderer; relative paths resolve against the project's
                        // BaseDirectory property.
                        if (container.CurrentArticle.Format == ArticleFormat.Html)
                        {
                            string html = HTMLRenderer.GenerateHtmlForArticle(container.CurrentArticle, projectController);
                            html = HTMLRenderer.ConvertSpecialCharacters(html);
                            TXTextControl.LoadSettings loadSettings = new LoadSettings();
                            loadSettings.DocumentBasePath = projectController.Properties["BaseDirectory"].ToString();

                            try
                            {
                                this.textControl.Load(html, StringStreamType.HTMLFormat, loadSettings);
                            }
                            catch (Exception hexc)
                            {
                                log.Error("Exception in LoadArticle:", hexc);

                                // HTML load errors are logged and, unless the setting hides them,
                                // explained in a dialog; the control keeps whatever did load.
                                if (!Lormezo.Core.Settings.Default.HideHtmlLoadErrorMessage)
                                {
                                    HtmlLoadErrorMessage hlem = new HtmlLoadErrorMessage();
                                    hlem.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            // Stream types per article format, as print and folder export read them too.
                            BinaryStreamType streamType = TextControlHelper.GetBinaryStreamType(container.CurrentArticle.Format);
                            try
                            {
                                byte[] content = System.IO.File.ReadAllBytes(fullname);
                                // An empty file leaves the document empty without an error.
                                if (content.Length > 0)
                                {
                                    try
                                    {
                                        this.textControl.Load(content, streamType);
                                    }
                                    catch (Exception ex)
                                    {
                                        // at this point sometimes TXTextControl reports an error but in the background the content is loaded
                                        // that seems to depend on the content actually
                                        if (ex.Message.Contains("(01-1D02)"))
                                        {
                                            // Retries once with the same bytes; a second failure
                                            // goes to the surrounding catch and its message box.
                                            this.textControl.Load(content, streamType);
                                        }
                                        else
                                        {
                                            // Any other load error is rethrown to the handler
                                            // below, which shows it together with the article
                                            // title.
                                            throw ex;
                                        }
                                    }
                                }
                            }
                            catch (Exception loadError)
                            {
                                MessageBoxEx.Show(this, String.Format(TermBrowserStrings.LoadContentError, container.CurrentArticle.Title, loadError.Message), container.CurrentArticle.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                else
                {
                    // Only RichText content loads here, in the internal Unicode stream type that
                    // SaveChanges writes; null or empty content and other formats produce an error
                    // text instead.
                    byte[] content = projectController.GetArticleContent(container.CurrentArticle.Id, container.CurrentArticle.Format);
                    string error = null;
                    if (content != null && content.Length > 0)
                    {
                        if (container.CurrentArticle.Format == ArticleFormat.RichText)
                        {
                            textControl.Load(content, BinaryStreamType.InternalUnicodeFormat);
                        }
                        else
                        {
                            error = DocumentEditorStrings.FormatNotSupported;
                        }
                    }
                    else
                    {
                        error = DocumentEditorStrings.ContentNotAvailable;
                    }
                    if (error != null)
                    {
                        // The warning bitmap goes through a temporary file because the image is
                        // created from a file name. It is inserted fixed at position 0 and the
                        // caret moved past it before the message is typed, and the file is deleted
                        // afterwards.
                        textControl.Clear();
                        string temp = Path.Combine(Path.GetTempPath(), "warning.jpg");
                        Properties.Resources.warning16.Save(temp);
                        TXTextControl.Image image = new TXTextControl.Image(temp, 0);
                        image.Moveable = image.Sizeable = false;
                        textControl.Images.Add(image, 0);
                        textControl.Selection.Start += 1;
                        textControl.Selection.Text = " " + error;
                        System.IO.File.Delete(temp);
                    }
                }
                // Reapplies the template styles captured before the content was loaded.
                TextControlHelper.CloneTemplateStyles(textControl, ts);
                RealignAttachmentLinks();

                FixOversizedImages();

                // Clearing undo here means the load itself cannot be undone.
                textControl.ClearUndo();

            }
            catch (Exception exc)
            {
                log.Error("Exception in LoadArticle:", exc);
            }
        }

        /// <summary>
        /// Runs for HTML articles only. Any image scaled to 5 or less on either axis is reset to
        /// 100, and the article is saved and updated at once, once per such image. SaveChanges sets
        /// the article Format to RichText, or Text on fallback, so after one fix the article is no
        /// longer HTML.
        /// </summary>
        private void FixOversizedImages()
        {
            if (container.CurrentArticle.Format == ArticleFormat.Html)
            {
                SectionFormat format = textControl.Sections.GetItem().Format;
                foreach (TXTextControl.Image image in textControl.Images)
                {
                    if (image.VerticalScaling <= 5 || image.HorizontalScaling <= 5)
                    {
                        image.VerticalScaling = 100;
                        image.HorizontalScaling = 100;
                        SaveChanges();
                        projectController.UpdateTermArticle(container.CurrentArticle);
                    }
                }
            }
        }

        /// <summary>
        /// Runs for file projects and articles that have files. A hyperlink pointing at a rooted
        /// path is pointed at the project file of the same name: target C:\docs\plan.pdf looks up
        /// "plan.pdf", and if a file with id X exists, the target becomes LormeZoFileProtocol + X.
        /// Relative paths and unmatched names stay as they are.
        /// </summary>
        public void RealignAttachmentLinks()
        {
            if (projectController is FileProjectController)
            {
                FileProjectController rpc = projectController as FileProjectController;
                if (container.CurrentArticle.HasFiles)
                {
                    foreach (TXTextControl.HypertextLink link in textControl.HypertextLinks)
                    {
                        // Links to articles, http, CIFS, mail, project files, reference
                        // attachments and attachments are left alone; any other target is a
                        // candidate.
                        if (!link.Target.StartsWith(Constants.TERM_PROTOCOL) &&
                            !link.Target.StartsWith("http://") &&
                            !link.Target.StartsWith(Constants.CIFS_PROTOCOL) &&
                            !link.Target.StartsWith("mailto://") &&
                            !link.Target.StartsWith(Constants.LormeZoFileProtocol) &&
                            !link.Target.StartsWith(Constants.ReferenceAttachmentProtocol) &&
                            !link.Target.StartsWith(Constants.ATTACHMENT_PROTOCOL))
                        {
                            string target = link.Target;
                            if (Path.IsPathRooted(target))
                            {
                                string filename = Path.GetFileName(target);
                                File attachment = this.projectController.GetFileByName(filename);
                                if (attachment != null)
                                {
                                    string href = Constants.LormeZoFileProtocol + attachment.Id;
                                    // The target is written back only when it actually changes.
                                    if (href != target)
                                    {
                                        link.Target = href;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void textControl_HeaderFooterActivated(object sender, HeaderFooterEventArgs e)
        {
        }

        /// <summary>
        /// Resolves the id to a project file; an unknown id passes null on, and the resulting
        /// exception is caught and logged there.
        /// </summary>
        public void AddFileLink(string fileId)
        {
            File file = this.projectController.GetFileById(fileId);
            AddFileLink(file);
        }

        /// <summary>
        /// Draws the icon on a 16×16 bitmap filled with the editor's background color, so
        /// transparent icon parts match the page, then inserts it as a fixed image and moves the
        /// caret past it.
        /// </summary>
        private void InsertFileIconImage(Bitmap icon)
        {
            Bitmap image = new Bitmap(16, 16);
            Graphics g = Graphics.FromImage(image);
            g.FillRectangle(new SolidBrush(this.textControl.BackColor), 0, 0, 16, 16);
            g.DrawImage(icon, 0, 0);
            InsertImageFromMemory(image, true);
            textControl.Selection.Start += 1;
        }

        /// <summary>
        /// provides href and filename from attachment
        /// </summary>
        /// <param name="attachment">can be either filename including path or (internal) guid</param>
        /// <param name="filename">pass out filename</param>
        /// <returns>pass out href</returns>
        private string GetAttachmentHref(string attachment, out string filename)
        {
            filename = null;
            string href = "";
            filename = attachment;
            if (Path.IsPathRooted(attachment))
            {
                // external file
                href = string.Format("File:///{0}", attachment);
                filename = Path.GetFileName(attachment);
            }
            else
            {
                // internal file
                href = Constants.ATTACHMENT_PROTOCOL + attachment;
            }
            return href;
        }

        /// <summary>
        /// Serializes the document and writes it either to the project controller or, when a name
        /// is passed, only to that file. In both cases the article's Format, image list and target
        /// names are updated and a preview is scheduled from the same bytes. Every image is first
        /// set to save its data into the document.
        /// </summary>
        public void SaveChanges(string filename = null)
        {
            log.Debug("SaveChanges() start");
            log.Debug("Setting image save modes...");
            foreach (TXTextControl.Image image in textControl.Images)
            {
                image.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
            }
            log.Debug("TXTextControl saving content...");
            byte[] content;
            // In some DB configurations the content is too large for nvarchar(max)
            // so we will use RichTextFormat and catch the exception
            container.CurrentArticle.Format = ArticleFormat.RichText;
            try
            {
                textControl.Save(out content, BinaryStreamType.InternalUnicodeFormat);
            }
            catch (Exception exc)
            {
                log.Error("Exception saving document", exc);
                textControl.Save(out content, BinaryStreamType.RichTextFormat);
                container.CurrentArticle.Format = ArticleFormat.Text;
            }
            log.Debug("Done. Content length: " + content.LongLength);
            if (string.IsNullOrEmpty(filename))
            {
                log.Debug("Saving content to project controller...");
                projectController.SaveArticleContent(container.CurrentArticle, content);
                log.Debug("Done.");
            }
            else
            {
                log.DebugFormat("Saving content to file {0}", filename);
                System.IO.File.WriteAllBytes(filename, content);
                log.Debug("Done.");
            }

            // The image list comes from DocxPackage.GetImages over the saved bytes and replaces
            // the article's previous list.
            List<string> imageSamples = DocxPackage.GetImages(new MemoryStream(content));
            container.CurrentArticle.Images = new System.Collections.ArrayList(imageSamples);
            List<string> targetNames = new List<string>();
            if (textControl.DocumentTargets != null)
            {
                foreach (DocumentTarget dt in textControl.DocumentTargets)
                {
                    targetNames.Add(dt.TargetName);
                }
            }
            // A target list taken from the document, even an empty one, makes HasCheckedTargets true.
            container.CurrentArticle.Targets = targetNames;
            SavePreview(content);
        }

        private void SavePreview(byte[] content)
        {
            // BeginInvoke needs the control's window handle to exist, and the queued work runs
            // after SaveChanges has returned.
            log.Debug("SavePreview() start");
            // The preview is rendered from the saved bytes once the save is done, so saving does not
            // wait for it; on the editor's thread, as Mono's text drawing (one font map for all
            // threads) breaks when two threads use it at once. Failures there are only logged at
            // debug level.
            BeginInvoke((Action)(() =>
            {
                log.Debug("SavePreview() thread start");
                try
                {
                    log.Debug("Loading content into temporary server text control...");
                    TXTextControl.ServerTextControl serverTextControl = new TXTextControl.ServerTextControl();
                    serverTextControl.Create();
                    serverTextControl.Load(content, BinaryStreamType.InternalUnicodeFormat);
                    log.Debug("Done.");
                    // The page check reads the editor's own control, but the image comes from the
                    // server control that loaded the bytes: page index 1 is rendered at 100 and
                    // shrunk into a 180×180 thumbnail.
                    if (textControl.Pages > 0)
                    {
                        Bitmap preview = serverTextControl.GetPages()[1].GetImage(100, TXTextControl.Page.PageContent.All);
                        preview = new Bitmap(ImageTools.GetFixedImageContainingThumbnail(180, 180, preview));
                        projectController.SaveArticlePreview(container.CurrentArticle.Id, preview);
                    }
                }
                catch (Exception exc)
                {
                    log.Debug("Exception in SavePreview:", exc);
                }
                log.Debug("SavePreview() thread end");
            }));
            log.Debug("SavePreview() end");
        }

        /// <summary>
        /// Twips per screen pixel: 1440 twips per inch divided by the horizontal DPI, truncated, so
        /// 96 DPI gives 15 and 144 DPI gives 10. Pixel coordinates are multiplied by it to get
        /// document coordinates.
        /// </summary>
        private int Dpi
        {
            get
            {
                if (!this.dpi.HasValue)
                {
                    Graphics g = textControl.CreateGraphics();
                    this.dpi = (int)(1440.0f / g.DpiX);
                }
                return this.dpi.Value;
            }
        }

        /// <summary>
        /// In edit mode, accepts file drops, references, tree nodes, term and article entries,
        /// project files and FileGroupDescriptor/FileContents data, and moves the caret under the
        /// mouse so the drop lands there. By operator precedence the final !Text test binds only to
        /// the FileGroupDescriptor clause. Outside edit mode the drop is refused; formats not
        /// listed keep the default effect.
        /// </summary>
        private void textControl_DragOver(object sender, DragEventArgs e)
        {
            if (isEditMode)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop, false) ||
                    e.Data.GetDataPresent(typeof(Reference)) ||
                    e.Data.GetDataPresent(typeof(Node)) ||
                    e.Data.GetDataPresent(typeof(TermEntry)) ||
                    e.Data.GetDataPresent(typeof(ArticleEntry)) ||
                    e.Data.GetDataPresent(typeof(File)) ||
                    (e.Data.GetDataPresent("FileGroupDescriptor") && e.Data.GetDataPresent("FileContents")) && !e.Data.GetDataPresent(DataFormats.Text)
                )
                {
                    if (!isDragging)
                    {
                        isDragging = true;
                    }
                    // Screen point to client pixels, then to document units by Dpi, then shifted
                    // by the scroll offset: client (100, 40) at Dpi 15 with scroll (0, 3000) gives
                    // (1500, 3600).
                    Point pta = textControl.PointToClient(new Point(e.X, e.Y));
                    int x = pta.X * this.Dpi;
                    int y = pta.Y * this.Dpi;
                    Point pt = new Point(x + textControl.ScrollLocation.X, y + textControl.ScrollLocation.Y);
                    this.dragOverInputPosition = pt;
                    textControl.InputPosition = new InputPosition(pt);
                    textControl.Focus();
                    e.Effect = e.AllowedEffect;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void textControl_DragEnter(object sender, DragEventArgs e)
        {
            log.Debug("textControl_DragEnter");
            isDragging = true;
        }

        private void textControl_DragLeave(object sender, EventArgs e)
        {
            log.Debug("textControl_DragLeave");
            isDragging = false;
            this.dragOverInputPosition = null;
        }

        /// <summary>
        /// Restores the caret to the last DragOver point, then handles the first matching format in
        /// this order: reference, project file, serializable article, term or reference, term
        /// entry, article entry, tree node, text/x-moz-url drop, descriptor drop, file list,
        /// symbolic link. Articles, terms and nodes become article links; references are added to
        /// the article and linked; files are added to the project and linked.
        /// </summary>
        private void textControl_DragDrop(object sender, DragEventArgs e)
        {
            if (isEditMode)
            {
                if (dragOverInputPosition != null)
                {
                    textControl.InputPosition = new InputPosition(dragOverInputPosition.Value);
                    log.Debug("DragDrop ip=" + textControl.InputPosition.Location.ToString());
                }
                if (e.Data.GetDataPresent(typeof(Reference)))
                {
                    var reference = e.Data.GetData(typeof(Reference)) as Reference;
                    container.AddReference(reference);
                    InsertReferenceLink(reference);
                }
                else if (e.Data.GetDataPresent(typeof(File)))
                {
                    var file = e.Data.GetData(typeof(File)) as File;
                    AddFileLink(file);
                    container.AddProjectFile(file);
                }
                else if (e.Data.GetDataPresent(DataFormats.Serializable))
                {
                    var node = e.Data.GetData(DataFormats.Serializable);
                    if (node is Article)
                    {
                        Article node1 = node as Article;
                        this.InsertArticleLink(node1.Id, node1.Title);
                    }
                    else if (node is TermEntry)
                    {
                        TermEntry node1 = node as TermEntry;
                        this.InsertArticleLink(node1.Id, node1.Title);
                    }
                    else if (node is Reference)
                    {
                        var reference = node as Reference;
                        container.AddReference(reference);
                        InsertReferenceLink(reference);
                    }
                }
                else if (e.Data.GetDataPresent(typeof(TermEntry)))
                {
                    TermEntry node = e.Data.GetData(typeof(TermEntry)) as TermEntry;
                    this.InsertArticleLink(node.Id, node.Title);
                }
                else if (e.Data.GetDataPresent(typeof(ArticleEntry)))
                {
                    ArticleEntry node = e.Data.GetData(typeof(ArticleEntry)) as ArticleEntry;
                    this.InsertArticleLink(node.Id, node.Title);
                }
                else if (e.Data.GetDataPresent(typeof(Node)))
                {
                    Node node = e.Data.GetData(typeof(Node)) as Node;
                    this.InsertArticleLink(node.DataKeyString, node.Text);
                }
                else if (e.Data.GetDataPresent("text/x-moz-url") && e.Data.GetDataPresent("FileDrop"))
                {
                    // thunderbird
                    File file = container.AddThunderbirdMessage(e.Data);
                    // Drops carrying text/x-moz-url are tested before the plain file list because
                    // they must also carry FileDrop; a null file from the container inserts
                    // nothing.
                    if (file != null)
                    {
                        AddFileLink(file);
                    }
                }
                else if (e.Data.GetDataPresent("FileGroupDescriptor") && e.Data.GetDataPresent("FileContents") && !e.Data.GetDataPresent(DataFormats.Text))
                {
                    // the new Microsoft Outlook DND-Format
                    File file = container.AddOutlookAttachmentFile(e.Data);
                    // Descriptor drops become a project file through the container; a null result
                    // inserts nothing.
                    if (file != null)
                    {
                        AddFileLink(file);
                    }
                }
                else if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                {
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    InsertFiles(files);
                }
                else if (e.Data.GetDataPresent(DataFormats.SymbolicLink, false))
                {
                    // The symbolic-link payload is passed on as a project file id.
                    string dataPresent = e.Data.GetData(DataFormats.SymbolicLink).ToString();
                    AddFileLink(dataPresent);
                }
                textControl.Focus();
                isDragging = false;
                dragOverInputPosition = null;
            }
        }

        /// <summary>
        /// With a selection, its text becomes the link text and no icon is added; otherwise the
        /// file's icon is inserted first and the file name is the text. The target is
        /// LormeZoFileProtocol plus the file id, and failures are only logged.
        /// </summary>
        public void AddFileLink(File file)
        {
            try
            {
                String t = file.Filename;
                if (textControl.Selection.Length > 0)
                {
                    t = textControl.Selection.Text;
                    textControl.Selection.Text = "";
                }
                else
                {
                    Bitmap icon = IconService.GetFileIcon(file.Filename, file.IsReference);
                    if (icon != null)
                    {
                        InsertFileIconImage(icon);
                    }
                }
                string href = Constants.LormeZoFileProtocol + file.Id;
                HyperlinkTools.InsertHyperlink(textControl, t, href);
            }
            catch (Exception exc)
            {
                log.Error("Exception in AddFileLink:", exc);
            }
        }

        /// <summary>
        /// Path.GetTempFileName already returns a full path, so the Combine gives it back
        /// unchanged. The image is saved as PNG, inserted fixed at the selection start, the temp
        /// file deleted and the caret moved past it; null does nothing.
        /// </summary>
        private void InsertFixedImage(Bitmap image)
        {
            if (image != null)
            {
                string tf = Path.Combine(Path.GetTempPath(), Path.GetTempFileName());
                image.Save(tf, ImageFormat.Png);
                TXTextControl.Image timage = new TXTextControl.Image(tf, 0);
                timage.Sizeable = false;
                timage.Moveable = false;
                textControl.Images.Add(timage, textControl.Selection.Start);
                System.IO.File.Delete(tf);
                textControl.Selection.Start = textControl.Selection.Start + 1;
            }
        }


        public void InsertFiles(string[] files)
        {
            InsertFiles(files, AddFileMode.Default);
        }

        /// <summary>
        /// Inserts every file in array order at the caret.
        /// </summary>
        public void InsertFiles(string[] files, AddFileMode mode)
        {
            foreach (string file in files)
            {
                InsertFile(file, mode);
            }
        }

        /// <summary>
        /// The extension test ignores case. .jpg, .bmp, .png, .gif and .tif files are inserted as
        /// images that displace whole lines and are always fitted to the page. Anything else, .jpeg
        /// or a path without extension included, is added to the project through the container and
        /// then linked.
        /// </summary>
        public void InsertFile(string filename, AddFileMode mode)
        {
            var ext = (Path.GetExtension(filename) ?? string.Empty).ToLowerInvariant();
            if (ext == ".jpg" || ext == ".bmp" || ext == ".png" || ext == ".gif" || ext == ".tif")
            {
                TXTextControl.Image image = new TXTextControl.Image();
                image.FileName = filename;
                textControl.Images.Add(image, TXTextControl.HorizontalAlignment.Left, textControl.Selection.Start, ImageInsertionMode.DisplaceCompleteLines);
                FitImageToPage(image);
            }
            else
            {
                File f = container.AddFile(filename, mode, true);
                AddFileLink(f);
            }
        }

        /// <summary>
        /// Calls the control's Save with default SaveSettings and a combined set of six stream
        /// types, with no target given here.
        /// </summary>
        public void SaveAs()
        {
            TXTextControl.SaveSettings saveSettings = new TXTextControl.SaveSettings();
            textControl.Save(TXTextControl.StreamType.InternalFormat | TXTextControl.StreamType.HTMLFormat | TXTextControl.StreamType.XMLFormat | TXTextControl.StreamType.WordprocessingML | TXTextControl.StreamType.AdobePDF | TXTextControl.StreamType.InternalUnicodeFormat, saveSettings);
        }

        /// <summary>
        /// Ignored outside edit mode and during drags. An event less than 1,000,000 ticks (100 ms)
        /// after the last accepted one is dropped and never reported later; an accepted event
        /// notifies the container only if start or length changed.
        /// </summary>
        private void textControl_InputPositionChanged(object sender, EventArgs e)
        {
            if (!isEditMode || isDragging)
                return;
            long ticks = DateTime.Now.Ticks;
            if (ticks - lastInputPositionTicks < 1000000)
            {
                return;
            }
            lastInputPositionTicks = ticks;
            if (textControl.Selection.Start != lastStart || textControl.Selection.Length != lastLength)
            {
                lastStart = textControl.Selection.Start;
                lastLength = textControl.Selection.Length;
                container.OnSelectionChanged();
            }

        }

        /// <summary>
        /// Inserts a document link whose target is named by the reference Id, which
        /// DocumentLinkClicked looks up. The text is the tag in brackets, so tag K1 gives "[K1]",
        /// or the selected text, which is removed. A space is typed and the caret stepped back so
        /// the link sits before it, and the caret ends after the link; null does nothing.
        /// </summary>
        public void InsertReferenceLink(Reference reference)
        {
            if (reference != null)
            {
                string t = string.Format("[{0}]", reference.Tag);
                if (this.textControl.Selection.Length > 0)
                {
                    t = this.textControl.Selection.Text;
                    this.textControl.Selection.Text = "";
                }
                textControl.Selection.Length = 0;
                textControl.Selection.Text = " ";
                textControl.Selection.Start -= 1;
                DocumentTarget docTarget = new DocumentTarget(reference.Id);
                DocumentLink link = new DocumentLink(t, docTarget);
                link.DoubledInputPosition = true;
                textControl.DocumentLinks.Add(link);
                // Positions here treat link.Start as one greater than the matching selection
                // start, hence the -1; the "[Link]" inline style is applied only when it exists.
                textControl.Selection.Start = link.Start - 1;
                textControl.Selection.Length = link.Length;
                if (textControl.InlineStyles.Count > 0 && textControl.InlineStyles.GetItem("[Link]") != null)
                {
                    textControl.Selection.FormattingStyle = "[Link]";
                }
                textControl.Selection.Start = link.Start + link.Length;
                textControl.Selection.Length = 0;
            }
        }

        public bool ShowControlChars
        {
            get
            {
                return textControl.ControlChars;
            }
            set
            {
                textControl.ControlChars = value;
            }
        }

        public bool ShowDocumentTargetMarkers
        {
            get
            {
                return textControl.DocumentTargetMarkers;
            }
            set
            {
                textControl.DocumentTargetMarkers = value;
            }
        }

        /// <summary>
        /// UpdateDisplayVisibility drives these bar and marker properties from the settings.
        /// </summary>
        public bool ShowRuler
        {
            get
            {
                return rulerBar.Visible;
            }
            set
            {
                rulerBar.Visible = value;
            }
        }

        public bool ShowStatusBar
        {
            get
            {
                return statusBar.Visible;
            }
            set
            {
                statusBar.Visible = value;
            }
        }

        /// <summary>
        /// Picks a paste path from the clipboard in this order: spreadsheet XML to the control's
        /// paste, images as pictures, enhanced metafiles to the control's paste, HTML to the
        /// container's PasteHtml, a file list file by file, and anything else to the control's
        /// paste. On any error a warning is shown and the last action undone.
        /// </summary>
        public void Paste()
        {
            try
            {
                if (Clipboard.GetDataObject().GetDataPresent("XML Spreadsheet"))
                {
                    textControl.Paste();
                }
                else if (Clipboard.ContainsImage())
                {
                    System.Drawing.Image image = Clipboard.GetImage();
                    InsertImageFromMemory(image, false);
                }
                else if (Clipboard.GetDataObject().GetDataPresent(DataFormats.EnhancedMetafile))
                {
                    textControl.Paste();
                }
                else if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Html))
                {
                    container.PasteHtml();
                }
                else if (Clipboard.ContainsFileDropList())
                {
                    StringCollection sc = Clipboard.GetFileDropList();
                    string[] files = new string[sc.Count];
                    sc.CopyTo(files, 0);
                    InsertFiles(files);
                }
                else
                {
                    textControl.Paste();
                }
            }
            catch (Exception exc)
            {
                log.Error("Exception pasting in textControl:", exc);
                MessageBoxEx.Show(String.Format(TermBrowserStrings.PasteError, exc.Message), TermBrowserStrings.PasteTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textControl.Undo();
            }
        }

        /// <summary>
        /// Fixed images can be neither resized nor moved. Fitting to the page follows
        /// FitImageToPageAfterPaste, and errors are only shown in a message box.
        /// </summary>
        private void InsertImageFromMemory(System.Drawing.Image image, bool fixedImage)
        {
            try
            {
                TXTextControl.Image textControlImage = new TXTextControl.Image(image);
                if (fixedImage)
                {
                    textControlImage.Sizeable = false;
                    textControlImage.Moveable = false;
                }
                textControl.Images.Add(textControlImage, textControl.InputPosition.TextPosition);
                if (Lormezo.Core.Settings.Default.FitImageToPageAfterPaste)
                {
                    FitImageToPage(textControlImage);
                }
            }
            catch (Exception exc)
            {
                MessageBoxEx.Show(exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints from the hidden print control, titled with the edit title in edit mode and the
        /// article title otherwise; the print control is emptied afterwards, and Print() does the
        /// same.
        /// </summary>
        public void PrintPreview()
        {
            string title = isEditMode ? container.EditTitle : container.CurrentArticle.Title;
            PreparePrint(title);
            printTextControl.PrintPreview(title);
            printTextControl.Text = "";
        }

        public void Print()
        {
            string title = isEditMode ? container.EditTitle : container.CurrentArticle.Title;
            PreparePrint(title);
            printTextControl.Print(title);
            printTextControl.Text = "";
        }

        /// <summary>
        /// A null print document is ignored; unlike the other two print paths, this one does not
        /// empty the print control afterwards.
        /// </summary>
        public void Print(PrintDocument printDocument)
        {
            if (printDocument != null)
            {
                string title = isEditMode ? container.EditTitle : container.CurrentArticle.Title;
                PreparePrint(title);
                printDocument.DocumentName = title;
                printTextControl.Print(printDocument);
            }
        }

        public void PrintPageSetup()
        {
        }

        /// <summary>
        /// Copies the current content into the hidden print control and types the title and a line
        /// break at the start. The title is then given the project's title style when the project
        /// names one and the print document defines it; a title "Plan" selects positions 0 to 3.
        /// </summary>
        private void PreparePrint(string title)
        {
            byte[] content = GetTextControlContent();
            printTextControl.Load(content, BinaryStreamType.InternalUnicodeFormat);
            printTextControl.Selection.Start = 0;
            printTextControl.Selection.Text = title + Environment.NewLine;
            printTextControl.Selection.Start = 0;
            printTextControl.Selection.Length = title.Length;
            if (projectController.Project.FormatStyleTitle != null && projectController.Project.FormatStyleTitle.Length > 0)
            {
                TXTextControl.ParagraphStyle style = printTextControl.ParagraphStyles.GetItem(projectController.Project.FormatStyleTitle);
                if (style != null)
                {
                    printTextControl.Selection.FormattingStyle = projectController.Project.FormatStyleTitle;
                }
            }
            printTextControl.Selection.Length = 0;
        }

        /// <summary>
        /// Same internal Unicode format that SaveChanges, SavePreview and PreparePrint rely on.
        /// </summary>
        public byte[] GetTextControlContent()
        {
            byte[] content;
            textControl.Save(out content, BinaryStreamType.InternalUnicodeFormat);
            return content;
        }

        /// <summary>
        /// Replaces the whole document with the content wrapped in html tags after special
        /// characters are converted. If that fails, a warning is shown and the document is loaded
        /// with the clipboard's plain text, not with the content.
        /// </summary>
        public void LoadHtml(string content)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<html>");
                sb.Append(HTMLRenderer.ConvertSpecialCharacters(content));
                sb.Append("</html>");
                textControl.Load(sb.ToString(), StringStreamType.HTMLFormat);
            }
            catch (Exception)
            {
                MessageBoxEx.Show(TermBrowserStrings.HTMLFormatPasteError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                string t = Clipboard.GetText();
                textControl.Load(t, TXTextControl.StringStreamType.PlainText);
            }
        }

        /// <summary>
        /// Loads the fragment into the selection inside a body element; on failure the clipboard's
        /// plain text is inserted instead.
        /// </summary>
        public void PasteHtml(string content)
        {
            content = string.Format("<body>{0}</body>", content);
            try
            {
                textControl.Selection.Load(content, TXTextControl.StringStreamType.HTMLFormat);
            }
            catch (Exception)
            {
                MessageBoxEx.Show(TermBrowserStrings.HTMLFormatPasteError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                string t = Clipboard.GetText();
                textControl.Selection.Load(t, TXTextControl.StringStreamType.PlainText);
            }
        }

        /// <summary>
        /// Accepts a language and does nothing with it.
        /// </summary>
        public string DictionaryLanguage
        {
            set
            {
            }
        }

        /// <summary>
        /// Write-only; changes the control and refocuses it only when the value differs, and
        /// IsHyphenationEnabled behaves the same way.
        /// </summary>
        public bool CheckAsYouType
        {
            set
            {
                if (value != textControl.IsSpellCheckingEnabled)
                {
                    textControl.IsSpellCheckingEnabled = value;
                    textControl.Focus();
                }
            }
        }

        public bool IsHyphenationEnabled
        {
            set
            {
                if (value != textControl.IsHyphenationEnabled)
                {
                    textControl.IsHyphenationEnabled = value;
                    textControl.Focus();
                }
            }
        }

        public void SpellCheckDialog()
        {
            textControl.SpellCheckDialog();
        }

        /// <summary>
        /// Empties the control, loads the project's template styles, gives the whole document the
        /// current thread culture and lets the container refresh.
        /// </summary>
        public void CreateEmptyArticle()
        {
            textControl.Text = "";
            textControl.Clear();
            textControl.Selection.Start = 0;
            textControl.Selection.Length = 0;
            TextControlHelper.LoadTemplateStyles(textControl, projectController);
            textControl.SelectAll();
            textControl.Selection.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            container.OnSelectionChanged();
        }

        /// <summary>
        /// ID of the first target with the given name, or -1 when none matches.
        /// </summary>
        private int GetTargetID(string targetName)
        {
            foreach (DocumentTarget docmarker in textControl.DocumentTargets)
            {
                if (docmarker.TargetName == targetName)
                {
                    return (docmarker as TextField).ID;
                }
            }
            return -1;
        }

        /// <summary>
        /// Used to update EditMode indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textControl_Changed(object sender, EventArgs e)
        {
            // Throttled to one event per 1,000,000 ticks (100 ms). The container is notified only
            // in edit mode and while the local dirty flag is false, and this handler never sets
            // that flag itself.
            long ticks = DateTime.Now.Ticks;
            if (ticks - lastChangedTicks < 1000000)
            {
                return;
            }
            lastChangedTicks = ticks;
            if (isEditMode && !isDirty)
            {
                container.OnArticleChanged();
            }
        }

        /// <summary>
        /// In edit mode, a space, Enter, comma, semicolon or period after a word may turn that word
        /// into a hyperlink, and Backspace right after a link's end turns the link back into text.
        /// </summary>
        private void textControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (!isEditMode)
                return;

            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return || e.KeyCode == Keys.Oemcomma || e.KeyCode == Keys.OemSemicolon || e.KeyCode == Keys.OemPeriod)
            {
                // The word before the separator just typed; see GetWordBeforePosition.
                string word = this.GetWordBeforePosition(textControl.InputPosition.TextPosition);
                if (word != null && word.Length > 0)
                {
                    bool link = false;
                    string href = null;
                    if (Lormezo.Core.Settings.Default.AutoLinkUrls && e.KeyCode != Keys.OemPeriod && Helper.IsUrl(word))
                    {
                        log.Debug("found url");
                        link = true;
                        href = word;
                    }
                    else if (Lormezo.Core.Settings.Default.AutoLinkUrls && Helper.IsEmail(word))
                    {
                        log.Debug("found email!");
                        link = true;
                        href = "mailto://" + word;
                    }
                    else if (Lormezo.Core.Settings.Default.AutoLinkArticles)
                    {
                        string id = projectController.GetArticleIdByName(word);
                        if (id != null)
                        {
                            if (container.CurrentArticle != null && id == container.CurrentArticle.Id)
                            {
                                log.Debug("Ignoring current article");
                            }
                            else
                            {
                                link = true;
                                href = Constants.TERM_PROTOCOL + id;
                            }
                        }
                        else
                        {
                            // The last two words are tried only when no article matches the single
                            // word.
                            string last2w = GetTwoWordBeforePosition(textControl.InputPosition.TextPosition);
                            if (last2w != null)
                            {
                                id = projectController.GetArticleIdByName(last2w);
                                if (id != null)
                                {
                                    if (container.CurrentArticle != null && id == container.CurrentArticle.Id)
                                    {
                                        log.Debug("Ignoring current article");
                                    }
                                    else
                                    {
                                        link = true;
                                        word = last2w;
                                        href = Constants.TERM_PROTOCOL + id;
                                    }
                                }
                            }
                        }
                    }
                    // The word is taken to start at pos - word.Length - 1, so caret 20 with "Foo"
                    // gives 16. If an existing link starts inside that span, or the span starts
                    // inside a link, nothing is linked.
                    if (link)
                    {
                        int pos = textControl.InputPosition.TextPosition;
                        int start = pos - word.Length - 1;
                        bool found = false;
                        foreach (TXTextControl.HypertextLink l in textControl.HypertextLinks)
                        {
                            if (l.Start >= start && l.Start < start + word.Length)
                            {
                                found = true;
                                log.Debug("found existing link");
                                break;
                            }
                            if (start >= l.Start && start < l.Start + l.Length)
                            {
                                found = true;
                                log.Debug("found existing link 2");
                                break;
                            }
                        }
                        if (!found)
                        {
                            // The word is deleted and added back as a link with the same text, the
                            // caret returned to pos, and underline and color reset so the text
                            // typed next is plain.
                            textControl.Selection.Start = start;
                            textControl.Selection.Length = word.Length;
                            textControl.Selection.Text = "";
                            TXTextControl.HypertextLink hyperlink = new TXTextControl.HypertextLink(word, href);
                            hyperlink.DoubledInputPosition = true;
                            textControl.HypertextLinks.Add(hyperlink);
                            textControl.Selection.Start = hyperlink.Start - 1;
                            textControl.Selection.Length = hyperlink.Length;
                            if (textControl.InlineStyles.Count > 0 && textControl.InlineStyles.GetItem("[Link]") != null)
                            {
                                textControl.Selection.FormattingStyle = "[Link]";
                            }
                            textControl.Selection.Start = pos;
                            textControl.Selection.Length = 0;
                            textControl.Selection.Underline = FontUnderlineStyle.None;
                            textControl.Selection.ForeColor = textControl.ForeColor;
                            textControl.Selection.Text = "";
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Back)
            {
                // A link matches when its last character ends right at the caret: Start 5, Length
                // 4 and caret 8 give 8 - 4 + 1 = 5. It becomes text with a trailing space.
                int pos = textControl.InputPosition.TextPosition;
                foreach (TXTextControl.HypertextLink l in textControl.HypertextLinks)
                {
                    if (l.Start == pos - l.Length + 1)
                    {
                        RemoveHypertextlink(l, true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the link by its text, followed by a space when appendSpace is set, applies the
        /// project's standard paragraph style and puts the caret after it. Selection positions use
        /// the link start minus one: a link at Start 5 with text "Foo" selects from 4 for 3, or 4
        /// with the space.
        /// </summary>
        private void RemoveHypertextlink(TXTextControl.HypertextLink hyperlink, bool appendSpace)
        {
            String t = hyperlink.Text;
            int start = hyperlink.Start;
            textControl.HypertextLinks.Remove(hyperlink);
            if (appendSpace)
            {
                textControl.Selection.Text = t + " ";
                textControl.Selection.Start = start - 1;
                textControl.Selection.Length = t.Length + 1;
            }
            else
            {
                textControl.Selection.Text = t;
                textControl.Selection.Start = start - 1;
                textControl.Selection.Length = t.Length;
            }
            log.Debug(String.Format("Text: >{0}< start: {1} length: {2}", t, start, t.Length));
            TextControlHelper.ApplyParagraphStyleToSelection(textControl, projectController.Project.FormatStyleStandard);
            if (appendSpace)
            {
                textControl.Selection.Start = start + t.Length;
            }
            else
            {
                textControl.Selection.Start = start + t.Length - 1;
            }

            textControl.Selection.Length = 0;
        }

        /// <summary>
        /// Shows the container's image menu at the mouse: cut only in edit mode and when CanCut is
        /// true, copy enabled by CanCopy, properties and separator only in edit mode.
        /// </summary>
        private void textControl_ImageRightClicked(object sender, TXTextControl.ImageEventArgs e)
        {
            this.container.cutImageToolStripMenuItem.Visible = this.isEditMode && this.CanCut;
            this.container.copyImageToolStripMenuItem.Enabled = this.CanCopy;
            this.container.imagePropertiesToolStripMenuItem.Visible = this.container.imageToolStripSeparator.Visible = this.isEditMode;
            this.container.imageContextMenuStrip.Show(textControl, textControl.PointToClient(Cursor.Position));
        }

        /// <summary>
        /// Acts in read mode, or in edit mode only with Ctrl held. The target name is looked up
        /// first as a reference id, then as a tag among the current article's references. A found
        /// reference raises OpenReference; otherwise the link scrolls to its own target and errors
        /// are ignored.
        /// </summary>
        private void textControl_DocumentLinkClicked(object sender, DocumentLinkEventArgs e)
        {
            log.DebugFormat("textControl_DocumentLinkClicked {0}", e.DocumentLink.DocumentTarget.TargetName);
            if (!isEditMode || isEditMode && Control.ModifierKeys == Keys.Control)
            {
                Reference targetRef = null;
                if (e.DocumentLink.DocumentTarget.TargetName != null && e.DocumentLink.DocumentTarget.TargetName.Length > 0)
                {
                    targetRef = this.projectController.ReferenceController.GetReferenceById(e.DocumentLink.DocumentTarget.TargetName);
                }
                if (targetRef == null && container.CurrentArticle != null && container.CurrentArticle.References != null)
                {
                    // The attribute TargetName of the DocumentTarget member of the DocumentLink object contains the ID of the target reference.
                    // After updating a reference (which in fact creates a new version with a different ID) the above lookup fails.
                    // To workaround this problem try checking the tags of all references of the current article
                    foreach (string refId in container.CurrentArticle.References)
                    {
                        var reference = this.projectController.ReferenceController.GetReferenceById(refId);
                        if (reference != null && reference.Tag == e.DocumentLink.DocumentTarget.TargetName)
                        {
                            targetRef = reference;
                            break;
                        }
                    }
                }
                if (targetRef != null)
                {
                    if (OpenReference != null)
                    {
                        OpenReference(this, new ReferenceEventArgs() { ReferenceId = targetRef.Id });
                    }
                }
                else
                {
                    try
                    {
                        e.DocumentLink.DocumentTarget.ScrollTo();
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        /// <summary>
        /// On a right click, the caret moves to the click point (pixels times Dpi plus scroll) to
        /// find links there. Edit mode with a link shows the link menu, with editing allowed only
        /// for plain hyperlinks. A file link otherwise shows the file menu. Everything else shows
        /// the general menu, with up to five spelling suggestions when the caret is inside a
        /// misspelled word.
        /// </summary>
        private void textControl_MouseClick(object sender, MouseEventArgs e)
        {
            rightMouseClickHyperlink = null;
            if (e.Button == MouseButtons.Right)
            {
                int start = textControl.Selection.Start;
                int length = textControl.Selection.Length;
                int x = e.X * Dpi;
                Point p = new Point(x + textControl.ScrollLocation.X, e.Y * Dpi + textControl.ScrollLocation.Y);
                textControl.InputPosition = new InputPosition(p);
                textControl.Focus();

                bool isLink = textControl.HypertextLinks.GetItem() != null;
                bool isDocLink = textControl.DocumentLinks.GetItem() != null;

                // Link kinds are read at the click point, before the earlier selection is
                // restored.
                bool isTerm = isLink && textControl.HypertextLinks.GetItem().Target.StartsWith(Constants.TERM_PROTOCOL);
                bool isFile = isLink && (textControl.HypertextLinks.GetItem().Target.StartsWith(Constants.ATTACHMENT_PROTOCOL) || textControl.HypertextLinks.GetItem().Target.StartsWith(Constants.LormeZoFileProtocol));
                if (isLink)
                {
                    rightMouseClickHyperlink = textControl.HypertextLinks.GetItem();
                }
                // An empty earlier selection is not restored, so the caret stays at the click
                // point.
                if (length > 0)
                {
                    textControl.Selection.Start = start;
                    textControl.Selection.Length = length;
                }
                if (isEditMode && (isLink || isDocLink))
                {
                    container.ShowLinkContextMenu(textControl, e.Location, !isFile && !isDocLink, true, !isDocLink);
                }
                else if (isFile)
                {
                    container.ShowFileContextMenu(textControl, e.Location);
                }
                else
                {
                    TXTextControl.Proofing.MenuItem[] additionalMenuItems = null;
                    // get the MisspelledWord object at the current click position
                    MisspelledWord misspelledWord = this.textControl.MisspelledWords.GetItem();

                    // if a misspelled word was found
                    if (misspelledWord != null)
                    {
                        // check if the selection is within the text border of the misspelled word
                        if (this.textControl.Selection.Start >= misspelledWord.Start && this.textControl.Selection.Start <= misspelledWord.Start + misspelledWord.Length)
                        {
                            // create a TXTextControl.Proofing.MenuItem array
                            additionalMenuItems = DocumentSpellChecker.Current.SpellChecker.GetMenuItems(
                                misspelledWord,
                                this.textControl,
                                5 // maximum alternates to display
                                );
                        }
                    }
                    container.ShowContextMenu(textControl, e.Location, additionalMenuItems);
                }

            }
        }

        /// <summary>
        /// Turns CRLF into LF, drops the character just before position (the typed separator) and
        /// returns the text after the last stop character. "go to Foo " with position 10 keeps "go
        /// to Foo" and returns "Foo". Zero, a negative position or an error gives an empty string,
        /// and a position past the end is clamped.
        /// </summary>
        private string GetWordBeforePosition(int position)
        {
            try
            {
                if (position > 0)
                {
                    string text = textControl.Text.Replace("\r\n", "\n");
                    int end = position;
                    if (position > text.Length)
                    {
                        end = text.Length;
                    }
                    text = text.Substring(0, end - 1);
                    int last = text.LastIndexOfAny(wordStopChars);
                    return text.Substring(last + 1);
                }
            }
            catch (Exception)
            { }
            return string.Empty;
        }

        /// <summary>
        /// Returns the last two words joined by one space: "go to Foo Bar " with position 14 gives
        /// "Foo Bar". The text is trimmed first so trailing blanks do not count as a word; text
        /// without any stop character, or an error, gives null.
        /// </summary>
        private String GetTwoWordBeforePosition(int position)
        {
            try
            {
                String text = this.textControl.Text.Replace("\r\n", "\n");
                text = text.Substring(0, position - 1).Trim();
                int last = text.LastIndexOfAny(wordStopChars);
                if (last != -1)
                {
                    string w1 = string.Empty;
                    string w2 = text.Substring(last + 1);
                    text = text.Substring(0, last);
                    last = text.LastIndexOfAny(wordStopChars);
                    if (last != -1)
                    {
                        w1 = text.Substring(last + 1);
                    }
                    else
                    {
                        w1 = text;
                    }
                    return w1 + " " + w2;
                }
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Ctrl+A selects all in both modes. In edit mode: Ctrl+V runs this class's Paste; Ctrl+D
        /// asks the container to delete the article; Alt+1 to Alt+3 apply heading styles by their
        /// core-string names; Alt+0 sets Normal; Shift+Alt+D inserts date and time; Backspace right
        /// after a link makes it text without a space and swallows the key.
        /// </summary>
        private void textControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.A | Keys.Control))
            {
                textControl.SelectAll();
                return;
            }
            if (this.isEditMode)
            {
                if (e.KeyData == (Keys.V | Keys.Control))
                {
                    this.Paste();
                    e.Handled = true;
                }
                else if (e.KeyData == (Keys.D | Keys.Control))
                {
                    container.OnArticleDelete();
                    e.Handled = true;
                }
                else if (e.KeyData == (Keys.D1 | Keys.Alt))
                {
                    CurrentFormat = Lormezo.Core.Strings.GetCoreString("FormatHeading1");
                }
                else if (e.KeyData == (Keys.D2 | Keys.Alt))
                {
                    CurrentFormat = Lormezo.Core.Strings.GetCoreString("FormatHeading2");
                }
                else if (e.KeyData == (Keys.D3 | Keys.Alt))
                {
                    CurrentFormat = Lormezo.Core.Strings.GetCoreString("FormatHeading3");
                }
                else if (e.KeyData == (Keys.D0 | Keys.Alt))
                {
                    Normal = true;
                }
                else if (e.KeyData == (Keys.D | Keys.Shift | Keys.Alt))
                {
                    container.InsertDateTime(false);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyData == (Keys.Back))
                {
                    int pos = textControl.InputPosition.TextPosition;
                    foreach (TXTextControl.HypertextLink l in textControl.HypertextLinks)
                    {
                        if (l.Start == pos - l.Length + 1)
                        {
                            RemoveHypertextlink(l, false);
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tab in edit mode. In the last cell of a table it adds a row below and is swallowed.
        /// Outside tables, at column 0 with indenting possible, the tab is left alone when the
        /// caret is on a tab or a line feed. Otherwise, if the previous line feed is not directly
        /// before the caret, Shift+Tab outdents, Tab indents, and the tab character is swallowed.
        /// </summary>
        private void textControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (isEditMode && e.KeyChar == (char)9)
            {
                TXTextControl.Table table = textControl.Tables.GetItem();
                if (table != null)
                {
                    int maxColCount = table.Columns.Count;
                    int maxRowCount = table.Rows.Count;
                    // The current column and row numbers are compared with the counts, so the last
                    // cell has numbers equal to both.
                    if (table.Columns.GetItem().Column == maxColCount && table.Rows.GetItem().Row == maxRowCount)
                    {
                        e.Handled = true;
                        textControl.Tables.GetItem().Rows.Add(TXTextControl.TableAddPosition.After, 1);
                    }
                }
                else
                {
                    // detect second press on tab when spellchecking
                    if (textControl.InputPosition.Column == 0 && this.CanIndent)
                    {
                        // Positions of the next tab and line feed from the caret; when the caret
                        // is on either one, the key passes through unchanged.
                        int pos = textControl.Find("\t", textControl.InputPosition.TextPosition, FindOptions.MatchCase | FindOptions.NoMessageBox);
                        int pos1 = textControl.Find("\n", textControl.InputPosition.TextPosition, FindOptions.MatchCase | FindOptions.NoMessageBox);
                        if (textControl.InputPosition.TextPosition == pos || textControl.InputPosition.TextPosition == pos1)
                        {
                            return;
                        }
                        // Reverse search for the line feed before the caret.
                        pos = textControl.Find("\n", textControl.InputPosition.TextPosition, FindOptions.MatchCase | FindOptions.NoMessageBox | FindOptions.Reverse);
                        if (pos + 1 != textControl.InputPosition.TextPosition)
                        {
                            if (Control.ModifierKeys == Keys.Shift)
                            {
                                this.Outdent();
                            }
                            else
                            {
                                this.Indent();
                                // Home is sent after indenting to move the caret to the start of
                                // the line.
                                SendKeys.Send("{HOME}");
                            }
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Index of the last separator before the word containing index. For "ab, cd ef" and index
        /// 4, the next separator is the space at 6, the text before it is "ab, cd", and its last
        /// separator is the space at 3. Gives -1 when no separator precedes and 0 on an error.
        /// </summary>
        private int GetFirstCharIndexFromIndex(int index)
        {
            try
            {
                string text = textControl.Text.Replace("\r\n", "\n");
                int first = text.IndexOfAny(chars, index);
                if (first != -1)
                {
                    text = text.Substring(0, first);
                }
                int last = text.LastIndexOfAny(chars);
                return last;
            }
            catch (Exception)
            { }
            return 0;
        }

        /// <summary>
        /// Null rather than an empty string when nothing is selected.
        /// </summary>
        public string SelectedText
        {
            get
            {
                if (this.textControl.Selection.Length > 0)
                {
                    return this.textControl.Selection.Text;
                }
                return null;
            }
        }

        /// <summary>
        /// Prefers the shared right-clicked hyperlink, turned back into text without a space.
        /// Otherwise the document link at the caret is removed, the standard paragraph style
        /// applied and its text typed back in.
        /// </summary>
        public void RemoveLink()
        {
            TXTextControl.DocumentLink currentSelectedLink = textControl.DocumentLinks.GetItem();
            string text = "";
            if (DocumentEditor.rightMouseClickHyperlink != null)
            {
                RemoveHypertextlink(DocumentEditor.rightMouseClickHyperlink, false);
            }
            else if (currentSelectedLink != null)
            {
                text = currentSelectedLink.Text;
                textControl.DocumentLinks.Remove(currentSelectedLink);
                TextControlHelper.ApplyParagraphStyleToSelection(textControl, projectController.Project.FormatStyleStandard);
                textControl.Selection.Text = text;
            }
            textControl.Focus();
        }

        /// <summary>
        /// Article links (TERM_PROTOCOL) are edited through the container; any other link goes to
        /// the hyperlink dialog with the right-clicked link, which may be null.
        /// </summary>
        public void EditLink()
        {
            TXTextControl.HypertextLink currentSelectedHyperLink = textControl.HypertextLinks.GetItem();
            bool isHyperLink = currentSelectedHyperLink != null;
            TXTextControl.DocumentLink currentSelectedLink = textControl.DocumentLinks.GetItem();
            bool tmpIsTerm = isHyperLink && currentSelectedHyperLink.Target.StartsWith(Constants.TERM_PROTOCOL);
            if (tmpIsTerm)
            {
                container.EditArticleLink();
            }
            else
            {
                InsertHyperlink dialog = new InsertHyperlink(textControl, rightMouseClickHyperlink, projectController);
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the right-clicked hyperlink and clears it; otherwise scrolls to the target of the
        /// document link at the caret, ignoring errors.
        /// </summary>
        public void ExecuteLink()
        {
            TXTextControl.DocumentLink currentSelectedLink = textControl.DocumentLinks.GetItem();
            if (DocumentEditor.rightMouseClickHyperlink != null)
            {
                OpenHypertextLink(DocumentEditor.rightMouseClickHyperlink);
                DocumentEditor.rightMouseClickHyperlink = null;
            }
            else if (currentSelectedLink != null)
            {
                try
                {
                    currentSelectedLink.DocumentTarget.ScrollTo();
                }
                catch (Exception)
                { }
            }
        }

        public void InsertOutlookContact(ContactItem contact)
        {
            if (contact.LastNameAndFirstName != null)
                textControl.Selection.Text = contact.LastNameAndFirstName + Environment.NewLine;
            if (contact.CompanyName != null)
                textControl.Selection.Text = contact.CompanyName + Environment.NewLine;
            if (contact.JobTitle != null)
                textControl.Selection.Text = contact.JobTitle + Environment.NewLine;
            if (contact.MailingAddress != null)
                textControl.Selection.Text = contact.MailingAddress + Environment.NewLine;
            if (contact.Email1Address != null)
            {
                HyperlinkTools.InsertHyperlink(textControl, contact.Email1Address, "mailto:" + contact.Email1Address);
                textControl.Selection.Text = Environment.NewLine;
            }
            if (contact.BusinessTelephoneNumber != null)
                textControl.Selection.Text = contact.BusinessTelephoneNumber + Environment.NewLine;
            if (contact.MobileTelephoneNumber != null)
                textControl.Selection.Text = contact.MobileTelephoneNumber + Environment.NewLine;
            if (contact.BusinessHomePage != null)
            {
                string url = contact.BusinessHomePage;
                if (!url.StartsWith("http"))
                {
                    url = "http://" + url;
                }
                HyperlinkTools.InsertHyperlink(textControl, contact.BusinessHomePage, url);
                textControl.Selection.Text = Environment.NewLine;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Only records the link and the time; opening waits for MouseUp.
        /// </summary>
        private void textControl_HypertextLinkClicked(object sender, HypertextLinkEventArgs e)
        {
            hyperTextLinkClickedTicks = DateTime.Now.Ticks;
            clickedHypertextLink = e.HypertextLink;
        }

        /// <summary>
        /// A link recorded more than 50,000 ticks (5 ms) before this MouseDown is dropped, so only
        /// a link click that belongs to this press survives to MouseUp.
        /// </summary>
        private void textControl_MouseDown(object sender, MouseEventArgs e)
        {
            long delta = DateTime.Now.Ticks - hyperTextLinkClickedTicks;
            if (delta > 50000)
            {
                clickedHypertextLink = null;
            }
        }

        /// <summary>
        /// Opens the pending link in read mode, or in edit mode only with Ctrl held, and clears it
        /// after opening.
        /// </summary>
        private void textControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (clickedHypertextLink != null)
            {
                if (!isEditMode || (isEditMode && Control.ModifierKeys == Keys.Control))
                {
                    OpenHypertextLink(clickedHypertextLink);
                    clickedHypertextLink = null;
                }
            }
        }

        private void OpenHypertextLink(TXTextControl.HypertextLink link)
        {
            string target = link.Target;
            string text = link.Text;
            toolTip1.Hide(textControl);
            // convert file:///c: to c:\
            if (!target.StartsWith(Constants.LormeZoFileProtocol))
            {
                if (target.ToLower().StartsWith("file:////"))
                {
                    target = target.Substring("file://".Length).Replace('/', '\\');
                }
                else if (target.ToLower().StartsWith("file:///"))
                {
                    target = target.Substring("file:///".Length);
                }
            }
            if (OpenLink != null)
            {
                int pos = target.IndexOf("?");
                bool forceNewTab = Control.ModifierKeys == Keys.Control;
                if (pos > 0)
                {
                    string urlargs = target.Substring(pos + 1);
                    forceNewTab = forceNewTab || urlargs.IndexOf("newtab") != -1;
                }
                HyperlinkEventArgs args = new HyperlinkEventArgs(target, text, forceNewTab);
                OpenLink(this, args);
            }
        }

        public string CurrentHyperlinkUrl
        {
            get
            {
                if (rightMouseClickHyperlink != null)
                {
                    var link = rightMouseClickHyperlink;
                    return link.Target;
                }
                return null;
            }
        }

        public int ZoomFactor
        {
            get { return textControl.ZoomFactor; }
            set { textControl.ZoomFactor = value; }
        }

        /// <summary>
        /// These checks keep zoom within 10 to 400 percent; ZoomIn and ZoomOut themselves step by
        /// 25 without checking, so 100 becomes 125.
        /// </summary>
        public bool CanZoomIn
        {
            get { return textControl.ZoomFactor + zoomStep <= 400; }
        }

        public bool CanZoomOut
        {
            get { return textControl.ZoomFactor - zoomStep >= 10; }
        }

        public void ZoomIn()
        {
            textControl.ZoomFactor += zoomStep;
        }

        public void ZoomOut()
        {
            textControl.ZoomFactor -= zoomStep;
        }

        public void ImageProperties()
        {
            try
            {
                textControl.ImageAttributesDialog();
            }
            catch (Exception exc)
            {
                log.Error("Exception in ImageProperties:", exc);
            }
        }

        /// <summary>
        /// Runs only when the container has no browser protocol set and the control shows the hand
        /// cursor. Staying inside the current link returns early; otherwise document links are
        /// checked before hyperlinks. A match sets hoverLink, shows a tooltip 15 pixels right of
        /// and below the mouse, and raises HoverLink.
        /// </summary>
        private void textControl_MouseMove(object sender, MouseEventArgs e)
        {
            bool hadLink = this.hoverLink != null;
            if (container.Protocol == lormeZo.Infrastructure.BrowserProtocol.None && textControl.Cursor == Cursors.Hand)
            {
                try
                {
                    TXTextControl.TextChar tc = textControl.TextChars.GetItem(e.Location, true);
                    if (tc != null)
                    {
                        int charNum = tc.Number;
                        // The <= test counts the position one past a link's end as inside, and the
                        // loops below use the same range.
                        if (hoverLink != null && charNum >= hoverLink.Start && charNum <= hoverLink.Start + hoverLink.Length)
                        {
                            // no more handling necessary
                            return;
                        }
                        else
                        {
                            foreach (DocumentLink link in textControl.DocumentLinks)
                            {
                                int hlen = link.Start + link.Length;
                                if (charNum >= link.Start && charNum <= hlen)
                                {
                                    hoverLink = link;
                                    string linkTarget = link.DocumentTarget.TargetName;
                                    log.DebugFormat("link.Target: {0}", link.DocumentTarget.TargetName);
                                    if (!string.IsNullOrEmpty(link.DocumentTarget.TargetName))
                                    {
                                        linkTarget = string.Format("{0}: {1}", DocumentEditorStrings.Target, link.DocumentTarget.TargetName);
                                    }
                                    log.DebugFormat("hover: {0}", linkTarget);
                                    toolTip1.Show(linkTarget, this.textControl, new Point(e.Location.X + 15, e.Location.Y + 15));
                                    if (this.HoverLink != null)
                                        this.HoverLink(this, new HyperlinkEventArgs(linkTarget, hoverLink.Text));
                                    return;
                                }
                            }
                            foreach (TXTextControl.HypertextLink link in textControl.HypertextLinks)
                            {
                                int hlen = link.Start + link.Length;
                                if (charNum >= link.Start && charNum <= hlen)
                                {
                                    hoverLink = link;
                                    String linkTarget = link.Target;
                                    log.DebugFormat("link.Target: {0}", link.Target);
                                    // Article links show the title, plus the target name when the
                                    // URL has one, or a not-found text. File links show the
                                    // reference URL or the file name, and a missing file shows a
                                    // removed text in read mode and nothing in edit mode. file:,
                                    // CIFS and attachment targets show as paths or names; others
                                    // as they are.
                                    if (link.Target.StartsWith(Constants.TERM_PROTOCOL))
                                    {
                                        // Support referencing bookmarks (#targetname)
                                        string targetName = null;
                                        string id = ArticleView.GetArticleIdFromUrl(link.Target, out targetName);
                                        string teststr = projectController.GetArticleTitleById(id);
                                        if (!string.IsNullOrEmpty(teststr))
                                        {
                                            linkTarget = teststr;
                                            if (!String.IsNullOrEmpty(targetName))
                                            { 
                                                linkTarget = string.Format("{0} ({1}: {2})", teststr, DocumentEditorStrings.Target, targetName); 
                                            }
                                        }
                                        else
                                        {
                                            linkTarget = DocumentEditorStrings.ArticleNotFound;
                                        }
                                    }
                                    else if (link.Target.StartsWith(Constants.LormeZoFileProtocol))
                                    {
                                        File file = projectController.GetFileById(link.Target.Substring(Constants.LormeZoFileProtocol.Length));
                                        if (file != null)
                                        {
                                            if (file.IsReference)
                                            {
                                                linkTarget = file.Url;
                                            }
                                            else
                                            {
                                                linkTarget = file.Filename;
                                            }
                                        }
                                        else
                                        {
                                            if (!isEditMode)
                                            {
                                                linkTarget = DocumentEditorStrings.FileRemovedFromProject;
                                            }
                                            else
                                            {
                                                linkTarget = string.Empty;
                                            }
                                        }
                                    }
                                    else if (link.Target.ToLower().StartsWith("file:////"))
                                    {
                                        linkTarget = link.Target.Substring("file://".Length).Replace('/', '\\');
                                    }
                                    else if (link.Target.ToLower().StartsWith("file:///"))
                                    {
                                        linkTarget = link.Target.Substring("file:///".Length);
                                    }
                                    else if (link.Target.StartsWith(Constants.CIFS_PROTOCOL))
                                    {
                                        linkTarget = TextControlHelper.ConvertCifsToFile(link.Target);
                                    }
                                    else if (link.Target.StartsWith(Constants.ATTACHMENT_PROTOCOL))
                                    {
                                        linkTarget = link.Target.Substring(Constants.ATTACHMENT_PROTOCOL.Length);
                                    }
                                    toolTip1.Show(linkTarget, this.textControl, new Point(e.Location.X + 15, e.Location.Y + 15));
                                    if (this.HoverLink != null)
                                        this.HoverLink(this, new HyperlinkEventArgs(linkTarget, hoverLink.Text));
                                    return;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                { }
            }
            // notify the status bar that the hover is over
            if (hadLink)
            {
                // Reached when no link matched, the guard failed or an error was swallowed; the
                // hover, listeners and tooltip are cleared only if a link was hovered before.
                hoverLink = null;
                if (this.HoverLink != null)
                    this.HoverLink(this, new HyperlinkEventArgs(null, null));
                toolTip1.Hide(this.textControl);
            }
        }

        private void textControl_DoubleClick(object sender, System.EventArgs e)
        {
            if (!isEditMode)
            {
                if (Edit != null)
                {
                    Edit(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        /// <summary>
        /// Dialog for section 0; the editor is marked dirty only when the dialog is confirmed.
        /// </summary>
        public void PageSetup()
        {
            if (textControl.SectionFormatDialog(0) == System.Windows.Forms.DialogResult.OK)
            {
                IsDirty = true;
            }
        }

        /// <summary>
        /// Superscript writes baseline 60 and subscript -60, and the getters read only the sign.
        /// Setting either to false writes 0, which also clears the other.
        /// </summary>
        public bool Superscript
        {
            get
            {
                return textControl.Selection.Baseline > 0;
            }
            set
            {
                if (value)
                {
                    textControl.Selection.Baseline = 60;
                }
                else
                {
                    textControl.Selection.Baseline = 0;
                }
                container.OnFormatChanged();
            }
        }

        public bool Subscript
        {
            get
            {
                return textControl.Selection.Baseline < 0;
            }
            set
            {
                if (value)
                {
                    textControl.Selection.Baseline = -60;
                }
                else
                {
                    textControl.Selection.Baseline = 0;
                }
                container.OnFormatChanged();
            }
        }

        /// <summary>
        /// Selects the cell at the caret; SelectTableRow selects the whole row of that cell.
        /// </summary>
        public void SelectTableCell()
        {
            if (textControl.Tables.GetItem().Cells.GetItem() != null)
            {
                textControl.Tables.GetItem().Cells.GetItem().Select();
            }
        }

        public void SelectTableRow()
        {
            if (textControl.Tables.GetItem().Cells.GetItem() != null)
            {
                int row = textControl.Tables.GetItem().Cells.GetItem().Row;
                textControl.Tables.GetItem().Rows.GetItem(row).Select();
            }
        }

        public void SelectTable()
        {
            textControl.Tables.GetItem().Select();
        }

        public int SelectionLength
        {
            get
            {
                return textControl.Selection.Length;
            }
            set
            {
                textControl.Selection.Length = value;
            }
        }

        private static Font formatGalleryFont = new Font(FontFamily.GenericSansSerif, 9);

        /// <summary>
        /// Draws a 64×48 preview on white. If the paragraph style exists, a sample string in its
        /// font, styles and color fills the top half, aligned bottom-left; the format name is then
        /// centered in the bottom half, cut with an ellipsis when too long. Sample size is FontSize
        /// / 24 with a floor of 4, so 240 gives 10 and 72 gives 4.
        /// </summary>
        public Bitmap GetFormatGalleryImage(string format)
        {
            Bitmap image = new Bitmap(GalleryImageWidth, GalleryImageHeight);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.FillRectangle(Brushes.White, 0, 0, GalleryImageWidth, GalleryImageHeight);

                FormattingStyle style = textControl.ParagraphStyles.GetItem(format);
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.FormatFlags = StringFormatFlags.NoWrap;
                if (style != null)
                {
                    FontStyle fs = FontStyle.Regular;
                    if (style.Bold)
                    {
                        fs |= FontStyle.Bold;
                    }
                    if (style.Italic)
                    {
                        fs |= FontStyle.Italic;
                    }
                    if (style.Underline != FontUnderlineStyle.None)
                    {
                        fs |= FontStyle.Underline;
                    }
                    if (style.Strikeout)
                    {
                        fs |= FontStyle.Strikeout;
                    }
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Near;
                    sf.Trimming = StringTrimming.None;
                    float f = style.FontSize / 24;
                    if (f <= 4)
                        f = 4;
                    Font font = new Font(style.FontName, f, fs);
                    SolidBrush brush = new SolidBrush(style.ForeColor);
                    g.DrawString("AaBbCcDdEeFfGgHh", font, brush, new RectangleF(0, 0, GalleryImageWidth, GalleryImageHeight / 2), sf);
                }
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                g.DrawString(format, formatGalleryFont, Brushes.Black, new RectangleF(0, GalleryImageHeight / 2, GalleryImageWidth, GalleryImageHeight / 2), sf);
            }
            return image;
        }

        public void ShowFormatTemplateDialog()
        {
            this.textControl.FormattingStylesDialog();
            container.OnFormatChanged();
        }

        /// <summary>
        /// Steps by 20 twips, one point, so 240 (12 pt) becomes 260. Decreasing happens only above
        /// 20, so 30 becomes 10 while 20 stays.
        /// </summary>
        public void IncreaseFontSize()
        {
            textControl.Selection.FontSize += 20;
            container.OnFormatChanged();
        }

        public void DecreaseFontSize()
        {
            if (textControl.Selection.FontSize > 20)
            {
                textControl.Selection.FontSize -= 20;
                container.OnFormatChanged();
            }
        }

        /// <summary>
        /// Counts images from 1 in collection order; the match moves the caret to the image and
        /// scrolls vertically to it. Numbers below 1 or above the count do nothing, and the loop
        /// goes through every image even after a match.
        /// </summary>
        public void ScrollToImage(int imageNumber)
        {
            int count = 0;
            foreach (TXTextControl.Image image in textControl.Images)
            {
                count++;
                if (count == imageNumber)
                {
                    textControl.InputPosition = new InputPosition(image.TextPosition);
                    textControl.ScrollLocation = new Point(0, textControl.InputPosition.Location.Y);
                }
            }
        }

        public void AddSectionAtNewPage()
        {
            InsertBreak(BreakKind.SectionAtNewPageBreak);
        }

        public void AddSectionAtNewLine()
        {
            InsertBreak(BreakKind.SectionAtNewLineBreak);
        }

        public void InsertColumnBreak()
        {
            InsertBreak(BreakKind.ColumnBreak);
        }

        public void SaveImageAs()
        {
        }

        private void textControl_HeaderFooterDeactivated(object sender, HeaderFooterEventArgs e)
        {
        }

        public void ShowProofingOptions()
        {
            DocumentSpellChecker.Current.SpellChecker.OptionsDialog();
        }

        /// <summary>
        /// Cancels the control's built-in text menu; MouseClick shows the container's menus
        /// instead.
        /// </summary>
        private void textControl_TextContextMenuOpening(object sender, TXTextControl.TextContextMenuEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Opens the image attributes dialog in both modes and ignores any error.
        /// </summary>
        private void textControl_ImageDoubleClicked(object sender, TXTextControl.ImageEventArgs e)
        {
            try
            {
                textControl.ImageAttributesDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The language dialog changes the selection's culture, so the container refreshes
        /// afterwards.
        /// </summary>
        public void ShowLanguageDialog()
        {
            textControl.LanguageDialog();
            container.OnSelectionChanged();
        }

        /// <summary>
        /// Display name of the selection's culture, or null when reading it throws, the same case
        /// EditMode repairs on entry.
        /// </summary>
        public string SelectionCulture
        {
            get
            {
                try
                {
                    return textControl.Selection.Culture.DisplayName;
                }
                catch (Exception)
                {
                }
                return null;
            }
        }

        private void textControl_PageChanged(object sender, EventArgs e)
        {
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private TXTextControl.StatusBar statusBar;
        private TXTextControl.RulerBar rulerBar;
        private TXTextControl.TextControl textControl;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.OpenFileDialog importFileDialog;
        /// <summary>
        /// Hidden read-only control that PreparePrint fills for printing and print preview.
        /// </summary>
        private TXTextControl.TextControl printTextControl;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem halloToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;

        /// <summary>
        /// Removing the static settings handler is what lets a disposed editor be collected, since
        /// the static event would otherwise keep it referenced.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Lormezo.Core.Settings.Default.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Settings_PropertyChanged);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text control starts read-and-select with drop allowed and spell checking on. Every event
        /// handler except InputPositionChanged and Changed is wired here; EditMode attaches those
        /// two. The constructor then overwrites the status bar label texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentEditor));
            this.statusBar = new TXTextControl.StatusBar();
            this.rulerBar = new TXTextControl.RulerBar();
            this.textControl = new TXTextControl.TextControl();
            this.halloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.importFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.printTextControl = new TXTextControl.TextControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.BackColor = System.Drawing.SystemColors.Control;
            this.statusBar.ColumnText = "Spalte ";
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.LineText = "Zeile";
            this.statusBar.Name = "statusBar";
            this.statusBar.PageText = "Seite ";
            this.statusBar.SectionText = "Abschnitt ";
            this.statusBar.ShowSection = false;
            this.statusBar.ShowSectionCounter = false;
            this.statusBar.ShowZoom = false;
            this.statusBar.ShowZoomTrackBar = false;
            // 
            // rulerBar
            // 
            resources.ApplyResources(this.rulerBar, "rulerBar");
            this.rulerBar.Name = "rulerBar";
            // 
            // textControl
            // 
            this.textControl.AllowDrag = true;
            this.textControl.AllowDrop = true;
            resources.ApplyResources(this.textControl, "textControl");
            this.textControl.DocumentTargetMarkers = true;
            this.textControl.EditMode = TXTextControl.EditMode.ReadAndSelect;
            this.textControl.HeaderFooterActivationStyle = TXTextControl.HeaderFooterActivationStyle.ActivateDblClk;
            this.textControl.HideSelection = false;
            this.textControl.IsSpellCheckingEnabled = true;
            this.textControl.Name = "textControl";
            this.textControl.ViewMode = TXTextControl.ViewMode.Normal;
            this.textControl.VScroll += new System.EventHandler(this.textControl_PageChanged);
            this.textControl.PageChanged += new System.EventHandler(this.textControl_PageChanged);
            this.textControl.TextContextMenuOpening += new TXTextControl.TextContextMenuEventHandler(this.textControl_TextContextMenuOpening);
            this.textControl.HypertextLinkClicked += new TXTextControl.HypertextLinkEventHandler(this.textControl_HypertextLinkClicked);
            this.textControl.DocumentLinkClicked += new TXTextControl.DocumentLinkEventHandler(this.textControl_DocumentLinkClicked);
            this.textControl.ImageDoubleClicked += new TXTextControl.ImageEventHandler(this.textControl_ImageDoubleClicked);
            this.textControl.ImageRightClicked += new TXTextControl.ImageEventHandler(this.textControl_ImageRightClicked);
            this.textControl.HeaderFooterActivated += new TXTextControl.HeaderFooterEventHandler(this.textControl_HeaderFooterActivated);
            this.textControl.HeaderFooterDeactivated += new TXTextControl.HeaderFooterEventHandler(this.textControl_HeaderFooterDeactivated);
            this.textControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.textControl_DragDrop);
            this.textControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.textControl_DragEnter);
            this.textControl.DragOver += new System.Windows.Forms.DragEventHandler(this.textControl_DragOver);
            this.textControl.DragLeave += new System.EventHandler(this.textControl_DragLeave);
            this.textControl.DoubleClick += new System.EventHandler(this.textControl_DoubleClick);
            this.textControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textControl_KeyDown);
            this.textControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textControl_KeyPress);
            this.textControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textControl_KeyUp);
            this.textControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textControl_MouseClick);
            this.textControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textControl_MouseDown);
            this.textControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textControl_MouseMove);
            this.textControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textControl_MouseUp);
            // 
            // halloToolStripMenuItem
            // 
            this.halloToolStripMenuItem.Name = "halloToolStripMenuItem";
            resources.ApplyResources(this.halloToolStripMenuItem, "halloToolStripMenuItem");
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            resources.ApplyResources(this.testToolStripMenuItem, "testToolStripMenuItem");
            // 
            // importFileDialog
            // 
            resources.ApplyResources(this.importFileDialog, "importFileDialog");
            // 
            // printTextControl
            // 
            this.printTextControl.BackColor = System.Drawing.Color.White;
            this.printTextControl.EditMode = TXTextControl.EditMode.ReadOnly;
            resources.ApplyResources(this.printTextControl, "printTextControl");
            this.printTextControl.Name = "printTextControl";
            this.printTextControl.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // DocumentEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textControl);
            this.Controls.Add(this.rulerBar);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.printTextControl);
            this.Name = "DocumentEditor";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
