/*
 * Part of the term browser control that drives the HTML editor's context menu, the image
 * properties panel, table insertion, clipboard and undo commands, link navigation and interactive
 * spell checking. Mouse events keep _mouseElement and _mouseAnchor up to date, and ShowContextMenu
 * and BeforeNavigate read them, so both depend on an earlier mouse event. Commands go to
 * HtmlEditor when it is visible and to HtmlRichTextBox otherwise. Element changes reload the image
 * panel with its change handlers detached, so loading values does not set off those handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using Lormezo.Core;
using Lormezo.Utilities;
using Comzept.Genesis.NetRix.Events;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Serialization;
using Lormezo.resources;
using Comzept.Genesis.NetRix.WebEditing;
using TD.SandBar;
using WordController;
using lormeZo.Infrastructure;

namespace Lormezo
{    
    public partial class TermBrowser : UserControl
    {
        /// <summary>
        /// Rebuilds the context menu and shows it at the mouse position. An external link in edit
        /// mode gets the separate link menu. Otherwise the common menu is reconfigured each time:
        /// old spelling items are removed, items are shown by edit mode and read-only state, and
        /// term, online search, table and spelling entries are added for the selected text or the
        /// text under the pointer.
        /// </summary>
        private void ShowContextMenu()
        {
            Point p = this.HtmlEditor.PointToClient(Control.MousePosition);

            IElement anchor = _mouseElement;

            // Walks up from the element under the mouse to the nearest A tag. If _mouseElement is
            // null or the DOM walk throws, the error is swallowed and anchor keeps whatever it had
            // reached.
            try
            {
                while (anchor.ElementDom.Parent != null && anchor.TagName != "A")
                {
                    anchor = anchor.ElementDom.Parent;
                }
            }
            catch (Exception)
            {
            }


            // If the walk stops at the root without finding an A tag, the type test fails and
            // isAnchor is false.
            bool isAnchor = (anchor is AnchorElement);
            bool isExtLink = false;

            if (_isEditMode)
            {
                if (isAnchor && this.IsExternalLinkAnchor(anchor))
                {
                    this.linkContextMenuBarItem.Show(this, new Point(p.X, p.Y));
                    isExtLink = true;
                }
            }

            // The common menu is built only when the external-link menu was not shown.
            if (isExtLink == false)
            {
                // removing dynamic spell check menus
                ArrayList ar = new ArrayList();
                // Spelling items from a previous opening carry SPELLCHECK_TAG. They are gathered
                // first and removed in a second loop, so the collection is not changed while it is
                // being enumerated.
                foreach (MenuButtonItem tbi in browserContextMenu.Items)
                {
                    if (tbi.Tag != null && tbi.Tag.ToString() == SPELLCHECK_TAG)
                        ar.Add(tbi);
                }
                foreach (MenuButtonItem tbi in ar) browserContextMenu.Items.Remove(tbi);
                ar.Clear();

                IElement ie = this.HtmlEditor.Selection.Element;

                linkTermMenuButtonItem.Visible = _isEditMode;
                cutMenuItem.Visible = pasteHTMLMenuButtonItem.Visible = pasteMenuItem.Visible = delMenuItem.Visible = (_isEditMode);
                sourceLinkMenuButtonItem.Visible = attachmentLinkMenuButtonItem.Visible = termLinkMenuButtonItem.Visible = hyperlinkMenuButtonItem.Visible = _isEditMode;
                editMenuItem.Visible = !_isEditMode && !_readOnly;
                onlineMenuButtonItem.Visible = !_isEditMode;

                openMenuItem.Visible = openNewMenuItem.Visible = !_isEditMode;
                backMenuItem.Visible = forwardMenuItem.Visible = !_isEditMode;

                copyMenuItem.Enabled = this.HtmlEditor.CanCopy;

                // Hidden again here whatever the mode. It shows only when
                // Network.IsConnectedToInternet is true and the selected text has at most three
                // space-separated parts.
                onlineMenuButtonItem.Visible = false;
                if (Network.IsConnectedToInternet() && this.HtmlEditor.Selection.Text != null)
                {
                    string s = this.HtmlEditor.Selection.Text.Trim();
                    string[] sarr = s.Split(new char[] { ' ' });
                    // The text is trimmed and split on single spaces, so three words give 3 parts
                    // and qualify while four do not. Double spaces add empty parts, and those
                    // count too.
                    if (sarr.Length <= 3)
                    {
                        onlineMenuButtonItem.Visible = true;
                        googleMenuButtonItem.Text = "Google: \"" + s + "\"";
                        wikiMenuButtonItem.Text = "Wikipedia: \"" + s + "\"";
                    }
                }

                // The word for the term items comes from the selection. When the selection text is
                // null and the editor is in edit mode, the text under the pointer is used instead.
                string w = null;
                insertTermMenuButtonItem.Visible = false;
                linkTermMenuButtonItem.Visible = false;
                if (this.HtmlEditor.Selection.Text != null) w = this.HtmlEditor.Selection.Text;
                else if (_isEditMode) w = GetTextUnderPointer();
                if ((w != null) && (w != string.Empty) && !_readOnly)
                {
                    w = w.Trim();
                    string[] warr = w.Split(new char[] { ' ' });
                    if (warr.Length <= 3)
                    {
                        // A word of at most three parts offers Add Term when no term has that name
                        // and the title is legal. It offers Insert Link when the term exists and
                        // the editor is in edit mode. The two items never show together.
                        bool exists = (this.domainController.GetTermIdForName(w) != null);
                        if (!exists && this.domainController.IsLegalTermTitle(w))
                        {
                            insertTermMenuButtonItem.Visible = true;
                            insertTermMenuButtonItem.Text = string.Format(TermBrowserStrings.AddTermMenu, w);
                        }
                        if (exists && _isEditMode)
                        {
                            linkTermMenuButtonItem.Visible = true;
                            linkTermMenuButtonItem.Text = string.Format(TermBrowserStrings.InsertLinkMenu, w);
                        }
                    }
                }

                

                if (_isEditMode)
                {
                    cutMenuItem.Enabled = this.HtmlEditor.CanCut;
                    pasteMenuItem.Enabled = pasteHTMLMenuButtonItem.Enabled = this.HtmlEditor.CanPaste;
                    this.delMenuItem.Enabled = this.HtmlEditor.CanDelete;
                    // The table submenu shows only when TableFormatter has a current table. Its
                    // items are enabled according to what TableFormatter reports as possible.
                    this.tableMenuItem.Visible = (this.HtmlEditor.TableFormatter.Table != null);
                    if (tableMenuItem.Visible)
                    {
                        tableInsertCoLeftlMenuButtonItem.Enabled = tableInsertColRightMenuButtonItem.Enabled = this.HtmlEditor.TableFormatter.CanInsertTableColumn;
                        tableDeleteColumnMenuButtonItem.Enabled = this.HtmlEditor.TableFormatter.CanDeleteTableColumn;
                        tableInsertRowAboveMenuButtonItem.Enabled = tableInsertRowBelowMenuItem.Enabled = this.HtmlEditor.TableFormatter.CanInsertTableRow;
                        cellPropsMenuButtonItem.Enabled = (this.HtmlEditor.TableFormatter.CurrentCell != null);
                    }

                    // Suggestions are offered only when no element is selected and the pointer is
                    // over non-empty text. That text must not be a link or an existing term, the
                    // checker must be installed and enabled in Settings, and it must reject the
                    // word.
                    if (ie == null)
                    {
                        string any = GetTextUnderPointer();
                        if (!isAnchor && any != null && any != string.Empty)
                        {
                            bool exists = (this.domainController.GetTermIdForName(any) != null);
                            try
                            {
                                if (!isAnchor && !exists && IsWordInstalled && Settings.Default.UseWordSpellChecker && !SpellChecker.GetInstance().CheckWordSpelling(any))
                                {
                                    // Suggestions are inserted at the top of the menu in the
                                    // checker's order, and index ends just past the last one.
                                    int index = 0;
                                    ArrayList suggestions = SpellChecker.GetInstance().Suggest(any);
                                    if (suggestions.Count > 0)
                                    {
                                        foreach (string s in suggestions)
                                        {
                                            MenuButtonItem mbi = new MenuButtonItem(s);
                                            mbi.Tag = SPELLCHECK_TAG;
                                            browserContextMenu.Items.Insert(index++, mbi);
                                            mbi.Activate += new EventHandler(spellingItem_Activate);
                                        }
                                    }
                                    else
                                    {
                                        MenuButtonItem mbi = new MenuButtonItem(TermBrowserStrings.NoSpellingSuggestions);
                                        mbi.Enabled = false;
                                        mbi.Tag = SPELLCHECK_TAG;
                                        browserContextMenu.Items.Insert(index++, mbi);
                                    }

                                    // Scanning from just after the inserted items, the first
                                    // visible item gets BeginGroup, which puts a separator between
                                    // the suggestions and the regular commands.
                                    bool separatorSet = false;
                                    while (!separatorSet)
                                    {
                                        MenuButtonItem menuItem = browserContextMenu.Items[index++];
                                        if (menuItem.Visible)
                                        {
                                            menuItem.BeginGroup = true;
                                            separatorSet = true;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                else
                {
                    // Outside edit mode, Edit shows only for domain and term pages, and only when
                    // the browser is not read-only.
                    this.editMenuItem.Visible = !_readOnly && (_currentProtocol == BrowserProtocol.Domain || _currentProtocol == BrowserProtocol.Term);
                    this.editMenuItem.Enabled = !_readOnly;
                    this.tableMenuItem.Visible = false;
                    if (isAnchor)
                    {
                        AnchorElement ae = anchor as AnchorElement;
                        bool isExternalLink = IsExternalLinkAnchor(ae);
                        // An internal link gets Open and Open in New Tab items that name the link
                        // text; an external link gets only a generic Open item. In both cases Tag
                        // carries the href.
                        if (!isExternalLink)
                        {
                            this.openMenuItem.Text = string.Format(TermBrowserStrings.OpenTerm, ae.InnerText);
                            this.openNewMenuItem.Text = string.Format(TermBrowserStrings.OpenNewTab, ae.InnerText);
                            this.openNewMenuItem.Tag = (string)ae.href;
                            this.openNewMenuItem.Visible = true;
                        }
                        else
                        {
                            this.openMenuItem.Text = TermBrowserStrings.OpenLink;
                            this.openNewMenuItem.Visible = false;
                        }
                        this.openMenuItem.Tag = (string)ae.href;                        
                        this.openMenuItem.Visible = true;
                        this.backMenuItem.BeginGroup = true;
                    }
                    else
                    {
                        this.openMenuItem.Visible = false;
                        this.openNewMenuItem.Visible = false;
                        this.backMenuItem.BeginGroup = false;
                    }


                    // Overrides the value just set: the back item starts a group whenever Add
                    // Term, online search or Open is visible.
                    this.backMenuItem.BeginGroup = this.insertTermMenuButtonItem.Visible || onlineMenuButtonItem.Visible || openMenuItem.Visible;
                    this.backMenuItem.Enabled = this.CanGoBack();
                    this.forwardMenuItem.Enabled = this.CanGoForward();
                    
                    cutMenuItem.BeginGroup = true;
                }
                
                 // Shown at the pointer position captured on entry, relative to HtmlEditor, once
                 // every item is configured.
                 this.browserContextMenu.Show(this.HtmlEditor, p);
            }     
        }
        void HtmlEditor_ShowTableContextMenu(object sender, ShowContextMenuEventArgs e)
        {
        }

        /// <summary>
        /// Finds the natural size of the selected image. It clears width and height from both the
        /// style and the attributes, reads the size back, then writes the old width and height back
        /// through the element's properties. Returns Size.Empty when the selection is not an image.
        /// </summary>
        public Size GetSelectedImageOriginalSize()
        {
            if (this.HtmlEditor.Selection.Element is ImageElement)
            {          
                ImageElement ie = this.HtmlEditor.Selection.Element as ImageElement;
                Size s = new Size(ie.width, ie.height);
                ie.SetStyleAttribute("width", "");
                ie.SetStyleAttribute("height", "");
                ie.RemoveAttribute("height");
                ie.RemoveAttribute("width");

                Size retSize = new Size(ie.width, ie.height);
                ie.width = s.Width;
                ie.height = s.Height;

                return retSize;
            }
            return Size.Empty;
        }

        /// <summary>
        /// Reloads the image properties panel whenever an element changes while an image is
        /// selected, and closes the panel otherwise. It sets the alignment buttons, size spin
        /// boxes, size preset, link type and margin fields from the image's current markup.
        /// </summary>
        void HtmlEditor_HtmlElementChanged(object sender, HtmlElementChangedEventArgs e)
        { 
            if (this.HtmlEditor.Selection.Element is ImageElement)
            {
                ImageElement ie = this.HtmlEditor.Selection.Element as ImageElement;
                this.imagePropertiesDockableWindow.Open(TD.SandDock.WindowOpenMethod.OnScreenActivate);

                string align = ie.align.ToString().ToLower();
                imageLeftButtonItem.Checked = (align == "left");
                imageRightButtonItem.Checked = (align == "right");
                imageInlineButtonItem.Checked = (align == null || align == "bottom");

                Size s = new Size(ie.width, ie.height);
                // Size and link fields are reloaded only when width and height are not both zero.
                // Margins are reloaded in every case.
                if (!s.IsEmpty)
                {
                    // Change handlers are detached while values are loaded, so filling the
                    // controls does not run them; they are attached again after the size preset is
                    // set.
                    this.UnregisterImageSizeUpDownEvents();
                    this.imageSizeFlatComboBox.SelectedIndexChanged -= new EventHandler(imageSizeFlatComboBox_SelectedIndexChanged);
                    // Each value is clamped into its spin box's range, because NumericUpDown
                    // throws when Value is outside Minimum to Maximum. For example, a width of
                    // 5000 with a maximum of 2000 shows 2000.
                    imageWidthNumericUpDown.Value = Math.Max(imageWidthNumericUpDown.Minimum, Math.Min(imageWidthNumericUpDown.Maximum, s.Width));
                    imageHeightNumericUpDown.Value = Math.Max(imageHeightNumericUpDown.Minimum, Math.Min(imageHeightNumericUpDown.Maximum, s.Height));

                    // The preset is chosen in this order: original size gives index 3, then the
                    // small, medium and large sizes from Settings, scaled by GetSizeForMaxSize,
                    // give 0, 1 and 2. Any other size gives index 4.
                    Size originalSize = this.GetSelectedImageOriginalSize();
                    bool ok = false;
                    if (originalSize.Equals(s))
                    {
                        this.imageSizeFlatComboBox.SelectedIndex = 3;
                        ok = true;
                    }
                    else
                    {
                        int width = Settings.Default.InsertImageSmallWidth, height = Settings.Default.InsertImageSmallHeight;
                        Size smallSize = this.GetSizeForMaxSize(new Size(width, height));
                        if (smallSize.Equals(s))
                        {
                            this.imageSizeFlatComboBox.SelectedIndex = 0;
                            ok = true;
                        }
                        else
                        {
                            width = Settings.Default.InsertImageMediumWidth;
                            height = Settings.Default.InsertImageMediumHeight;
                            Size mediumSize = this.GetSizeForMaxSize(new Size(width, height));
                            if (mediumSize.Equals(s))
                            {
                                this.imageSizeFlatComboBox.SelectedIndex = 1;
                                ok = true;
                            }
                            else
                            {
                                width = Settings.Default.InsertImageLargeWidth;
                                height = Settings.Default.InsertImageLargeHeight;
                                Size largeSize = this.GetSizeForMaxSize(new Size(width, height));
                                if (largeSize.Equals(s))
                                {
                                    this.imageSizeFlatComboBox.SelectedIndex = 2;
                                    ok = true;
                                }
                            }
                        }
                    }
                    if (!ok)
                    {
                        this.imageSizeFlatComboBox.SelectedIndex = 4;
                    }
                    this.imageSizeFlatComboBox.SelectedIndexChanged += new EventHandler(imageSizeFlatComboBox_SelectedIndexChanged);
                    this.RegisterImageSizeUpDownEvents();


                    // image link panel 
                    this.HideAllImageLinkPanels();

                    // Detached for the same reason while the link type is chosen.
                    this.imageLinkFlatComboBox.SelectedIndexChanged -= new EventHandler(imageLinkFlatComboBox_SelectedIndexChanged);

                    string anchorDom = string.Empty;
                    // Only a directly enclosing A element counts. If reading the parent fails,
                    // anchorDom stays empty, matches nothing, and the link type becomes 3.
                    try { if (ie.ElementDom.Parent is AnchorElement) { anchorDom = (ie.ElementDom.Parent as AnchorElement).OuterHtml; } }
                    catch (Exception) { }

                    // Matches a tag written as 'a href=' with a double-quoted value and captures
                    // that value; the match may span line breaks. A single-quoted or unquoted href
                    // gives no match.
                    Regex r = new Regex(@"</?(?i:a href=\s*""(?<anchor>(.|\n)*?)"")(.|\n)*?>(.|\n)*?</a>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    Match m = r.Match(anchorDom);

                    if (m.Success)
                    {
                        string anchor = m.Result("${anchor}");

                        // One trailing slash is dropped before the prefix tests, so 'x/' is
                        // compared as 'x'.
                        if (anchor.EndsWith("/")) anchor = anchor.Substring(0, anchor.Length - 1);

                        // Prefix decides the link type. IMAGE_PROTOCOL gives 0, with the rest of
                        // the href as the original link. TERM_PROTOCOL gives 1, with the term
                        // looked up by id for its title. 'http' gives 2, and anything else gives
                        // 3.
                        if (anchor.StartsWith(Core.Constants.IMAGE_PROTOCOL))
                        {
                            this.imageLinkFlatComboBox.SelectedIndex = 0;
                            string originalLink = anchor.Substring(Core.Constants.IMAGE_PROTOCOL.Length);
                            this.ShowImageOriginalLinkPanel(originalLink);
                        }
                        else if (anchor.StartsWith(Core.Constants.TERM_PROTOCOL))
                        {
                            this.imageLinkFlatComboBox.SelectedIndex = 1;
                            string termId = anchor.Substring(Core.Constants.TERM_PROTOCOL.Length);
                            TermArticle ta = domainController.GetTermArticleById(termId);
                            this.ShowImageTermLinkPanel(ta.Title);
                        }
                        else if (anchor.StartsWith("http"))
                        {
                            this.imageLinkFlatComboBox.SelectedIndex = 2;
                            this.ShowImageUrlLinkPanel(anchor);
                        }
                        else
                        {
                            this.imageLinkFlatComboBox.SelectedIndex = 3;
                        }
                    }
                    else
                    {
                        this.imageLinkFlatComboBox.SelectedIndex = 3;
                    }

                    this.imageLinkFlatComboBox.SelectedIndexChanged += new EventHandler(imageLinkFlatComboBox_SelectedIndexChanged);
                }

                // margin panel
                string marginStyleAttr = ie.GetStyleAttribute("margin");
                // A missing margin style, an empty one or '0px' counts as no margin: preset 0,
                // panel hidden, and all four sides zero.
                if (marginStyleAttr == null || marginStyleAttr == string.Empty || marginStyleAttr == "0px")
                {
                    this.marginFlatComboBox.SelectedIndex = 0;
                    this.marginPanel.Visible = false;
                    topMarginNumericUpDown.Value = rightMarginNumericUpDown.Value = bottomMarginNumericUpDown.Value = leftMarginNumericUpDown.Value = new decimal(0);
                }
                else
                {
                    this.marginFlatComboBox.SelectedIndex = 1;
                    this.marginPanel.Visible = true;

                    // Four px values fill the sides in CSS order, so '1px 2px 3px 4px' gives top
                    // 1, right 2, bottom 3 and left 4. Otherwise the first single px value goes to
                    // all sides. A value outside a spin box's range throws, and the catch leaves
                    // the later sides unchanged.
                    Regex r = new Regex(@"(?<top>\d+)px\s+(?<right>\d+)px\s+(?<bottom>\d+)px\s+(?<left>\d+)px", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    if (r.IsMatch(marginStyleAttr))
                    {
                        Match m = r.Match(marginStyleAttr);
                        try
                        {
                            string top = m.Result("${top}");
                            string right = m.Result("${right}");
                            string bottom = m.Result("${bottom}");
                            string left = m.Result("${left}");

                            topMarginNumericUpDown.Value = int.Parse(top);
                            rightMarginNumericUpDown.Value = int.Parse(right);
                            bottomMarginNumericUpDown.Value = int.Parse(bottom);
                            leftMarginNumericUpDown.Value = int.Parse(left);
                        }
                        catch (Exception) { }

                    }
                    else
                    {
                        r = new Regex(@"(?<all>\d+)px", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                        if (r.IsMatch(marginStyleAttr))
                        {
                            Match m = r.Match(marginStyleAttr);
                            try
                            {
                                string all_ = m.Result("${all}");
                                topMarginNumericUpDown.Value = rightMarginNumericUpDown.Value = bottomMarginNumericUpDown.Value = leftMarginNumericUpDown.Value = int.Parse(all_);
                            }
                            catch (Exception) { }
                        }
                    }
                }                
            }
            else
            {
                this.imagePropertiesDockableWindow.Close();
            }
        }

        /// <summary>
        /// On OK, inserts a table of the chosen rows and columns with a non-breaking space in every
        /// cell. Padding, spacing, width and alignment are applied only if the editor returns a
        /// TableElement.
        /// </summary>
        public void InsertTable()
        { 
            InsertTable d = new InsertTable();
            DialogResult res = d.ShowDialog();
            if (res == DialogResult.OK)
            {
                IElement ie = this.HtmlEditor.Document.InsertTable(d.Rows, d.Columns, "&nbsp;", d.Border);
                if (ie != null && ie is TableElement)
                {
                    TableElement te = ie as TableElement;
                    te.cellPadding = d.Cellpadding;
                    te.cellSpacing = d.Cellspacing;
                    te.width = d.TableWidth;
                    te.align = d.Align;
                }
            }
        }

        /// <summary>
        /// This and the clipboard and undo commands below go to HtmlEditor when it is visible and
        /// to HtmlRichTextBox otherwise, so only one of the two views gets each command.
        /// </summary>
        public void Copy()
        {
            if (this.HtmlEditor.Visible)
                this.HtmlEditor.Copy();
            else
                this.HtmlRichTextBox.Copy();
        }

        public void Cut()
        {
            if (this.HtmlEditor.Visible)
                this.HtmlEditor.Cut();
            else
                this.HtmlRichTextBox.Cut();
        }
        public void Delete()
        {
            if (this.HtmlEditor.Visible)
                this.HtmlEditor.Delete();
            else
                this.HtmlRichTextBox.Cut();
        }
        public void Redo()
        {
            if (this.HtmlEditor.Visible)
                this.HtmlEditor.Redo();
            else
                this.HtmlRichTextBox.Redo();
        }
        public void Undo()
        {
            if (this.HtmlEditor.Visible)
                this.HtmlEditor.Undo();
            else
                this.HtmlRichTextBox.Undo();
        }

        /// <summary>
        /// In the HTML editor, a bitmap on the clipboard is pasted as an image, then HTML data is
        /// pasted as HTML, and anything else uses the editor's own paste. Bitmap is tested first,
        /// so data that offers both formats goes in as an image.
        /// </summary>
        public void Paste()
        {
            if (this.HtmlEditor.Visible)
            {
                if (Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Bitmap))
                {
                    this.PasteImage();
                }
                else
                {
                    if (Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Html))
                    {
                        this.InsertAsHtml();
                    }
                    else
                    {
                        this.HtmlEditor.Paste();
                    }
                }
            }
            else
                this.HtmlRichTextBox.Paste();
        }

        /// <summary>
        /// Tracks the element under the pointer and does work only when it differs from the last
        /// one. It stores the element and its nearest anchor for the context menu and navigation,
        /// and passes the anchor's href and text to hoverLinkHandler, or nulls when there is no
        /// link.
        /// </summary>
        private void HtmlEditor_HtmlMouseOperation(object s, HtmlMouseEventArgs e)
        {
            try
            {
                if (e.ElementUnderPointer != _lastMouseElement)
                {
                    // for nicer right click in non-focussed html editor control
                    if (e.EventType == MouseEventType.MouseDown) _mouseDownElement = e.ElementUnderPointer;

                    _mouseElement = e.ElementUnderPointer;
                    // Reset first, so moving off a link stops reporting it.
                    _mouseAnchor = null;
                    IElement anchor = _mouseElement;
                    while (anchor.ElementDom.Parent != null && anchor.TagName != "A")
                    {
                        anchor = anchor.ElementDom.Parent;
                    }
                    if (anchor is AnchorElement)
                    {
                        _mouseAnchor = anchor as AnchorElement;
                        if (this.hoverLinkHandler != null) hoverLinkHandler(this, new HyperlinkEventArgs((string)_mouseAnchor.href, _mouseAnchor.InnerText));
                    }
                    else
                    {
                        if (this.hoverLinkHandler != null) hoverLinkHandler(this, new HyperlinkEventArgs(null, null));
                    }
                    _lastMouseElement = e.ElementUnderPointer;
                }
            }
            catch (Exception)
            {
                // When the walk throws, listeners get an empty hover so no old link stays shown.
                // _lastMouseElement is left unchanged, so the next event over the same element
                // tries again.
                if (e.ElementUnderPointer != _lastMouseElement)
                {
                    if (this.hoverLinkHandler != null) hoverLinkHandler(this, new HyperlinkEventArgs(null, null));
                }
            }
        }

        /// <summary>
        /// Takes over navigation from the link under the mouse when it points to local paths. A URL
        /// that decodes to an existing directory is first checked for an in-page '#name' href and
        /// scrolls to the A element of that name; failing that, the directory is opened through
        /// ShellServices. An existing file is opened the same way, and after that link text naming
        /// an existing file or folder. Each handled case sets Cancel so the editor does not
        /// navigate; other links pass through.
        /// </summary>
        private void HtmlEditor_BeforeNavigate(object sender, BeforeNavigateEventArgs e)
        {
            IElement anchor = _mouseElement;
            while (anchor.ElementDom.Parent != null && anchor.TagName != "A")
            {
                anchor = anchor.ElementDom.Parent;
            }
            if (anchor is AnchorElement)
            {
                // Decoded first, so escapes such as %20 match real path names.
                string targetUrl = HttpUtility.UrlDecode(e.Url);
                            
                if (System.IO.Directory.Exists(targetUrl))
                {
                    string aOuterHTML = anchor.OuterHtml;
                    bool found = false;
                    // Searches the anchor's outer HTML for an href that starts with '#' and
                    // captures the text after it as url.
                    string pattern = @"<a\s+(?:(?:\w+\s*=\s*)(?:\w+|\""[^\""]*\""|'[^']*'))*?\s*href\s*=\s*[\""]?#(?<url>.+)[^\""]*\""|'[^']*'(?:(?:\s+\w+\s*=\s*)(?:\w+|\""[^\""]*\""|'[^']*'))*?>.*</a>";
                    Regex r = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.Singleline);
                    Match m = r.Match(aOuterHTML);
                    if (m.Success)
                    {
                        found = true;
                        string url = m.Result("${url}");
                        ElementCollection ec = this.HtmlEditor.GetElementsByTagName("A");
                        foreach (AnchorElement ae in ec)
                        {
                            // The first A element whose name equals the captured text is scrolled
                            // into view and navigation is cancelled.
                            if (url == ae.name)
                            {
                                ae.ExtendedProperties.ScrollIntoView(true);
                                e.Cancel = true;
                                break;
                            }
                        }
                    }
                    if (!found)
                    {
                        Lormezo.Utilities.ShellServices.OpenFile(targetUrl);
                        e.Cancel = true;
                        return;
                    }
                }
                else if (File.Exists(targetUrl))
                {
                    Lormezo.Utilities.ShellServices.OpenFile(targetUrl);
                    e.Cancel = true;
                    return;
                }
                else if (System.IO.Directory.Exists(anchor.InnerText) || System.IO.File.Exists(anchor.InnerText))
                {

                    Lormezo.Utilities.ShellServices.OpenFile(anchor.InnerText);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Starts a check of the selection. SpellChecker_InteractiveWordChecker decides each word,
        /// and SpellChecker_WordCheckerFinished is attached for the end of the pass.
        /// </summary>
        public void InteractiveSpellCheck()
        {
            this.HtmlEditor.SpellChecker.WordChecker += new Comzept.Genesis.NetRix.WebEditing.Spellchecker.WordCheckerHandler(SpellChecker_InteractiveWordChecker);
            this.HtmlEditor.SpellChecker.WordCheckerFinished += new Comzept.Genesis.NetRix.WebEditing.Spellchecker.WordCheckerFinishedHandler(SpellChecker_WordCheckerFinished);            

            this.HtmlEditor.SpellChecker.DoWordCheckingSelected();
        }

        /// <summary>
        /// Called for each word. A correctly spelled word returns false at once. A misspelt word
        /// loads the shared SpellCheck window, created on first use with its three events wired,
        /// shows it, and waits; the method then returns true.
        /// </summary>
        bool SpellChecker_InteractiveWordChecker(object sender, Comzept.Genesis.NetRix.WebEditing.Spellchecker.SpellingEventArgs e)
        {
            isInCheck = true;

            // using Office SpellChecker
            bool res = SpellChecker.GetInstance().CheckWordSpelling(e.Word); 
            // Pumps pending messages once per word, so the window can repaint during a long check.
            Application.DoEvents();
            if (!res)
            {
                if (spellCheck == null)
                {
                    spellCheck = new SpellCheck();
                    spellCheck.OnCancelSpellCheck += new EventHandler(spellCheck_OnCancelSpellCheck);
                    spellCheck.OnIgnoreWord += new EventHandler(spellCheck_OnIgnoreWord);
                    spellCheck.OnReplaceWord += new SpellCheckEventHandler(spellCheck_OnReplaceWord);
                }
                spellCheck.Word = e.Word;
                if (!spellCheck.Visible) 
                    spellCheck.Show(); 
                else spellCheck.Refresh();
                // Loops on DoEvents until isInCheck turns false, keeping the UI responsive while
                // this call blocks. An exception during message handling also ends the wait.
                while (isInCheck)
                {
                    try
                    {
                        Application.DoEvents();
                    }
                    catch (Exception) { break; }
                }
            }

            return !res;
        }
    }
}
