/*
 * Fills a DotNetBar ItemPanel with context sections for an item: articles, tags, files and
 * references. Each Add method appends a header label from CreateHeaderLabelItem, then a container
 * of clickable items. It returns whether any item was added, so the caller can tell whether the
 * section has content. Clicks reach the caller through closures that capture its event handler or
 * the project controller. The tags, files and references sections also depend on flags in
 * Lormezo.Core.Settings.Default, while articles are shown whenever the list is non-empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Lormezo.Core;
using DevComponents.DotNetBar;
using Lormezo.CommonControls.Controls;
using lormeZo.Service.Contracts.Data;
using File = Lormezo.Core.Serialization.File;

namespace Lormezo.CommonControls
{
    public static class ContextHelper
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ContextHelper));

        public static LabelItem CreateHeaderLabelItem(string title)
        {
            LabelItem headerLabel = new LabelItem();

            // The text uses DotNetBar markup, so the title renders bold at font size 10 inside the
            // label.
            headerLabel.Text = string.Format("<font size=\"10\"><b>{0}</b></font>", title);
            // The chained assignment sets all four paddings to 4.
            headerLabel.PaddingBottom = headerLabel.PaddingLeft = headerLabel.PaddingRight = headerLabel.PaddingTop = 4;
            headerLabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            headerLabel.BorderType = eBorderType.DashedLine;
            return headerLabel;
        }

        /// <summary>
        /// Header and container are added only when the list has at least one entry, and the return
        /// value mirrors that. An empty list leaves the panel untouched and returns false.
        /// </summary>
        public static bool AddArticlesContextItems(List<ArticleEntry> articles, ItemPanel contextItemPanel, string header, System.EventHandler<ArticleEventArgs> openArticle)
        {
            if (articles.Count > 0)
            {
                contextItemPanel.Items.Add(CreateHeaderLabelItem(header));
                ItemContainer tagsContainer = new ItemContainer();
                tagsContainer.Orientation = DevComponents.DotNetBar.eOrientation.Horizontal;
                tagsContainer.MultiLine = true;
                tagsContainer.ItemSpacing = 6;

                foreach (ArticleEntry a in articles)
                {
                    ButtonItem articleItem = new ButtonItem();
                    articleItem.Tag = a;
                    articleItem.Text = string.Format(" {0} ", a.Title);
                    // The lambda captures this iteration's articleItem, so each button opens its
                    // own entry. The entry is read back from Tag at click time rather than from
                    // the loop variable, and the handler is invoked with a null sender.
                    articleItem.Click += (sender, args) =>
                    {
                        if (articleItem.Tag != null)
                        {
                            ArticleEntry entry = articleItem.Tag as ArticleEntry;

                            if (openArticle != null)
                            {
                                openArticle(null, new ArticleEventArgs(entry));
                            }
                        }
                    };
                    tagsContainer.SubItems.Add(articleItem);
                }
                contextItemPanel.Items.Add(tagsContainer);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows tags only when ShowContextTags is on and the container has a non-null, non-empty
        /// Tags collection. tagCount counts the buttons created, so the result is true exactly when
        /// at least one tag button was added.
        /// </summary>
        public static bool AddTagsContextItems(Lormezo.Core.Interfaces.ITagContainer tagContainer, ItemPanel contextItemPanel, string header, System.EventHandler<TagEventArgs> openTag)
        {
            int tagCount = 0;
            if (Lormezo.Core.Settings.Default.ShowContextTags && tagContainer.Tags != null && tagContainer.Tags.Count > 0)
            {
                contextItemPanel.Items.Add(CreateHeaderLabelItem(header));
                ItemContainer tagsContainer = new ItemContainer();
                tagsContainer.Orientation = DevComponents.DotNetBar.eOrientation.Horizontal;
                tagsContainer.MultiLine = true;
                tagsContainer.ItemSpacing = 6;

                foreach (string tag in tagContainer.Tags)
                {
                    tagCount++;
                    ButtonItem tagItem = new ButtonItem();
                    // Spaces pad the button text for display. The click handler trims them off
                    // again to recover the tag name.
                    tagItem.Text = string.Format(" {0} ", tag);
                    tagItem.Click += (sender, args) =>
                    {
                        if (openTag != null)
                        {
                            // Trim also strips any whitespace that belongs to the tag itself. For
                            // example, a tag " a b " shown as "  a b  " is reported as "a b".
                            openTag(null, new TagEventArgs(tagItem.Text.Trim()));
                        }
                    };
                    tagsContainer.SubItems.Add(tagItem);
                }
                contextItemPanel.Items.Add(tagsContainer);
            }
            return tagCount > 0;
        }

        /// <summary>
        /// Files are fetched from the controller before the ShowContextFiles setting is checked.
        /// The controller is therefore queried even when the section ends up hidden.
        /// </summary>
        public static bool AddFilesContextItems(Lormezo.Core.Interfaces.IFileContainer fileContainer, ItemPanel contextItemPanel, string header, IProjectController projectController, System.EventHandler<FileEventArgs> openFile)
        {
            bool fileAdded = false;
            List<File> files = projectController.GetFiles(fileContainer);
            if (Lormezo.Core.Settings.Default.ShowContextFiles && files != null && files.Count > 0)
            {
                contextItemPanel.Items.Add(CreateHeaderLabelItem(header));
                ItemContainer filesContainer = new ItemContainer();
                filesContainer.Orientation = DevComponents.DotNetBar.eOrientation.Horizontal;
                filesContainer.MultiLine = true;
                filesContainer.ItemSpacing = 6;

                foreach (File f in files)
                {
                    // A file is treated as external when it is a reference, or when the controller
                    // is a FileProjectController, whatever the individual file is.
                    bool externalFile = f.IsReference || projectController is FileProjectController;

                    FileLink fileLink = new FileLink(f, externalFile);
                    // fileAdded becomes true with the first file and stays true, so the result is
                    // true whenever files holds at least one entry and the section is enabled.
                    if (!fileAdded)
                    {
                        fileAdded = true;
                    }
                    // Each handler recovers the File by casting the sender to FileLink. This
                    // depends on FileLink raising its events with itself as the sender.
                    fileLink.OpenFile += (s, e) =>
                    {
                        File file = ((FileLink)s).File;
                        projectController.OpenFile(file);
                    };
                    fileLink.OpenFileWith += (s, e) =>
                    {
                        File file = ((FileLink)s).File;
                        projectController.OpenFileWith(file);
                    };
                    fileLink.FileProperties += (s, e) =>
                    {
                        File file = ((FileLink)s).File;
                        projectController.FileProperties(file);
                    };
                    fileLink.SaveFileAs += (s, e) =>
                    {
                        File file = ((FileLink)s).File;
                        projectController.SaveFileAs(file);
                    };
                    fileLink.Details += (s, e) =>
                    {
                        File file = ((FileLink)s).File;
                        if (openFile != null)
                        {
                            // Details is forwarded to the caller's handler with the FileLink as
                            // sender and only the file's Id. Other file actions go straight to the
                            // project controller.
                            openFile(s, new FileEventArgs() { Id = file.Id });
                        }
                    };
                    filesContainer.SubItems.Add(fileLink);
                }

                contextItemPanel.Items.Add(filesContainer);
            }
            return fileAdded;
        }

        /// <summary>
        /// Converts the untyped list for the List&lt;string&gt; overload. A null list returns false
        /// without touching the panel.
        /// </summary>
        public static bool AddReferencesContextItems(ArrayList referenceIds, ItemPanel contextItemPanel, string header, IProjectController projectController, System.EventHandler<ReferenceEventArgs> openReference)
        {
            if (referenceIds != null)
            {
                List<string> referenceIdList = new List<string>(referenceIds.Count);
                // foreach casts each element to string, so an element of another type throws
                // InvalidCastException before anything is added.
                foreach (string id in referenceIds)
                {
                    referenceIdList.Add(id);
                }
                return AddReferencesContextItems(referenceIdList, contextItemPanel, header, projectController, openReference);
            }

            return false;
        }

        public static bool AddReferencesContextItems(List<string> referenceIds, ItemPanel contextItemPanel, string header, IProjectController projectController, System.EventHandler<ReferenceEventArgs> openReference)
        {
            bool referenceAdded = false;
            // The header and container are added whenever the setting is on and ids exist. Ids
            // that GetReferenceById cannot resolve are skipped, so the result reports only whether
            // at least one reference was found.
            if (Lormezo.Core.Settings.Default.ShowContextReferences && referenceIds != null && referenceIds.Count > 0)
            {
                contextItemPanel.Items.Add(CreateHeaderLabelItem(header));
                ItemContainer referenceContainer = new ItemContainer();
                referenceContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
                referenceContainer.MultiLine = false;
                referenceContainer.ItemSpacing = 6;
                referenceContainer.ResizeItemsToFit = false;
                // Layout is suspended while links are added. It is recalculated once at the end
                // instead of after every insertion.
                referenceContainer.SuspendLayout = true;
                foreach (string id in referenceIds)
                {
                    Reference reference = projectController.ReferenceController.GetReferenceById(id);

                    if (reference != null)
                    {
                        ReferenceLink referenceLink = new ReferenceLink(reference, projectController);
                        // The ReferenceLink's event args are passed through unchanged, but the
                        // sender is replaced with null.
                        referenceLink.ReferenceClicked += new EventHandler<ReferenceEventArgs>(delegate(object sender, ReferenceEventArgs args)
                        {
                            if (openReference != null)
                            {
                                openReference(null, args);
                            }
                        });
                        if (!referenceAdded)
                        {
                            referenceAdded = true;
                        }
                        referenceContainer.SubItems.Add(referenceLink);
                    }
                }

                // The size is recalculated before layout is resumed and the container is put on
                // the panel, so it enters the panel already sized for its links.
                referenceContainer.RecalcSize();
                referenceContainer.SuspendLayout = false;
                contextItemPanel.Items.Add(referenceContainer);
            }

            return referenceAdded;
        }

    }
}
