/*
 * Implements the edit and navigation side of the term browser: committing or discarding an edit
 * session, keeping a capped back/forward history, managing an article's references, and pasting
 * clipboard content into the HTML editor. SaveChanges reads the body from whichever editor is
 * visible, wraps it with the title, and writes it to an .html file beside the domain data. For a
 * term, it also makes the parent and child links symmetric across the related term articles.
 * CancelChanges either calls SaveChanges or undoes the session's file changes, using the
 * added-file, deleted-file and original-attachment lists shared with the edit-mode code. Both
 * paths then raise the framework events declared here so other views can react.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

using Comzept.Genesis.NetRix;
using Lormezo.Core;
using Lormezo.Core.Utilities;
using Lormezo.resources;
using Lormezo.Utilities;

using DockableWindow = TD.SandDock.DockableWindow;
using TabbedDocumentLayout = TD.SandDock.TabbedDocumentLayout;
using ListViewItem = System.Windows.Forms.ListViewItem;

using Comzept.Genesis.NetRix.WebEditing.Formatting;

using Divelements.SandGrid;

using TD.SandBar;
using lormeZo.Infrastructure;

namespace Lormezo
{
	public partial class TermBrowser : System.Windows.Forms.UserControl
    {
        #region Public Members
        public void SaveChanges()
        {
            // Outside edit mode there is nothing to commit, so repeated calls are harmless.
            if (!_isEditMode)
            {
                return;
            }

            // Spell-check highlights and the table designer are cleared before the HTML is read
            // below, so the markup is taken after the editor has been closed down.
            CloseEditor();
            PersistLayout();

            string htmlBody = null;
            if (HtmlEditor.Visible)
            {
                // Formatter and Options for getting nicely formated HTML
                var op = new HtmlFormatterOptions(' ', 4, 200, true);
                // The formatter options are passed straight to the NetRix formatter; the result is
                // a whole HTML document, not just the body.
                htmlBody = HtmlEditor.GetFormattedHtml(op);
                // Lazy, case-insensitive match of the first <body ...>...</body> pair, with
                // Singleline so the body can span many lines; the named group holds only the inner
                // markup.
                var r = new Regex(@"(<body.*?>(?<mybody>.*?)</body\s*>)", RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnoreCase);
                if (r.Match(htmlBody).Success)
                {
                    // If no body element is found, the whole formatted document is kept as the
                    // body.
                    htmlBody = r.Match(htmlBody).Result("${mybody}");
                }
            }
            else
            {
                // When the HTML editor is hidden, the raw text of the source view is taken as the
                // body instead.
                htmlBody = HtmlRichTextBox.Text;
            }

            htmlBody = HTMLRenderer.CleanUpScriptTags(htmlBody);
            string title = titleTextBox.Text;
            if (currentArticle.Type == ArticleType.Term)
            {
                if (title != currentArticle.Title)
                {
                    // The legal-title lookup only runs when a term's title was actually edited, so
                    // an unchanged title is never rewritten.
                    title = domainController.GetLegalTermTitle(title);
                }
            }

            var sb = new StringBuilder();
            sb.Append("<body>");
            // The title is wrapped in the renderer's title start and end tags and placed before
            // the content div, so the stored page always carries its own <h1> heading.
            sb.Append(String.Format("{0}<h1>{1}</h1>{2}", HTMLRenderer.TITLE_STARTTAG, title, HTMLRenderer.TITLE_ENDTAG));
            sb.Append("<div id=\"content\">");
            sb.Append(htmlBody);
            sb.Append("</div>");
            sb.Append("</body>");

            htmlBody = sb.ToString();

            EditMode = false;
            HtmlRichTextBox.Visible = false;
            HtmlEditor.Visible = false;
            // Layout stays suspended until the matching ResumeLayout at the end of the method or
            // in the domain error path.
            HtmlEditor.SuspendLayout();

            // The article's reference list is rebuilt from the edited id list; a null or empty
            // list leaves the article with an empty ArrayList rather than null.
            if (null != _referenceIds && _referenceIds.Count > 0)
            {
                currentArticle.References = new ArrayList(_referenceIds.ToArray());
            }
            else
            {
                currentArticle.References = new ArrayList();
            }

            currentArticle.ModifyDate = DateTime.Now;
            currentArticle.ModifyUser = System.Environment.UserName;

            currentArticle.Notes = notesTextBox.Text;

            // The image list is taken from the final page HTML, including the wrapped title.
            ArrayList currentImages = HTMLRenderer.GetImagesForHTMLContent(htmlBody);
            currentArticle.Images = currentImages;

            // The list is copied into a string array so Array.Find can be used against it below.
            var arrImages = new string[currentImages.Count];
            int i = 0;
            foreach (string s in currentImages)
            {
                arrImages[i++] = s;
            }

            // Any image present when editing began that no longer appears in the content is
            // deleted from disk. Example: original {a.png, b.png}, new content {a.png} removes
            // only b.png. Delete failures are ignored.
            foreach (string img in _originalImages)
            {
                string foundImageString = Array.Find(arrImages, delegate(string imgStr)
                {
                    return imgStr == img;
                });
                if (null == foundImageString)
                {
                    try
                    {
                        string imagePath = Path.Combine(domainController.BaseDirectory, img);
                        if (File.Exists(imagePath))
                        {
                            File.Delete(imagePath);
                        }
                    }
                    catch(Exception) { }
                }
            }
            if (currentArticle.Type == ArticleType.Term)
            {
                // A term is stored as <id>.html directly under the domain base directory.
                string URI = Path.Combine(domainController.BaseDirectory, currentArticle.Id + ".html");
                File.WriteAllText(URI,htmlBody, System.Text.Encoding.UTF8);

                // The article's current parent and child lists are kept here as the "original"
                // lists; they are later passed to the hierarchy event and used to work out which
                // links were removed.
                _originalChildren = ((TermArticle) currentArticle).Children;
                if(null == _originalChildren)
                {
                    _originalChildren = new ArrayList();
                }
                _originalParents = ((TermArticle)currentArticle).Parents;
                if(null == _originalParents)
                {
                    _originalParents = new ArrayList();
                }

                if(_parentsChanged)
                {
                    // A clone is worked on so _originalParents stays intact for the event raised
                    // further down.
                    var originalParentIds = (ArrayList)_originalParents.Clone();
                    if (parentsSandGrid.Rows.Count > 0)
                    {
                        var newParentIds = new ArrayList();
                        foreach (GridRow r in parentsSandGrid.Rows)
                        {
                            // Each grid row carries its TermArticle in Tag.
                            var parent = (TermArticle)((GridElement)r).Tag;
                            newParentIds.Add(parent.Id);
                            ArrayList children = parent.Children;
                            if (null == children)
                            {
                                children = new ArrayList();
                            }
                            // The reverse link is added and the parent saved only when missing, so
                            // unchanged parents are not rewritten.
                            if(!children.Contains(currentArticle.Id))
                            {
                                children.Add(currentArticle.Id);
                                parent.Children = children;
                                domainController.SaveTermArticle(parent);
                            }

                            // Parents still in the grid are struck off the copy; whatever remains
                            // afterward is a parent that was removed.
                            if(originalParentIds.Contains(parent.Id))
                            {
                                originalParentIds.Remove(parent.Id);
                            }
                        }
                        ((TermArticle)currentArticle).Parents = newParentIds;
                    }
                    else
                    {
                        ((TermArticle)currentArticle).Parents = new ArrayList();
                    }
                    // Each removed parent loses this term from its Children list. Example:
                    // original {A, B}, grid {B, C}: C gains the child, B is untouched, and A has
                    // it removed. Ids that no longer resolve to an article are skipped.
                    foreach (string pId in originalParentIds)
                    {
                        var t = domainController.GetTermArticleById(pId);
                        if(null != t)
                        {
                            ArrayList children = t.Children;
                            children.Remove(currentArticle.Id);
                            t.Children = children;
                            domainController.SaveTermArticle(t);
                        }
                    }
                }
                if(_childrenChanged)
                {
                    // The same reconciliation as for parents, mirrored: new children gain this
                    // term in Parents, and removed children lose it.
                    var originalChildIds = (ArrayList) _originalChildren.Clone();
                    if (childrenSandGrid.Rows.Count > 0)
                    {
                        var newChildrenIds = new ArrayList();
                        foreach (GridRow r in childrenSandGrid.Rows)
                        {
                            var child = (TermArticle)((GridElement)r).Tag;
                            newChildrenIds.Add(child.Id);
                            ArrayList parents = child.Parents;
                            if (null == parents)
                            {
                                parents = new ArrayList();
                            }
                            if(!parents.Contains(currentArticle.Id))
                            {
                                parents.Add(currentArticle.Id);
                                child.Parents = parents;
                                domainController.SaveTermArticle(child);
                            }

                            // Children still present are struck off the copy; the ones left were
                            // removed in the grid.
                            if(originalChildIds.Contains(child.Id))
                            {
                                originalChildIds.Remove(child.Id);
                            }
                        }
                        ((TermArticle)currentArticle).Children = newChildrenIds;
                    }
                    else
                    {
                        ((TermArticle) currentArticle).Children = new ArrayList();
                    }
                    // Each removed child loses this term from its Parents list and is saved.
                    foreach (string cId in originalChildIds)
                    {
                        var t = domainController.GetTermArticleById(cId);
                        if(null != t)
                        {
                            ArrayList parents = t.Parents;
                            parents.Remove(currentArticle.Id);
                            t.Parents = parents;
                            domainController.SaveTermArticle(t);
                        }
                    }
                }

                // The record is saved before renaming, because RenameTerm re-reads it and the
                // rename event reloads this browser's article.
                domainController.SaveTermArticle((TermArticle) currentArticle);
                // The title is compared with the value that may have been adjusted by
                // GetLegalTermTitle above.
                if(currentArticle.Title != title)
                {
                    currentArticle.Title = title;
                    domainController.RenameTerm(currentArticle.Id, title);
                }

                // The event runs before the flags are reset, because it reads _parentsChanged and
                // _childrenChanged.
                if (_parentsChanged||_childrenChanged)
                {
                    OnTermHierarchyChange();
                }
                _parentsChanged = false;
                _childrenChanged = false;

                _isChanged = false;

                // The updated record is passed to the controller, and the term is then reloaded so
                // the view shows the stored page rather than the editor.
                domainController.UpdateTermArticle(currentArticle);
                NavigateTermId(currentArticle.Id, false);
            }
            else if (currentArticle.Type == ArticleType.Domain)
            {
                // Any exception here is shown to the user and edit mode is restored. If
                // UpdateDomain throws, index.html is not written and the view is not reloaded.
                try
                {
                    // The domain title is taken straight from the text box, not from the adjusted
                    // term title.
                    domainController.UpdateDomain(titleTextBox.Text);
                    string URI = Path.Combine(domainController.BaseDirectory, "index.html");
                    File.WriteAllText(URI, htmlBody, System.Text.Encoding.UTF8);
                    NavigateDomain(false);
                }
                catch (Exception ex)
                {
                    // Re-entering edit mode starts new file lists; this session's are kept so a
                    // later Save or Cancel still finishes or undoes them.
                    ArrayList addedFiles = _addedFiles, deletedFiles = _deletedFiles, originalAttachments = _originalAttachments;
                    // Setting EditMode starts new file lists, so the saved references are put back
                    // right after it.
                    EditMode = true;
                    _addedFiles = addedFiles;
                    _deletedFiles = deletedFiles;
                    _originalAttachments = originalAttachments;
                    _isChanged = true;
                    titleTextBox.Text = title;
                    HtmlEditor.Visible = true;
                    HtmlEditor.ResumeLayout();
                    // The method returns here, so on failure no save event is raised and no .bak
                    // files are removed.
                    MessageBox.Show(this, ex.Message, TermBrowserStrings.EditDomain, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Reached after a term save or a successful domain save; listeners get the current
            // article.
            OnArticleEditSave();

            // During the session, deleted files are kept as "<path>.bak"; once the save is
            // committed, those backups are removed. Failures are ignored.
            if (_deletedFiles.Count > 0)
            {
                foreach (string s in _deletedFiles)
                {
                    string fpath = s + ".bak";

                    try
                    {
                        if (File.Exists(fpath))
                        {
                            File.Delete(fpath);
                        }
                    }
                    catch (Exception) { }
                }
            }

            // Restores the visibility and layout changes made earlier, so the editor is ready for
            // the next session.
            HtmlEditor.Visible = true;
            HtmlEditor.ResumeLayout();
            DeleteTempFile();
        }

        private void saveButton_Click(object sender, System.EventArgs e)
        {
            SaveChanges();
        }

        private void PersistLayout()
        {
            // The image properties window is opened before the layout is captured, then the layout
            // is written to user settings and saved at once.
            imagePropertiesDockableWindow.Open(TD.SandDock.WindowOpenMethod.OnScreenSelect);
            Settings.Default.TermBrowserSandDockManager = sandDockManager.GetLayout();
            Settings.Default.Save();
        }

        private void CloseEditor()
        {
            try
            {
                // Word highlights are only removed when the Word spell checker is enabled and Word
                // is present.
                if (Settings.Default.UseWordSpellChecker && IsWordInstalled)
                {
                    HtmlEditor.SpellChecker.RemoveWordCheckingHighlights();
                }

                if (null != HtmlEditor.TableFormatter.Table)
                {
                    // The table designer is only deactivated when a table is currently selected.
                    // Any exception from either step is swallowed so closing never blocks saving
                    // or cancelling.
                    HtmlEditor.DeactivateTableDesigner();
                }
            }
            catch (Exception) { }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            PersistLayout();
            // Editor cleanup and temp-file removal happen only when CancelChanges reports the
            // session ended; if the user chooses Cancel in the prompt, editing continues
            // untouched.
            bool cancelled = CancelChanges();
            if (cancelled)
            {
                CloseEditor();
                DeleteTempFile();
            }
        }

        /// <summary>
        /// Returns true when not editing, when the user saves, or when the changes are discarded;
        /// returns false only when the prompt is cancelled.
        /// </summary>
        public bool CancelChanges()
        {
            if (!_isEditMode)
            {
                return true;
            }

            var r = DialogResult.None;

            // With no changes the prompt is skipped and the session is treated as a "No", so it is
            // simply discarded.
            if (!_isChanged)
            {
                r = DialogResult.No;
            }

            if (_isChanged)
            {
                if (currentArticle.Type == ArticleType.Term)
                {
                    // The term and domain prompts differ only in their caption.
                    r = MessageBox.Show(this, string.Format(TermBrowserStrings.SaveChanges, currentArticle.Title), TermBrowserStrings.EditTerm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                }
                else
                {
                    r = MessageBox.Show(this, string.Format(TermBrowserStrings.SaveChanges, currentArticle.Title), TermBrowserStrings.EditDomain, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                }
            }

            // "Yes" saves through SaveChanges and still returns true.
            if (r == DialogResult.Yes)
            {
                SaveChanges();
            }
            else if (r == DialogResult.No)
            {
                // Discarding takes the browser out of edit mode before files are restored.
                EditMode = false;

                //remove added attachments
                if(null != _addedFiles && _addedFiles.Count > 0)
                {
                    foreach (string s in _addedFiles)
                    {
                        string f = s;
                        // Only relative paths are deleted, resolved against the current attachment
                        // folder. Path.GetPathRoot gives "" for "doc.txt" but "C:\" for
                        // "C:\doc.txt", so rooted entries are left alone.
                        string rootPath = Path.GetPathRoot(f);
                        if (0 == rootPath.Length)
                        {
                            f = Path.Combine(GetCurrentAttachmentPath(), f);
                            try
                            {
                                if (File.Exists(f))
                                {
                                    File.Delete(f);
                                }
                            }
                            catch (Exception) {}
                        }
                    }
                }

                //restore previously deleted files
                if (null != _deletedFiles && _deletedFiles.Count > 0)
                {
                    foreach (string s in _deletedFiles)
                    {
                        // Each deleted file was kept as "<path>.bak". Any file now at the path is
                        // removed, then the backup is moved back. Errors for one file do not stop
                        // the others.
                        string fpath = s + ".bak";

                        try
                        {
                            if (File.Exists(s))
                            {
                                File.Delete(s);
                            }
                            File.Move(fpath, s);
                        }
                        catch (Exception) {}
                    }
                }

                // The attachment list is reset to the list held before editing began.
                currentArticle.Attachments = _originalAttachments;

                // The editor is blanked before the stored page is reloaded, so edited content does
                // not linger in it.
                HtmlEditor.LoadUrl("about:blank");

                if (currentArticle.Type == ArticleType.Term)
                {
                    NavigateTermId(currentArticle.Id, false);
                }
                else
                {
                    NavigateDomain(false);
                }

                OnArticleEditCancel();
            }
            else
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Works like a browser history. Entries after the current index are dropped, the new entry
        /// is appended, and the oldest entries are removed until the count is within
        /// MAX_HISTORY_ENTRIES. Example: 5 entries at index 2 gives diff 2, so indices 3 and 4 are
        /// removed, the new entry makes 4, and the index becomes 3.
        /// </summary>
        protected void AddHistoryUrl(string url, string title)
        {
            int count = _history.Count;
            int diff = count - _currentHistoryIndex - 1;
            if(diff > 0)
            {
                _history.RemoveRange(_currentHistoryIndex + 1, diff);
            }
            _history.Add(new History(url, title));
            while(_history.Count > MAX_HISTORY_ENTRIES)
            {
                _history.RemoveAt(0);
            }
            _currentHistoryIndex = _history.Count - 1;
        }

        /* Start article events for the whole framework */
        protected void OnArticleEditSave()
        {
            // The event is raised only when a handler is attached; all handlers get the current
            // article.
            if (null != articleEditSaveHandler)
            {
                articleEditSaveHandler(this, new ArticleEventArgs(currentArticle));
            }
        }

        protected void OnTermHierarchyChange()
        {
            if (null != termHierarchyChangedHandler)
            {
                // The article is cast with "as", so a non-term article reaches handlers as null,
                // together with both change flags and the original parent and child lists.
                termHierarchyChangedHandler(this, new TermHierarchyEventArgs(currentArticle as TermArticle, _parentsChanged, _childrenChanged, _originalParents, _originalChildren));
            }
        }

        protected void OnArticleEditCancel()
        {
            if (null != articleEditCancelHandler)
            {
                articleEditCancelHandler(this, new ArticleEventArgs(currentArticle));
            }
        }

        protected void OnArticleEdit()
        {
            if (null != articleEditHandler)
            {
                articleEditHandler(this, new ArticleEventArgs(currentArticle));
            }
        }

        protected void OnArticleChanged()
        {
            // Changes outside edit mode are ignored entirely: no dirty flag and no event.
            if (_isEditMode)
            {
                _isChanged = true;
                if (null != articleChangedHandler)
                {
                    articleChangedHandler(this, new ArticleEventArgs(currentArticle));
                }
            }
        }
        /* End article events for the whole framework */

        private void newSourceButton_Click(object sender, System.EventArgs e)
        {
            var dlg = new EditReference();
            DialogResult dResult = dlg.ShowDialog();
            if (dResult == DialogResult.OK)
            {
                // The reference store is saved before the new reference's id is attached to the
                // article.
                ReferenceManager.GetInstance().Save();
                AddReference(dlg.Reference.Id);
            }
        }

        private void addSourceButton_Click(object sender, System.EventArgs e)
        {
            var dlg = new ManageReferences();
            dlg.EnableSelection = true;
            DialogResult dResult = dlg.ShowDialog();
            if (dResult == DialogResult.OK)
            {
                // The dialog allows several references to be picked; each is added and triggers
                // its own grid refresh.
                List<Reference> refs = dlg.SelectedReferences;
                if (null != refs)
                {
                    foreach (Reference r in refs)
                    {
                        AddReference(r.Id);
                    }
                }
            }
        }

        private void AddReference(string id)
        {
            // The id list is the source of truth; the grid is rebuilt from it and the article is
            // marked changed.
            _referenceIds.Add(id);
            RefreshReferencesGrid();
            OnArticleChanged();
        }

        private void RefreshReferencesGrid()
        {
            // The grid is rebuilt from scratch; ids that no longer resolve to a reference are
            // skipped, not shown.
            referencesSandGrid.Rows.Clear();

            foreach(string id in _referenceIds)
            {
                var reference = ReferenceManager.GetInstance().GetReferenceById(id);
                if(null != reference)
                {
                    var row = new ReferenceGridRow(reference);
                    referencesSandGrid.Rows.Add(row);
                }
            }
        }

        private void deleteSourceButton_Click(object sender, System.EventArgs e)
        {
            // Deletion only acts when exactly one row is selected; several or none do nothing.
            if(1 == referencesSandGrid.SelectedElementCount)
            {
                var row = (ReferenceGridRow) referencesSandGrid.SelectedElements[0];
                _referenceIds.Remove(row.Reference.Id);
                OnArticleChanged();
                RefreshReferencesGrid();
            }
        }

        /* Start history handling methods */
        public bool CanGoBack()
        {
            // Index 0 is the oldest entry, so going back needs an index of at least 1.
            return _currentHistoryIndex > 0;
        }

        public bool CanGoForward()
        {
            return _currentHistoryIndex < _history.Count - 1;
        }

        public string GetBackTitle()
        {
            // An empty string, not null, means there is no entry to go back to.
            if(CanGoBack())
            {
                History h = (History)_history[_currentHistoryIndex-1];
                return h.Title;
            }
            return "";
        }

        public string GetForwardTitle()
        {
            // An empty string means there is no entry to go forward to.
            if(CanGoForward())
            {
                History h = (History)_history[_currentHistoryIndex+1];
                return h.Title;
            }
            return "";
        }

        public void GoBack()
        {
            if(CanGoBack())
            {
                // The index moves before navigating. Navigation takes no new history entry here.
                _currentHistoryIndex--;
                History h = (History)_history[_currentHistoryIndex];
                if(h.Url.StartsWith(Constants.TERM_PROTOCOL))
                {
                    // A term URL is only followed when an id can be extracted from it.
                    string id = GetTermIdFromUrl(h.Url);
                    if(null != id)
                    {
                        NavigateTermId(id, false);
                    }
                }
                else if(h.Url.StartsWith(Constants.DOMAIN_PROTOCOL))
                {
                    NavigateDomain(false);
                }
                else if(h.Url.StartsWith(Constants.WIKI_PROTOCOL))
                {
                }
                else if(h.Url.StartsWith(Constants.IMAGE_PROTOCOL))
                {
                    // The image file name is whatever follows the protocol prefix.
                    string imageFilename = h.Url.Substring(Constants.IMAGE_PROTOCOL.Length);
                    NavigateImage(null, imageFilename, false);
                }
            }
        }

        public void GoForward()
        {
            if(CanGoForward())
            {
                // The same dispatch as GoBack, one entry forward.
                _currentHistoryIndex++;
                History h = (History)_history[_currentHistoryIndex];
                if(h.Url.StartsWith(Constants.TERM_PROTOCOL))
                {
                    string id = GetTermIdFromUrl(h.Url);
                    if(null != id)
                    {
                        NavigateTermId(id, false);
                    }
                }
                else if(h.Url.StartsWith(Constants.DOMAIN_PROTOCOL))
                {
                    NavigateDomain(false);
                }
                else if(h.Url.StartsWith(Constants.WIKI_PROTOCOL))
                {
                }
                else if(h.Url.StartsWith(Constants.IMAGE_PROTOCOL))
                {
                    string imageFilename = h.Url.Substring(Constants.IMAGE_PROTOCOL.Length);
                    NavigateImage(null, imageFilename, false);
                }
            }
        }
        /* End history handling methods */

        private void backMenuItem_Click(object sender, System.EventArgs e)
        {
            GoBack();
        }

        private void forwardMenuItem_Click(object sender, System.EventArgs e)
        {
            GoForward();
        }

        private void tablePropsMenuItem_Click(object sender, System.EventArgs e)
        {
            TableProperties();
        }

        #region Table Operations
        public void TableProperties()
        {
            // The dialog is built around the table currently selected in the editor, and focus
            // then returns to the editor.
            var td = new InsertTable(HtmlEditor.TableFormatter.Table);
            td.ShowDialog();
            HtmlEditor.Focus();
        }

        public void TableInsertRowBelow()
        {
            // True inserts below the current row and false inserts above it, as the two wrappers
            // show; the column methods use true for right and false for left.
            HtmlEditor.TableFormatter.InsertTableRow(true);
            HtmlEditor.Focus();
        }

        public void TableInsertRowAbove()
        {
            HtmlEditor.TableFormatter.InsertTableRow(false);
            HtmlEditor.Focus();
        }

        public void TableDeleteRow()
        {
            HtmlEditor.TableFormatter.DeleteTableRow();
            HtmlEditor.Focus();
        }

        public void TableInsertColumnRight()
        {
            HtmlEditor.TableFormatter.InsertTableColumn(true);
            HtmlEditor.Focus();
        }

        public void TableInsertColumnLeft()
        {
            HtmlEditor.TableFormatter.InsertTableColumn(false);
            HtmlEditor.Focus();
        }

        public void TableDeleteColumn()
        {
            HtmlEditor.TableFormatter.DeleteTableColumn();
            HtmlEditor.Focus();
        }
        #endregion

        private void tableInsertColMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            TableInsertColumnLeft();
        }

        private void tableInsertColRightMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            TableInsertColumnRight();
        }

        private void tableInsertRowAboveMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            TableInsertRowAbove();
        }

        private void tableDeleteColumnMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            TableDeleteColumn();
        }

        private void tableInsertRowMenuItem_Click(object sender, System.EventArgs e)
        {
            TableInsertRowBelow();
        }

        private void tableDeleteRowMenuItem4_Click(object sender, System.EventArgs e)
        {
            TableDeleteRow();
        }

        private void editMenuItem_Click(object sender, System.EventArgs e)
        {
            // Enters edit mode before the edit event, so handlers see the browser already editing.
            EditMode = true;
            OnArticleEdit();
        }

        private void pasteMenuItem_Activate(object sender, System.EventArgs e)
        {
            Paste();
            HtmlEditor.Focus();
        }

        private void cutMenuItem_Activate(object sender, System.EventArgs e)
        {
            HtmlEditor.Cut();
            HtmlEditor.Focus();
        }

        private void copyMenuItem_Activate(object sender, System.EventArgs e)
        {
            HtmlEditor.Copy();
            HtmlEditor.Focus();
        }

        private void delMenuItem_Activate(object sender, System.EventArgs e)
        {
            HtmlEditor.Delete();
            HtmlEditor.Focus();
        }

        private void insertHTMLMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            InsertAsText();
        }

        public void InsertAsText()
        {
            // When the clipboard holds HTML, it is pasted as plain text. The whole clipboard
            // object is saved, the clipboard is replaced with just its text, the editor pastes,
            // and the original object is put back. Without HTML, the normal Paste path is used.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Html))
            {
                /* save current Clipboard content to IDataObject */
                IDataObject iData = Clipboard.GetDataObject();
                string dataString = Clipboard.GetDataObject().GetData(DataFormats.Text).ToString();
                Clipboard.SetData(DataFormats.Text, dataString);
                HtmlEditor.Paste();
                Clipboard.SetDataObject(iData);
                HtmlEditor.Focus();
                return;
            }
            Paste();
        }

        public void InsertAsHtml()
        {
            /* start of inserting html AS html widget */
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Html))
            {
                IDataObject iData = Clipboard.GetDataObject();
                // This reads the raw clipboard HTML, including its header lines, which carry an
                // optional SourceURL.
                string htmlSource = Win32Clipboard.GetHTMLData(this.Handle);
                /* start of inserting html AS html */
                string htmlHeaders = htmlSource;
                // Get the source URL if it exists in the header
                string sourceURL = null;
                // The source URL runs from "SourceURL:" up to the first whitespace.
                var galnorenCheckHTMLSource = new Regex(@"SourceURL:(?<url>(.*?))\s", RegexOptions.Compiled | RegexOptions.Singleline);
                Match headmatch = galnorenCheckHTMLSource.Match(htmlHeaders);
                if (headmatch.Success)
                {
                    sourceURL = headmatch.Result("${url}");
                }
                // Only the text between the StartFragment and EndFragment markers is kept when
                // they are present; otherwise the whole clipboard HTML is used.
                var galnorenEx = new Regex(@"<!--StartFragment-->(?<content>(.*?))<!--EndFragment-->", RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase);
                Match m = galnorenEx.Match(htmlSource);
                if (m.Success)
                {
                    htmlSource = m.Result("${content}");
                }
                //drop iframe strings
                var galnorenCheckIFRAME = new Regex(@"<IFRAME.*?</IFRAME>", RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase);
                m = galnorenCheckIFRAME.Match(htmlSource);
                if (m.Success)
                {
                    // Every iframe block is removed, not just the first one matched.
                    htmlSource = galnorenCheckIFRAME.Replace(htmlSource, String.Empty);
                }

                // Make sure no javascript remains.
                htmlSource = HTMLRenderer.CleanUpScriptTags(htmlSource);
                // Try to fix up relative links if the source is available
                if (null != sourceURL)
                {
                    // With a known source URL, the fragment is passed through
                    // PageLoader.ConvertHtml together with that URL.
                    htmlSource = PageLoader.ConvertHtml(sourceURL, htmlSource);
                }
                // Try to fix up Microsoft VML shapes so they display (e.g. proper old-style formatting for Word Documents)
                // VML (marked up by Word) ->    <!--[if gte vml 1]><v:shapetype id="_x0000_t75" coordsize="21600,21600" ... <![endif]-->
                // We just remove the VML and Unveil the content on the next line (inside the if-test.
                var galnorenCheckVML = new Regex(@"<\!--\[if gte vml(.*?)endif\]-->", RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase);
                m = galnorenCheckVML.Match(htmlSource);
                if (m.Success)
                {
                    // The fallback content is unwrapped from "<![if !vml]>" only after VML blocks
                    // were found. The group is greedy, so it keeps everything between the first
                    // opening marker and the last "<![endif]>".
                    htmlSource = galnorenCheckVML.Replace(htmlSource, String.Empty);
                    // <![if !vml]><img width=256 height=256 src="file:///C:\...\Temp\msohtmlclip1\01\clip_image007.png" ></span><![endif]>
                    var galnorenRemoveVMLTags = new Regex(@"<\!\[if \!vml\]>(?<imageTag>.*)<\!\[endif\]>", RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase);
                    m = galnorenRemoveVMLTags.Match(htmlSource);
                    if (m.Success)
                    {
                        htmlSource = galnorenRemoveVMLTags.Replace(htmlSource, "${imageTag}");
                    }
                }
                // Try to fix up img links so they point to the article's image directory..
                var galnorenImgTags = new Regex(@"src\s*=\s*(?:""|')?file:///(?<imgSrc>[^""'>]+)[""'>]", RegexOptions.Singleline | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnoreCase);
                for (m = galnorenImgTags.Match(htmlSource); m.Success; m = m.NextMatch())
                {
                    string f = m.Result("${imgSrc}");
                    if (File.Exists(f))
                    {
                        try
                        {
                            // create full "images/<id>" path
                            string path = @"images\" + currentArticle.Id;
                            string imagePath = Path.Combine(domainController.BaseDirectory, path);
                            if (!Directory.Exists(imagePath))
                            {
                                Directory.CreateDirectory(imagePath);
                            }
                            // remove the temporary path
                            string fullNewPath = Path.Combine(imagePath, Path.GetFileName(f));
                            string toreplace = Path.Combine(path, Path.GetFileName(f));
                            if (File.Exists(fullNewPath))
                            {
                                File.Delete(fullNewPath);
                            }
                            File.Copy(f, fullNewPath);
                            htmlSource = htmlSource.Replace(@"file:///" + f, toreplace);
                        }
                        catch (Exception) { }
                    }
                }
                /* end of inserting html AS html widget */
                HtmlEditor.Document.InsertHtml(htmlSource, true);
                return;
            }
            Paste();
        }

        public void InsertHtml(string html)
        {
            HtmlEditor.Document.InsertHtml(html, true);
        }

        /// <summary>
        /// Returns the text of the first &lt;H1&gt; in the editor's raw HTML, or null if there is
        /// none. The pattern is case-sensitive and not Singleline, so it only matches an uppercase
        /// H1 on a single line, greedily up to the last "&lt;/H1&gt;" on that line.
        /// </summary>
        protected string FindTitle()
        {
            string sContent = HtmlEditor.GetRawHtml();
            var galnorenEx = new Regex(@"<H1>(?<title>.+)</H1>", RegexOptions.Compiled);
            if (galnorenEx.Match(sContent).Success)
            {
                return galnorenEx.Match(sContent).Result("${title}");
            }
            return null;
        }

        #region toolstrip menu handling
        private void openMenuItem_Activate(object sender, System.EventArgs e)
        {
            // The link target comes from the menu item's Tag and the display text from its Text;
            // the two open handlers differ only in the final flag.
            var menuItem = (MenuButtonItem)sender;
            if(null != openLinkHandler)
            {
                openLinkHandler(this, new HyperlinkEventArgs(menuItem.Tag.ToString(), menuItem.Text, false));
            }
        }

        private void openNewMenuItem_Activate(object sender, System.EventArgs e)
        {
            var menuItem = (MenuButtonItem)sender;
            if(null != openLinkHandler)
            {
                openLinkHandler(this, new HyperlinkEventArgs(menuItem.Tag.ToString(), menuItem.Text, true));
            }
        }
        #endregion

        protected void RemoveSelectedParents()
        {
            if (parentsSandGrid.SelectedElementCount > 0)
            {
                // The selection is copied to an array first, because removing rows changes the
                // live selection being enumerated.
                GridElement[] selectedElements = parentsSandGrid.SelectedElements.ToArray();
                foreach (GridElement e in selectedElements)
                {
                    var row = (GridRow)e;
                    parentsSandGrid.Rows.Remove(row);
                }
                // The flag tells SaveChanges to reconcile parent links; the button state follows
                // the selection left after removal.
                _parentsChanged = true;
                removeParentButtonItem.Enabled = parentsSandGrid.SelectedElementCount > 0;
                OnArticleChanged();
            }
        }

        protected void RemoveSelectedChildren()
        {
            if (childrenSandGrid.SelectedElementCount > 0)
            {
                GridElement[] selectedElements = childrenSandGrid.SelectedElements.ToArray();
                foreach (GridElement e in selectedElements)
                {
                    var row = (GridRow)e;
                    childrenSandGrid.Rows.Remove(row);
                }
                // The flag tells SaveChanges to reconcile child links on the next save.
                _childrenChanged = true;
                removeChildButtonItem.Enabled = childrenSandGrid.SelectedElementCount > 0;
                OnArticleChanged();
            }
        }

        #region Getters and Setters
        public BrowserProtocol Protocol
        {
            get { return _currentProtocol; }
            set { _currentProtocol = value; }
        }

        public Uri Uri
        {
            get { return _currentUri; }
        }
        #endregion

        public void PasteImage()
        {
            // This does nothing unless the clipboard holds a bitmap.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Bitmap))
            {
                IDataObject data = Clipboard.GetDataObject();
                var bitmap =
                    (Image)data.GetData(DataFormats.Bitmap, true);
                string path = Path.Combine(domainController.BaseDirectory, @"images\" + currentArticle.Id);
                if(!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // The file is named from the current tick count. Example: ticks 638000000000000000
                // give 638000000000000000.png in images\<article id>.
                string file = DateTime.Now.Ticks + ".png";
                string f = Path.Combine(path, file);
                bitmap.Save(f, System.Drawing.Imaging.ImageFormat.Png);

                // The src is a relative URL with forward slashes, built from the article id and
                // the file name saved above.
                string imageUrl = string.Format("images/{0}/{1}", currentArticle.Id, file);

                string img = string.Format(@"<img src=""{0}""/>", imageUrl);

                HtmlEditor.Document.InsertHtml(img);
                HtmlEditor.Focus();
            }
        }

        private void addAttachmentButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Every chosen file goes through AddFileOrReference with false, and the attachment
                // list is refreshed once afterward.
                foreach (string fileName in openFileDialog.FileNames)
                {
                    AddFileOrReference(fileName, false);
                }
                RefreshAttachments();
            }
        }
        #endregion
    }
}
