/*
 * Opens, displays, edits, saves and cancels a term article inside the view, and keeps a
 * back/forward history of the articles visited. OpenArticle looks up the article, works out which
 * stored version to show, updates the warning banners, records history and raises Navigation, then
 * LoadArticle fills the title box, the context panel and the editor. Save pushes the edit
 * controls' state into the article and the project controller in a fixed order, and SaveAndClose
 * and Cancel end the edit session. Reference edits are staged in referenceIds and
 * referencesToRemoveFrom and only reach the project controller in Save, while OnArticleChanged
 * marks the view dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using lormeZo.Infrastructure;
using lormeZo.Infrastructure.Interfaces;
using lormeZo.Service.Contracts.Data;
using Lormezo.Core.Serialization;
using Lormezo.CommonControls;
using Lormezo.ContentControl.resources;
using Lormezo.Core;
using Lormezo.Core.Utilities;
using Lormezo.References;
using Lormezo.TextControlUtilities;
using Lormezo.Utilities;
using Microsoft.WindowsAPICodePack.Shell;
using TXSpell;
using Constants = Lormezo.Core.Constants;
using Cursors = System.Windows.Forms.Cursors;

namespace Lormezo.ContentControl
{
    public partial class ArticleView : UserControl, IZoomable, IEditableView
    {
        public void NavigateArticleId(string articleId, string title, Version version)
        {
            // Opens the article without adding a history entry.
            OpenArticle(articleId, title, version, false);
        }

        public void OpenArticle(string articleId, string title, Version version, bool addHistory)
        {
            // The whole open runs on the UI thread, because it touches controls and may be reached
            // from other threads.
            this.EnsureUiThread(() =>
            {
                // While a new article is still being created, the request is ignored so the
                // unsaved article stays in the view.
                if (createArticle) return;
                log.Debug(string.Format("OpenArticle articleId: {0}, title: {1}, version: {2}", articleId,
                        title ?? "-",
                        version != null ? version.ToString(2) : "-"));
                Cursor = Cursors.AppStarting;
                SuspendLayout();
                ArticleChangedRemotely = false;
                createArticle = false;
                // If no article has this id, nothing is loaded below, but layout is still resumed
                // and the cursor is still reset.
                currentArticle = projectController.GetTermArticleById(articleId);
                currentVersion = version;
                if (currentArticle != null)
                {
                    if (currentVersion != null)
                    {
                        // The version record is looked up only for an explicitly requested
                        // version; currentVersion keeps the requested value even when a draft or
                        // public version is chosen below.
                        currentArticleVersion = projectController.GetArticleVersionForArticle(currentArticle.Id, currentVersion);
                    }
                    // The banners are updated from the requested version before the draft or
                    // public fallback below, so opening with no version shows the draft banner
                    // rather than a read-only version banner.
                    UpdateVersioningWarnings(version);
                    // With no requested version and versioning on edit enabled, the version to
                    // load is chosen: the draft if this user may view drafts and one exists, else
                    // the public version, else still null (the working copy). Example: draft 2.1
                    // and public 2.0 with draft access loads 2.1; without draft access it loads
                    // 2.0.
                    if (version == null && projectController.Project.CreateMajorAndMinorVersionsOnEdit)
                    {
                        if (projectController.UserCanViewDraftVersion && currentArticle.HasDraftVersion)
                        {
                            log.Debug(string.Format("OpenArticle: Using draft version {0}", currentArticle.DraftVersion.ToString(2)));
                            version = currentArticle.DraftVersion;
                        }
                        else if (currentArticle.PublicVersion != null)
                        {
                            log.Debug(string.Format("OpenArticle: Using public version {0}", currentArticle.PublicVersion.ToString(2)));
                            version = currentArticle.PublicVersion;
                        }
                    }
                    currentProtocol = BrowserProtocol.Term;
                    currentUri = new Uri(Constants.TERM_PROTOCOL + currentArticle.Id);
                    if (addHistory)
                    {
                        AddHistoryUrl(currentUri.OriginalString, currentArticle.Title);
                    }
                    // A null title falls back to the article's own title, so listeners and the
                    // title box get the same text.
                    if (title == null) title = currentArticle.Title;

                    if (Navigation != null)
                    {
                        Navigation(this, new NavigationEventArgs(BrowserProtocol.Term, title, currentArticle));
                    }

                    LoadArticle(title, version);
                }
                ResumeLayout();
                // Pumps pending messages so the layout is painted before the cursor returns to
                // normal.
                Application.DoEvents();
                Cursor = Cursors.Default;
            });
        }

        /// <summary>
        /// Shows at most the relevant banners: none while editing, the version banner for a
        /// read-only historic version, or the draft banner when the article has a draft.
        /// </summary>
        private void UpdateVersioningWarnings(Version version)
        {
            if (IsEditing)
            {
                articleVersionWarningBox.Visible = articleDraftWarningBox.Visible = false;
            }
            else
            {
                articleVersionWarningBox.Visible = HasVersion;
                articleDraftWarningBox.Visible = false;

                if (version != null)
                {
                    // A specific version is always shown read-only.
                    IsReadOnly = true;
                    var articleVersions = projectController.GetArticleVersions(currentArticle.Id);
                    // Matches the requested version on major and minor numbers only; with no match
                    // the banner shows DateTime.MinValue and "-" as date and user.
                    var articleVersion = articleVersions.FirstOrDefault(v => v.MajorVersion == version.Major && v.MinorVersion == version.Minor);

                    var date = DateTime.MinValue;
                    var user = "-";
                    if (articleVersion != null)
                    {
                        date = articleVersion.Date;
                        user = projectController.GetUsernameById(articleVersion.User);
                    }

                    articleVersionWarningBox.Text = string.Format(TermBrowserStrings.VersionWarningBoxMessage,
                        currentArticle.Title, date, user);

                }
                else if (HasDraftVersion)
                {
                    // The message is formatted twice: first the resource strings are joined, with
                    // the public-version link text added only when a public version exists, then
                    // the joined text is formatted with the article title.
                    string message = null;
                    if (currentArticle.PublicVersion != null)
                    {
                        message = string.Format("{0} {1}.", TermBrowserStrings.DraftVersionWarningMessage,
                            TermBrowserStrings.DraftVersionWarningPublicLink);
                    }
                    else
                    {
                        message = string.Format("{0}.", TermBrowserStrings.DraftVersionWarningMessage);
                    }

                    articleDraftWarningBox.Text = string.Format(message, currentArticle.Title);
                    articleDraftWarningBox.Visible = true;
                    // The options button of the draft banner is offered only to users allowed to
                    // publish drafts.
                    articleDraftWarningBox.OptionsButtonVisible = projectController.UserCanPublishDraftVersion;
                }
            }
        }


        

        private void LoadArticle()
        {
            LoadArticle(null, null);
        }

        private void LoadArticle(string title, Version version)
        {
            // Called with nulls from the parameterless overload, so the article's own title and
            // the working copy are loaded.
            if (title == null) title = currentArticle.Title;
            titleTextBox.Text = title;

            titleTextBox.TextAlign = HorizontalAlignment.Center;

            // The article's mark colour is used only for the working copy; a loaded version, or an
            // article with no colour, gets the system text colour.
            if (version == null && !string.IsNullOrEmpty(currentArticle.HexColor))
            {
                titleTextBox.ForeColor = ArticleColor.GetColorFromHex(currentArticle.HexColor);
            }
            else
            {
                titleTextBox.ForeColor = SystemColors.ControlText;
            }

            titleTextBox.ReadOnly = !isEditing;

            // Pumps messages before the context panel and editor are rebuilt, so the title change
            // is painted first.
            Application.DoEvents();
            RefreshContextItems();

            // The editor loads last; a null version means the current content.
            currentEditor.LoadArticle(version);
        }

        public void RefreshContextItems()
        {
            // Rebuilds the context panel from scratch; it does nothing without an article and
            // hides the panel while editing.
            this.EnsureUiThread(() =>
            {
                if (currentArticle == null) return;
                if (isEditing)
                {
                    HideContextPanel();
                    return;
                }

                contextItemPanel.SuspendLayout();
                contextItemPanel.BeginUpdate();
                contextItemPanel.Items.Clear();

                // Sections are added in this order: parents, children, tags, attachments, sources.
                // Each call reports whether it added anything.
                var parentsVisible = AddParentsContextItems();
                var childrenVisible = AddChildrenContextItems();
                var tagsVisible = ContextHelper.AddTagsContextItems(currentArticle, contextItemPanel, TermBrowserStrings.Tags, TagButton_Click);
                var attachmentsVisible = ContextHelper.AddFilesContextItems(currentArticle, contextItemPanel, TermBrowserStrings.Attachments, projectController, FileButton_Click);
                var referencesVisible = ContextHelper.AddReferencesContextItems(currentArticle.References, contextItemPanel, TermBrowserStrings.Sources, projectController, ReferenceButton_Click);

                // EndUpdate and ResumeLayout pair with the calls above, so the panel redraws once
                // after all items are added.
                contextItemPanel.EndUpdate();
                contextItemPanel.ResumeLayout();

                // Panel and splitter are shown only if at least one section added items.
                expandableSplitter.Visible = contextPanel.Visible = parentsVisible || childrenVisible || tagsVisible || attachmentsVisible || referencesVisible;
            });
        }

        // The context panel's tag, file and source buttons are passed on to the view's listeners.
        private void TagButton_Click(object sender, TagEventArgs e)
        {
            if (OpenTag != null)
            {
                OpenTag(this, e);
            }
        }

        private void FileButton_Click(object sender, FileEventArgs e)
        {
            if (OpenFile != null)
            {
                OpenFile(this, e);
            }
        }

        private void ReferenceButton_Click(object sender, ReferenceEventArgs e)
        {
            // Sources are handed to the shared reference handler, with the original sender kept.
            handleOpenReference(sender, e);
        }

        /// <summary>
        /// Adds a "child terms" header and a multi-line bar of buttons, one per child article, and
        /// returns whether anything was added. Empty ids and ids with no entry are skipped and not
        /// counted.
        /// </summary>
        private bool AddChildrenContextItems()
        {
            var numArticles = 0;
            var added = false;
            if (Settings.Default.ShowContextChildArticles && currentArticle.Children != null && currentArticle.Children.Count > 0)
            {
                var buttonsBar = new ItemContainer();
                buttonsBar.Orientation = eOrientation.Horizontal;
                buttonsBar.MultiLine = true;
                buttonsBar.ItemSpacing = 6;

                // Sorts the article's own Children list in place by term name, so the stored order
                // changes too.
                currentArticle.Children.Sort(new TermNameComparer(projectController));

                bool separator = true;

                foreach (var articleId in currentArticle.Children)
                {
                    if (string.IsNullOrEmpty(articleId)) continue;
                    var a = projectController.GetArticleEntryById(articleId);
                    if (a == null) continue;
                    numArticles++;
                    var button = new ButtonItem();
                    button.Tag = a;
                    string title = projectController.GetUserArticleTitle(a);
                    button.Text = string.Format(" {0} ", title);
                    if (separator) separator = false;
                    // The click handler reads the entry from the button's Tag, opens it with a
                    // history entry and records it in the user's recent articles.
                    button.Click += (sender, args) =>
                    {
                        if (button.Tag != null)
                        {
                            var article = button.Tag as ArticleEntry;
                            NavigateArticleId(article.Id, true);
                            projectController.UserProjectSettings.AddRecentArticle(article);
                        }
                    };
                    buttonsBar.SubItems.Add(button);
                    // Stops after ContextMaxArticles buttons and adds a grey label with the shown
                    // and total counts. Example: limit 10 and 25 children shows 10 buttons and a
                    // label built from 10 and 25; the total is the raw list count, so skipped ids
                    // are included. Because the check runs after the count is raised, a limit of
                    // zero or less never matches and nothing is capped.
                    if (numArticles == Settings.Default.ContextMaxArticles)
                    {
                        var infoLabel = new LabelItem();
                        infoLabel.ForeColor = SystemColors.GrayText;
                        infoLabel.Text = string.Format(TermBrowserStrings.InfoTotalChildren, numArticles, currentArticle.Children.Count);
                        buttonsBar.SubItems.Add(infoLabel);
                        break;
                    }
                }
                added = numArticles > 0;
                if (added)
                {
                    contextItemPanel.Items.Add(ContextHelper.CreateHeaderLabelItem(TermBrowserStrings.ChildTerms));
                    contextItemPanel.Items.Add(buttonsBar);
                }
            }
            return added;
        }

        /// <summary>
        /// Same steps as AddChildrenContextItems for the parent articles, gated by the parent
        /// setting and HasParents, with the parent header and the parent-count label.
        /// </summary>
        private bool AddParentsContextItems()
        {
            var numArticles = 0;
            var added = false;
            if (Settings.Default.ShowContextParentArticles && currentArticle.HasParents)
            {
                var buttonsBar = new ItemContainer();
                buttonsBar.Orientation = eOrientation.Horizontal;
                buttonsBar.MultiLine = true;
                buttonsBar.ItemSpacing = 6;

                // The article's Parents list is sorted in place by term name.
                currentArticle.Parents.Sort(new TermNameComparer(projectController));
                bool separator = true;
                foreach (var articleId in currentArticle.Parents)
                {
                    if (string.IsNullOrEmpty(articleId)) continue;
                    var a = projectController.GetArticleEntryById(articleId);
                    if (a == null) continue;
                    numArticles++;
                    var button = new ButtonItem();
                    button.Tag = a;
                    string title = projectController.GetUserArticleTitle(a);
                    button.Text = string.Format(" {0} ", title);
                    if (separator) separator = false;
                    button.Click += (sender, args) =>
                    {
                        if (button.Tag != null)
                        {
                            var article = button.Tag as ArticleEntry;
                            NavigateArticleId(article.Id, true);
                            projectController.UserProjectSettings.AddRecentArticle(article);
                        }
                    };
                    buttonsBar.SubItems.Add(button);
                    if (numArticles == Settings.Default.ContextMaxArticles)
                    {
                        var infoLabel = new LabelItem();
                        infoLabel.ForeColor = SystemColors.GrayText;
                        infoLabel.Text = string.Format(TermBrowserStrings.InfoTotalParents, numArticles, currentArticle.Parents.Count);
                        buttonsBar.SubItems.Add(infoLabel);
                        break;
                    }
                }
                added = numArticles > 0;
                if (added)
                {
                    contextItemPanel.Items.Add(ContextHelper.CreateHeaderLabelItem(TermBrowserStrings.ParentTerms));
                    contextItemPanel.Items.Add(buttonsBar);
                }
            }
            return added;
        }

        private void HideContextPanel()
        {
            contextPanel.Visible = expandableSplitter.Visible = false;
        }

        /// <summary>
        /// Does nothing unless editing. The order matters: article fields and references are set
        /// first, then the editor writes its content, then the title is renamed, then the grids
        /// save, and only then is the whole article passed to UpdateTermArticle.
        /// </summary>
        public void Save()
        {
            log.Debug("Save()");
            if (isEditing)
            {
                currentArticle.ModifyDate = DateTime.Now;
                currentArticle.ModifyUser = projectController.CurrentUserId;
                currentArticle.Notes = notesTextBox.Text;
                string title = titleTextBox.Text;
                Color color = Color.Empty;
                // Mark colour index 1 to 6 maps to a fixed colour; index 0, and any other index,
                // gives Color.Empty.
                switch (markColorComboBoxEx.SelectedIndex)
                {
                    case 1:
                        color = Color.Red;
                        break;
                    case 2:
                        color = Color.Blue;
                        break;
                    case 3:
                        color = Color.Gold;
                        break;
                    case 4:
                        color = Color.Green;
                        break;
                    case 5:
                        color = Color.Orange;
                        break;
                    case 6:
                        color = Color.Purple;
                        break;
                }
                var hex = ArticleColor.GetHexColor(color);
                // Only a real colour change is written, and it flags the outline as changed so the
                // coloured title there is refreshed.
                if (currentArticle.HexColor != hex)
                {
                    currentArticle.HexColor = hex;
                    titleTextBox.ForeColor = color;
                    projectController.IsOutlineChanged = true;
                }

                if (referenceIds != null && referenceIds.Count > 0)
                {
                    var invalidRefs = new List<string>();
                    // References gets a copy of referenceIds; invalid ids are removed from that copy
                    // below.
                    currentArticle.References = new System.Collections.ArrayList(referenceIds);
                    // Each staged id is checked against the reference controller: ids that resolve
                    // are linked to this term, and ids that don't are dropped from the article's
                    // list. The staged list itself is left unchanged.
                    foreach (var s in referenceIds)
                    {
                        var r = projectController.ReferenceController.GetReferenceById(s);
                        if (r == null)
                        {
                            invalidRefs.Add(s);
                        }
                        else
                        {
                            projectController.AddReferenceEntity(s, EntityType.Term, currentArticle.Id, true);
                        }
                    }
                    foreach (var id in invalidRefs)
                    {
                        currentArticle.References.Remove(id);
                    }
                }
                else
                {
                    // No staged references leaves the article with an empty list rather than null.
                    currentArticle.References = new System.Collections.ArrayList();
                }

                // Removes the links of references deleted during this edit from their reference
                // entities.
                foreach (var refId in referencesToRemoveFrom)
                {
                    projectController.RemoveReferenceEntity(refId, EntityType.Term, currentArticle.Id, true);
                }
                UpdateDateAndUserLabels();
                // The editor's content is written after the field and reference updates and before
                // the article is stored.
                currentEditor.SaveChanges(null);

                // A new article gets its history entry only at its first save, once it has a
                // stored id, and from then on counts as an existing article.
                if (createArticle)
                {
                    currentUri = new Uri(Constants.TERM_PROTOCOL + currentArticle.Id);
                    AddHistoryUrl(currentUri.OriginalString, currentArticle.Title);
                    createArticle = false;
                }
                // Compares the stored title with the box, so a rename is only sent when the title
                // really changed.
                if (currentArticle.Title != titleTextBox.Text)
                {
                    currentArticle.Title = titleTextBox.Text;
                    projectController.RenameArticle(currentArticle.Id, titleTextBox.Text);
                    // Leaving the title box afterwards must not rename the saved title again; the
                    // rename has put the title it chose into the box.
                    titleEnter = titleTextBox.Text;
                }

                editTagsGrid.Save();
                editFilesGrid.Save();

                // Attachment links in the text are realigned after the files grid has saved its
                // changes.
                Editor.RealignAttachmentLinks();
                projectController.UpdateTermArticle(currentArticle);

                // Banners are refreshed as for the working copy, since a saved article is no
                // longer shown as a historic version.
                UpdateVersioningWarnings(null);

                connectionWarningBox.Visible = false;
                IsDirty = false;
            }
        }

        /// <summary>
        /// Save runs first while still in edit mode, because Save does nothing once editing has
        /// ended; leaving edit mode then comes before ArticleEditSave is raised.
        /// </summary>
        public void SaveAndClose()
        {
            if (isEditing)
            {
                bool creating = IsCreating;
                Save();

                IsEditing = false;
                OnArticleEditSave();
            }
        }

        /// <summary>
        /// Ends editing without saving and always returns true. The grids drop their changes, the
        /// original title is restored by rename if it was changed, the article's edit lock is
        /// ended, and then a new article is deleted while an existing one is reloaded from its
        /// stored state.
        /// </summary>
        public bool Cancel()
        {
            log.Debug("Cancel");
            if (isEditing)
            {
                editFilesGrid.Cancel();
                editTagsGrid.Cancel();
                IsEditing = false;
                if (!IsCreating && originalTitle != currentArticle.Title)
                {
                    titleTextBox.Text = originalTitle;
                    currentArticle.Title = originalTitle;
                    projectController.RenameArticle(currentArticle.Id, originalTitle);
                }
                projectController.EndEditingArticle(currentArticle.Id);
                UpdateVersioningWarnings(null);
                if (IsCreating)
                {
                    projectController.DeleteArticle(currentArticle.Id, true, null, false, false);
                }
                else
                {
                    LoadArticle();
                }
                // The cancel event carries createArticle as "True" or "False" in its Tag.
                OnArticleEditCancel();
            }
            log.Debug("CancelChanges done");
            return true;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void PersistLayout()
        {
        }

        public string TabTitle
        {
            get { return currentArticle.Title; }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Cancel();
        }


        /// <summary>
        /// Browser-style history: entries after the current position are dropped, the new entry is
        /// added, and the oldest entries are removed while the count is above MaxHistoryItems.
        /// Example: 5 entries at index 2 drops entries 3 and 4, adds one, and leaves 4 entries at
        /// index 3; with a limit of 3 the first entry would also be dropped.
        /// </summary>
        protected void AddHistoryUrl(string url, string title)
        {
            int totalElements = history.Count;
            int removeTotal = totalElements - currentHistoryIndex - 1;
            if (removeTotal > 0)
            {
                history.RemoveRange(currentHistoryIndex + 1, removeTotal);
            }
            history.Add(new History(url, title));
            while (history.Count > MaxHistoryItems)
            {
                history.RemoveAt(0);
            }
            // The current position always ends on the newly added entry.
            currentHistoryIndex = history.Count - 1;
        }

        protected void OnArticleEditSave()
        {
            if (ArticleEditSave != null)
            {
                ArticleEditSave(this, new ArticleEventArgs(currentArticle));
            }
        }

        protected void OnArticleEditCancel()
        {
            if (ArticleEditCancel != null)
            {
                var ae = new ArticleEventArgs(currentArticle);
                ae.Tag = createArticle.ToString();
                ArticleEditCancel(this, ae);
            }
        }

        public void OnArticleEdit()
        {
            if (ArticleEdit != null)
            {
                ArticleEdit(this, new ArticleEventArgs(currentArticle));
            }
        }
        public void OnArticleDelete()
        {
            if (ArticleDelete != null)
            {
                ArticleDelete(this, new ArticleEventArgs(currentArticle));
            }
        }

        /// <summary>
        /// Changes only count while editing: the view becomes dirty and ArticleChanged is raised;
        /// outside edit mode nothing happens.
        /// </summary>
        public void OnArticleChanged()
        {
            if (isEditing)
            {
                IsDirty = true;
                if (ArticleChanged != null)
                {
                    ArticleChanged(this, new ArticleEventArgs(currentArticle));
                }
            }
        }

        private void newSourceButton_Click(object sender, EventArgs e)
        {
        }

        private void addReferenceButton_Click(object sender, EventArgs e)
        {
            AddExistingReferences();
        }

        /// <summary>
        /// Created on first use and then reused for every later lookup dialog.
        /// </summary>
        private LookupReference LookupReference
        {
            get
            {
                if (lookupReference == null)
                {
                    lookupReference = new LookupReference(projectController);
                }
                return lookupReference;
            }
        }

        /// <summary>
        /// Returns every reference picked in the dialog, including ones already on the article,
        /// which AddReference itself skips. Cancelling the dialog returns an empty list.
        /// </summary>
        private List<Reference> AddExistingReferences()
        {
            var refs = new List<Reference>();
            if (LookupReference.ShowDialog() == DialogResult.OK)
            {
                if (LookupReference.HasSelectedReferences)
                {
                    foreach (var r in LookupReference.SelectedReferences)
                    {
                        AddReference(r);
                        refs.Add(r);
                    }
                }
            }
            return refs;
        }

        /// <summary>
        /// References already staged are ignored. A new one is taken off the pending-removal list,
        /// so deleting and then re-adding it during the same edit leaves its link in place.
        /// </summary>
        public void AddReference(Reference reference)
        {
            if (!referenceIds.Contains(reference.Id))
            {
                referencesToRemoveFrom.Remove(reference.Id);
                referenceIds.Add(reference.Id);
                var row = CreateRowForReference(reference);
                referencesDataGridView.Rows.Add(row);
                OnArticleChanged();
            }
        }

        /// <summary>
        /// Builds one 64-pixel row whose label cell holds markup: the authors line if any, the bold
        /// title, then the year and reference type. Small font breaks act as spacers between lines.
        /// </summary>
        private static DataGridViewRow CreateRowForReference(Reference reference)
        {
            var row = new DataGridViewRow();
            row.Tag = reference;
            row.Height = 64;
            var cell = new DevComponents.DotNetBar.Controls.DataGridViewLabelXCell();
            var htmlText = new StringBuilder();
            htmlText.Append("<font face=\"Arial\" size=\"9\">");
            var authorsString = reference.AuthorsString;
            if (!string.IsNullOrEmpty(authorsString))
            {
                htmlText.Append(Helper.GetButtonHtml(authorsString));
                htmlText.Append("<br/>");
                htmlText.Append("<font size=\"-6\"><br/></font>");
            }
            htmlText.Append("<b>");
            var title = new StringBuilder();
            if (!string.IsNullOrEmpty(reference.Title))
            {
                title.Append(Helper.GetButtonHtml(reference.Title));
            }
            // Title and secondary title are joined with ". " only when both exist. Example:
            // "Atlas" and "Volume 2" give "Atlas. Volume 2", each part first passed through
            // GetButtonHtml.
            if (!string.IsNullOrEmpty(reference.SecondaryTitle))
            {
                if (!string.IsNullOrEmpty(reference.Title)) title.Append(". ");
                title.Append(Helper.GetButtonHtml(reference.SecondaryTitle));
            }
            htmlText.Append(title.ToString());
            htmlText.Append("</b><br/>");
            htmlText.Append("<font size=\"-6\"><br/></font>");
            if (!string.IsNullOrEmpty(reference.Year))
            {
                htmlText.Append(reference.Year);
                htmlText.Append(" - ");
            }
            htmlText.Append(reference.ReferenceTypeString());
            htmlText.Append("</font>");
            cell.Value = htmlText.ToString();
            // The tooltip gets the same title markup as the bold line.
            cell.ToolTipText = title.ToString();
            row.Cells.Add(cell);
            return row;
        }

        /// <summary>
        /// Rebuilds the grid from referenceIds in staged order; ids that no longer resolve get no
        /// row but stay staged.
        /// </summary>
        public void RefreshReferencesGrid()
        {
            referencesDataGridView.Rows.Clear();
            if (referenceIds != null)
            {
                foreach (var refId in referenceIds)
                {
                    var entity = projectController.ReferenceController.GetReferenceById(refId);
                    if (entity != null)
                    {
                        var row = CreateRowForReference(entity);
                        referencesDataGridView.Rows.Add(row);
                    }
                }
                // Clears the first selected row after the rebuild, so the grid does not start with
                // a preselected row.
                if (referencesDataGridView.SelectedRows.Count > 0) referencesDataGridView.SelectedRows[0].Selected = false;
            }
        }

        private void deleteSourceButton_Click(object sender, EventArgs e)
        {
            // Works only when exactly one row is selected. The id leaves the staged list and is
            // queued once for unlinking at Save, then the grid is rebuilt.
            if (referencesDataGridView.SelectedRows.Count == 1)
            {
                var r = referencesDataGridView.SelectedRows[0].Tag as Reference;
                if (referenceIds.Contains(r.Id)) referenceIds.Remove(r.Id);

                if (!referencesToRemoveFrom.Contains(r.Id)) referencesToRemoveFrom.Add(r.Id);
                OnArticleChanged();
                RefreshReferencesGrid();
            }
        }

        public bool CanGoBack
        {
            // History navigation is blocked while editing, so the edited article can't be
            // replaced.
            get { return !IsEditing && currentHistoryIndex > 0; }
        }

        public bool CanGoForward
        {
            get { return !IsEditing && currentHistoryIndex < history.Count - 1; }
        }

        /// <summary>
        /// Returns the title of the entry one step back, or an empty string when back navigation
        /// isn't possible.
        /// </summary>
        public string GoBackTitle
        {
            get
            {
                if (CanGoBack)
                {
                    History urlItem = (History)history[currentHistoryIndex - 1];
                    return urlItem.Title;
                }
                return "";
            }
        }

        public string GoForwardTitle
        {
            get
            {
                if (CanGoForward)
                {
                    History urlItem = (History)history[currentHistoryIndex + 1];
                    return urlItem.Title;
                }
                return "";
            }
        }

        /// <summary>
        /// The index moves before the article is opened, and the article opens without a new
        /// history entry, so the list stays as it is. Entries that aren't term URLs, or whose id
        /// can't be read, only move the index.
        /// </summary>
        public void GoBack()
        {
            if (CanGoBack)
            {
                currentHistoryIndex--;
                History urlItem = (History)history[currentHistoryIndex];
                if (urlItem.Url.StartsWith(Constants.TERM_PROTOCOL))
                {
                    string articleId = GetArticleIdFromUrl(urlItem.Url);
                    if (articleId != null)
                    {
                        NavigateArticleId(articleId, false);
                    }
                }
            }
        }

        /// <summary>
        /// The forward counterpart of GoBack, with the same rules for non-term URLs and unreadable
        /// ids.
        /// </summary>
        public void GoForward()
        {
            if (CanGoForward)
            {
                currentHistoryIndex++;
                History urlItem = (History)history[currentHistoryIndex];

                if (urlItem.Url.StartsWith(Constants.TERM_PROTOCOL))
                {
                    string articleId = GetArticleIdFromUrl(urlItem.Url);
                    if (articleId != null)
                    {
                        NavigateArticleId(articleId, false);
                    }
                }
            }
        }

        private void backMenuItem_Click(object sender, EventArgs e)
        {
            GoBack();
        }

        private void forwardMenuItem_Click(object sender, EventArgs e)
        {
            GoForward();
        }

        /// <summary>
        /// The table menu items pass each action straight to the current editor.
        /// </summary>
        private void tablePropsMenuItem_Click(object sender, EventArgs e)
        {
            currentEditor.TableProperties();
        }

        private void tableInsertColMenuButtonItem_Activate(object sender, EventArgs e)
        {
            currentEditor.TableInsertColumnLeft();
        }

        private void tableInsertColRightMenuButtonItem_Activate(object sender, EventArgs e)
        {
            currentEditor.TableInsertColumnRight();
        }

        private void tableInsertRowAboveMenuButtonItem_Activate(object sender, EventArgs e)
        {
            currentEditor.TableInsertRowAbove();
        }

        private void tableDeleteColumnMenuButtonItem_Activate(object sender, EventArgs e)
        {
            currentEditor.TableDeleteColumn();
        }

        private void tableInsertRowMenuItem_Click(object sender, EventArgs e)
        {
            currentEditor.TableInsertRowBelow();
        }

        private void tableDeleteRowMenuItem4_Click(object sender, EventArgs e)
        {
            currentEditor.TableDeleteRow();
        }
        private void editMenuItem_Click(object sender, EventArgs e)
        {
            EditArticle();
        }

        /// <summary>
        /// Setting IsEditing may throw ItemLockedException; the exception is swallowed, and
        /// ArticleEdit is raised only if edit mode was really entered.
        /// </summary>
        private void EditArticle()
        {
            try
            {
                IsEditing = true;
            }
            catch (Lormezo.Core.ItemLockedException)
            {
            }
            if (IsEditing)
            {
                OnArticleEdit();
            }
        }

        private void pasteMenuItem_Activate(object sender, EventArgs e)
        {
            Paste();
        }

        private void cutMenuItem_Activate(object sender, EventArgs e)
        {
            currentEditor.Cut();
        }

        private void copyMenuItem_Activate(object sender, EventArgs e)
        {
            Copy();
        }

        /// <summary>
        /// Copies from the title box when it has focus, otherwise from the editor.
        /// </summary>
        public void Copy()
        {
            if (titleTextBox.Focused)
            {
                titleTextBox.Copy();
            }
            else
            {
                currentEditor.Copy();
            }
        }

        protected string FindTitle()
        {
            return null;
        }
    }
}
