/*
 * Shows thumbnail previews of the images in every article of the project in a list view, with a
 * text filter, and raises OpenArticle for the selected preview. A full load runs on a
 * BackgroundWorker. DoWork walks the project's articles through AddImagesForArticle, which reports
 * each kept preview so ProgressChanged adds it on the UI thread, and RunWorkerCompleted re-enables
 * the filter and resumes layout. After that first load, controller events update only the items of
 * the affected article, while a filter change or ImagesChanged reloads everything. The refresh
 * methods share firstTimeRefreshDone under refreshLock, and nothing loads until ProjectController
 * is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Lormezo.Core;
using Lormezo.Core.Serialization;
using Lormezo.CommonControls.resources;
using lormeZo.Infrastructure;
using DevComponents.DotNetBar;
using log4net;

namespace Lormezo.CommonControls.Controls
{
	public partial class ImagesGrid : BaseGrid
	{
        private static readonly ILog log = LogManager.GetLogger(typeof(ImagesGrid));

        /// <summary>
        /// Previews no larger than these in both dimensions are skipped. A 40x40 image is dropped,
        /// but a 40x200 one is kept because its height exceeds the limit.
        /// </summary>
        private const int MinimumWidth = 47;
		private const int MinimumHeight = 47;

        /// <summary>
        /// Raised with the selected preview's article id and title, plus the image number parsed
        /// from its file name.
        /// </summary>
        public event ArticleEventHandler OpenArticle;
		public event ArticleEventHandler InsertArticleLink;

		/// <summary>
		/// Captures the digits after "image" at the end of a file name. For example,
		/// "intro_image12.png" yields 12.
		/// </summary>
		private static Regex imageNumberRegex = new Regex(@"image(?<count>\d+)\.\w+$",
			RegexOptions.Compiled | RegexOptions.IgnoreCase);

		public ImagesGrid()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The setter detaches from the previous controller before storing the new one, so the grid
		/// stops reacting to the old project. A null value also clears the list.
		/// </summary>
		public IProjectController ProjectController
		{
			get
			{
				return projectController;
			}
			set
			{
				UnsubscribeControllerEvents();
				projectController = value;
				
				if (projectController != null)
				{
					SubscribeControllerEvents();
				}
				else
                    imagesListView.Items.Clear();
			}
		}

		/// <summary>
		/// Each controller event is routed to a handler that does nothing until the first full load
		/// has been started.
		/// </summary>
		public void SubscribeControllerEvents()
		{
            projectController.ArticleAdded += 
                new ArticleEventHandler(domainController_ArticleAdded);
            projectController.ArticleDeleted += 
                new ArticleEventHandler(domainController_ArticleDeleted);
            projectController.ArticleImagesChanged += 
                new ArticleEventHandler(domainController_ArticleChanged);
			projectController.ImagesChanged +=
				new EventHandler(projectController_ImagesChanged);
		}

		public void UnsubscribeControllerEvents()
		{
			if (projectController != null)
			{
                projectController.ArticleAdded -=
                    new ArticleEventHandler(domainController_ArticleAdded);
                projectController.ArticleDeleted -=
                    new ArticleEventHandler(domainController_ArticleDeleted);
                projectController.ArticleImagesChanged -=
                    new ArticleEventHandler(domainController_ArticleChanged);
				projectController.ImagesChanged -=
					new EventHandler(projectController_ImagesChanged);
			}
		}

		/// <summary>
		/// Any change to the project's images clears the done flag and starts a full reload.
		/// </summary>
		private void projectController_ImagesChanged(object sender, EventArgs e)
		{
			if (!firstTimeRefreshDone)
				return;
			// The handlers can be raised off the UI thread, so list view work is passed through
			// EnsureUiThread.
			this.EnsureUiThread(() =>
			{
				Refresh(true);
			});
		}
       
        /// <summary>
        /// Replaces the article's items by removing all of them and adding its current previews
        /// directly, without the worker. The progress value 0 is unused when reportProgress is
        /// false.
        /// </summary>
        private void domainController_ArticleChanged(object sender, ArticleEventArgs args)
        {
			// Before the first load there are no items to patch, and the full load will pick up
			// this article anyway.
			if (!firstTimeRefreshDone)
				return;

            this.EnsureUiThread(() =>
            {
                DeleteImagesForArticle(args.Id);
                AddImagesForArticle(0, args.Id, false);
            });
        }

        private void domainController_ArticleDeleted(object sender, ArticleEventArgs args)
        {
			if (!firstTimeRefreshDone)
				return;

			this.EnsureUiThread(() =>
            {
                DeleteImagesForArticle(args.Id);
            });
        }

        private void domainController_ArticleAdded(object sender, ArticleEventArgs args)
        {
			if (!firstTimeRefreshDone)
				return;

			this.EnsureUiThread(() =>
			{
				AddImagesForArticle(0, args.Id, false);
			});
		}

		/// <summary>
		/// Starts the background load at most once until the flag is cleared. The flag is set right
		/// after the worker starts, so IsRefreshDone also checks that the worker is idle.
		/// </summary>
		public override void Refresh()
		{
			lock (refreshLock)
			{
				if (projectController != null && !firstTimeRefreshDone)
				{
					RefreshImagesAsync();
					firstTimeRefreshDone = true;
				}
			}
		}

		/// <summary>
		/// Clears the flag and calls Refresh while still holding the same lock. Monitor locks are
		/// re-entrant, so the nested lock does not block.
		/// </summary>
		public void Refresh(bool forceRefresh)
		{
			lock (refreshLock)
			{
				if (forceRefresh)
				{
					firstTimeRefreshDone = false;
				}
				Refresh();
			}
		}

		/// <summary>
		/// Stops any load in progress, then empties the list so the next Refresh starts from
		/// scratch.
		/// </summary>
		public override void Reset()
        {
            if (imagesRefreshBackgroundWorker.IsBusy)
			{
				log.Debug("imagesRefreshBackgroundWorker.IsBusy");
				imagesRefreshBackgroundWorker.CancelAsync();

				// The worker's completion is posted back to this UI thread. Pumping messages lets
				// it run, so IsBusy can turn false; a plain wait would never see that happen.
				while (imagesRefreshBackgroundWorker.IsBusy)
				{
					Application.DoEvents();
				}
			}
			firstTimeRefreshDone = false;
			imagesListView.Items.Clear();
			base.Reset();
        }

		public bool IsRefreshDone
		{
			get
			{
				lock (refreshLock)
				{
					return !imagesRefreshBackgroundWorker.IsBusy && firstTimeRefreshDone;
				}
			}
		}

		/// <summary>
		/// The list is cleared here, and layout stays suspended until RunWorkerCompleted resumes
		/// it. The filter box is disabled for the whole load.
		/// </summary>
		private void RefreshImagesAsync()
        {
			this.EnsureUiThread(() =>
			{
				log.Debug("RefreshImages start");
				// A load already running is cancelled and allowed to finish first, so its late
				// progress reports don't add stale items to the cleared list.
				if (imagesRefreshBackgroundWorker.IsBusy)
				{
					log.Debug("imagesRefreshBackgroundWorker.IsBusy");
					imagesRefreshBackgroundWorker.CancelAsync();

					while (imagesRefreshBackgroundWorker.IsBusy)
					{
						Application.DoEvents();
					}
				}

				imagesListView.SuspendLayout();
				imagesListView.Items.Clear();
				previewImageList.Images.Clear();

				Application.DoEvents();

				// RunWorkerAsync throws if the worker is still busy, so it is only started once
				// the worker is idle.
				if (!imagesRefreshBackgroundWorker.IsBusy)
				{
					filterTextBox.Enabled = false;
					imagesRefreshBackgroundWorker.RunWorkerAsync();
				}
				log.Debug("RefreshImages end!");
			});
        }

        /// <summary>
        /// Runs on the worker thread. The counter starts at 1 and rises by one per article, and it
        /// is passed as the progress value for each preview of that article.
        /// </summary>
        private void imagesRefreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (projectController != null)
            {
                int count = 1;

                foreach (var term in projectController.Project.Articles)
                {
                    // Setting e.Cancel marks the run as cancelled; AddImagesForArticle only stops
                    // its own loop, so the cancellation is also checked here for each article.
                    if (imagesRefreshBackgroundWorker.CancellationPending)
                    {
						log.Debug("imagesRefreshBackgroundWorker CANCEL");
						// Set the Cancel flag of the event so the calling context
						// can determine that the operation did not complete.
						e.Cancel = true;
						return;
                    }

                    AddImagesForArticle(count++, term.Id, true);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread for each reported preview and appends it to the list.
        /// </summary>
        private void imagesRefreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                ArticleImagePreview preview = e.UserState as ArticleImagePreview;

                AddImagePreview(preview);
            }
        }

        /// <summary>
        /// Loads everything on the calling thread in one pass, adding items directly instead of
        /// through the worker.
        /// </summary>
        private void RefreshImagesSync()
        {
            imagesListView.SuspendLayout();
            imagesListView.Items.Clear();
            previewImageList.Images.Clear();

            if (projectController != null)
            {
                int count = 1;

                foreach (var term in projectController.Project.Articles)
                {
                    AddImagesForArticle(count++, term.Id, false);
                }
            }
            imagesListView.ResumeLayout();
        }

        private void imagesRefreshBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            filterTextBox.Enabled = true;
            imagesListView.ResumeLayout();

            // When the filter leaves exactly one item, it is selected, and through
            // SelectedIndexChanged that raises OpenArticle.
            if (imagesListView.Items.Count == 1)
                imagesListView.Items[0].Selected = true;
        }

        /// <summary>
        /// The image key joins the article id and the file name, such as "a1_pic.png", so
        /// DeleteImagesForArticle can remove the same images by key.
        /// </summary>
        private void AddImagePreview(ArticleImagePreview preview)
        {
            string key = string.Format("{0}_{1}", preview.ArticleId, preview.Filename);
            previewImageList.Images.Add(key, preview.Preview);

            ListViewItem itemImage = new ListViewItem(preview.ArticleTitle);
            itemImage.ImageKey = key;
            itemImage.Tag = preview;

            imagesListView.Items.Add(itemImage);
        }
        
        /// <summary>
        /// Matching items are collected first and removed afterwards, because removing them while
        /// enumerating the Items collection would break the loop.
        /// </summary>
        protected void DeleteImagesForArticle(string articleId)
        {
            List<ListViewItem> itemsToRemove = new List<ListViewItem>();

            foreach (ListViewItem item in imagesListView.Items)
            {
                ArticleImagePreview preview = item.Tag as ArticleImagePreview;

                if (preview != null && preview.ArticleId == articleId)
                {
                    itemsToRemove.Add(item);
                    previewImageList.Images.RemoveByKey(item.ImageKey);
                }
            }

            foreach (var item in itemsToRemove)
            {
                imagesListView.Items.Remove(item);
            }
        }

        /// <summary>
        /// The filter and the size limit are applied here at add time, so changing the filter needs
        /// a full reload. When reportProgress is true, this runs on the worker thread and only
        /// reports previews; otherwise it adds them to the list itself.
        /// </summary>
        protected void AddImagesForArticle(int progress, string articleId, bool reportProgress)
        {
			if (projectController != null)
			{				
				List<ArticleImagePreview> previews =
					projectController.GetArticleImagesPreviews(articleId);

				foreach (var preview in previews)
				{
					if (imagesRefreshBackgroundWorker.CancellationPending)
					{
						log.Debug("imagesRefreshBackgroundWorker CANCEL");
						return;
					}

					if (preview.ImageSize.Width <= MinimumWidth &&
						preview.ImageSize.Height <= MinimumHeight)
						continue;

					bool isFilteredOut = IsFilteredOut(preview);

					if (!isFilteredOut)
					{
						if (reportProgress)
						{							
							imagesRefreshBackgroundWorker.ReportProgress(progress, preview);
						}
						else
						{
							AddImagePreview(preview);
						}
					}
				}
			}
        }

        private void Images_Load(object sender, EventArgs e)
        {
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Refresh(true);
        }

        /// <summary>
        /// A filter ending in two spaces asks for an exact, case-insensitive title match of the
        /// trimmed text. Otherwise a case-insensitive substring is enough. For example, "cat  "
        /// keeps only "Cat", while "cat" also keeps "Concatenate". An empty filter keeps
        /// everything.
        /// </summary>
        protected bool IsFilteredOut(ArticleImagePreview preview)
        {
            bool isFilteredOut = false;

            if (!string.IsNullOrEmpty(filterTextBox.Text))
            {
                if (filterTextBox.Text.EndsWith("  "))
                    isFilteredOut = (string.Compare(preview.ArticleTitle, filterTextBox.Text.Trim(), true) != 0);
                else
                    isFilteredOut = (preview.ArticleTitle.ToLower().IndexOf(filterTextBox.Text.ToLower()) < 0);                
            }

            return isFilteredOut;
        }

        private void deleteFilterToolStripButton_Click(object sender, EventArgs e)
        {
            filterTextBox.Text = "";
        }

        /// <summary>
        /// Up and Down are swallowed, and Return acts on the single selected item like a double
        /// click while keeping focus in the box. Escape clears the filter.
        /// </summary>
        private void filterTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return &&
                imagesListView.SelectedItems.Count == 1)
            {
                OnDoubleClickOrEnter();
                filterTextBox.Focus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                deleteFilterToolStripButton_Click(sender, null);
                e.Handled = true;
            }
        }

        private void imagesContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This also fires when the selection is cleared. SelectedPreview is null then, so no event
        /// is raised.
        /// </summary>
        private void imagesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnOpenArticle();
        }

        public ArticleImagePreview SelectedPreview
        {
            get
            {
                if (imagesListView.SelectedItems.Count == 1)
                {
                    ListViewItem item = imagesListView.SelectedItems[0];

                    return item.Tag as ArticleImagePreview;
                }
                else
                    return null;
            }
        }

        private void imagesListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OnDoubleClickOrEnter();
        }

        /// <summary>
        /// The generation runs inside the modal progress dialog, and the success message follows
        /// once the dialog closes.
        /// </summary>
        private void recreateImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBoxEx.Show(this, CommonControlsStrings.RecreateImagesMessage,
                CommonControlsStrings.RecreateImagesTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                CirculaProgressMessageBox dialog = new CirculaProgressMessageBox(CommonControlsStrings.RecreateImagesTitle,
                    CommonControlsStrings.RecreatingImages, () => 
                    {
                        projectController.GenerateImages();
                    });
                dialog.ShowDialog();

                MessageBoxEx.Show(this, CommonControlsStrings.RecreateImagesSuccess, 
                    CommonControlsStrings.RecreateImagesTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void openArticleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnOpenArticle();
        }

        private void OnOpenArticle()
        {
            if (OpenArticle != null)
            {
                ArticleImagePreview preview = SelectedPreview;

                if (preview != null)
                {
                    ArticleEventArgs args = new ArticleEventArgs(preview.ArticleId, preview.ArticleTitle);
                    args.ScrollToImageNumber = GetImageNumber(preview.Filename);

                    OpenArticle(this, args);
                }
            }
        }

        /// <summary>
        /// Returns 0 when the name has no "imageN.ext" ending or the number does not parse.
        /// </summary>
        private int GetImageNumber(string filename)
        {
            int result = 0;

            Match match = imageNumberRegex.Match(filename);

            if (match.Success)
            {
                string imageNumber = match.Result("${count}");

                Int32.TryParse(imageNumber, out result);
            }

            return result;
        }

        /// <summary>
        /// Reloads the list with the new filter, then puts the caret at the end of the text so
        /// typing continues in place.
        /// </summary>
        private void filterTextBox_FilterTextChanged(object sender, EventArgs e)
        {
            // really does not need to be executed on the UI thread but just in case
            this.EnsureUiThread(() =>
            {
                RefreshImagesAsync();
                filterTextBox.Focus();
                filterTextBox.SelectionStart = filterTextBox.Text.Length;
                filterTextBox.SelectionLength = 0;
            });
        }     
    }
}
