/*
 * Keeps a strip of buttons in step with the project's recently viewed list, one button per entry
 * with a type icon and a shortened title. Assigning ProjectController empties the strip and
 * subscribes to the controller, and the buttons are rebuilt whenever the user settings raise
 * RecentlyViewedChanged. Clicking a button raises OpenArticle, OpenFile or OpenReference, chosen
 * by the entry's type. Article buttons get a rich tooltip that is filled on first display, and the
 * rename and change handlers clear its cached parts so they are loaded again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormezo.Core;
using Lormezo.Core.Serialization;
using Lormezo.Core.Utilities;
using Lormezo.Properties;
using Lormezo.resources;
using lormeZo.Infrastructure;

namespace Lormezo
{
    /// <summary>
    /// Shows a row of recently viewed articles below the main menu
    /// </summary>
    public partial class RecentlyViewed : UserControl
    {
        /// <summary>
        /// Number of characters of a title kept on a button before "..." is appended.
        /// </summary>
        private static readonly int MaxFavoriteToolbarTitleLength = 15;

        private IProjectController projectController;

        public event ArticleEventHandler OpenArticle;
        public event EventHandler<FileEventArgs> OpenFile;
        public event EventHandler<ReferenceEventArgs> OpenReference;

        public RecentlyViewed()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this empties the strip but does not fill it; buttons appear once
        /// RecentlyViewedChanged fires and RefreshToolbar runs. If UserProjectSettings is null,
        /// that event is never subscribed.
        /// </summary>
        public IProjectController ProjectController
        {
            get { return projectController; }
            set
            {
                projectController = value;
                Reset();

                if (projectController != null)
                {
                    projectController.ArticleChanged += projectController_ArticleChanged;
                    projectController.ArticleRenamed += projectController_ArticleRenamed;

                    if (projectController.UserProjectSettings != null)
                    {
                        projectController.UserProjectSettings.RecentlyViewedChanged += UserProjectSettings_RecentArticlesChanged;
                    }
                }
            }
        }

        private void projectController_ArticleRenamed(object sender, ArticleRenamedEventArgs e)
        {
            // ArticleRenamed may arrive off the UI thread too.
            this.EnsureUiThread(() =>
            {
            // Refresh the article button for the relevant article
            Entity favorite;
            // Each button's Tag holds the Entity it was built from, so the renamed article is
            // found by type and id.
            foreach (ButtonItem item in itemContainer.SubItems)
            {
                favorite = item.Tag as Entity;

                if (favorite != null && favorite.Type == EntityType.Article && favorite.Id == e.Id)
                {
                    // The new title goes through the same shortening and ampersand escaping as at
                    // creation.
                    item.Text = ShortenTitle(e.Title);
                    var tip = superTooltip.GetSuperTooltip(item);
                    // An empty header makes the BeforeTooltipDisplay handler fetch the title,
                    // color and modify info again on the next display.
                    tip.HeaderText = string.Empty;
                    break;
                }
            }

            itemContainer.Refresh();
            });
        }

        private void projectController_ArticleChanged(object sender, ArticleChangedEventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                if (itemContainer.SubItems != null)
                {
                    Entity favorite;
                    foreach (ButtonItem item in itemContainer.SubItems)
                    {
                        favorite = item.Tag as Entity;

                        if (favorite != null && favorite.Type == EntityType.Article && favorite.Id == e.Id)
                        {
                            var tip = superTooltip.GetSuperTooltip(item);
                            tip.HeaderText = string.Empty;
                            // Clearing both header and preview image makes the next display reload
                            // the article's title, date and preview, since the article's content
                            // changed.
                            tip.BodyImage = null;
                            break;
                        }
                    }
                }
            });
        }

        void UserProjectSettings_RecentArticlesChanged(object sender, EventArgs e)
        {
            RefreshToolbar();
        }

        public void Reset()
        {
            // The strip is frozen before clearing, so layout runs once on resume instead of after
            // each removal; resume runs in the reverse order.
            itemContainer.SuspendLayout = true;
            itemPanel1.BeginUpdate();
            itemPanel1.SuspendLayout();

            itemContainer.SubItems.Clear();

            itemPanel1.ResumeLayout(true);
            itemPanel1.EndUpdate();
            itemContainer.SuspendLayout = false;
        }

        private void RefreshToolbar()
        {
            itemContainer.SuspendLayout = true;
            itemPanel1.BeginUpdate();
            itemPanel1.SuspendLayout();

            itemContainer.SubItems.Clear();
            // A fresh SuperTooltip drops the BeforeTooltipDisplay handlers that earlier rebuilds
            // attached, one per article button, so they do not pile up.
            superTooltip = new SuperTooltip();

            if (projectController != null)
            {
                foreach (var item in projectController.UserProjectSettings.RecentlyViewed)
                {
                    // Entries with no text are skipped, so they get no button at all.
                    if (!string.IsNullOrEmpty(item.Text))
                    {
                        var button = CreateButtonItemForFavorite(item);
                        itemContainer.SubItems.Add(button);
                    }
                }
            
                itemPanel1.ResumeLayout(true);
                itemPanel1.EndUpdate();
                itemContainer.SuspendLayout = false;
            }
        }

        private ButtonItem CreateButtonItemForFavorite(Entity favorite)
        {
            var title = ShortenTitle(favorite.Text);
            // The full text stays in Tooltip while the button shows only the shortened title.
            var item = new ButtonItem
            {
                Tag = favorite,
                Text = title,
                ButtonStyle = eButtonStyle.ImageAndText,
                Tooltip = favorite.Text,
                BeginGroup = true
            };

            item.Click += (sender, e) =>
            {
                var button = (ButtonItem)sender;
                var entity = button.Tag as Entity;
                // Nothing happens if the entry's type has no matching event or no one subscribed
                // to it.
                if (entity.Type == EntityType.Article && OpenArticle != null)
                {
                    OpenArticle(this, new ArticleEventArgs(entity.Id, entity.Text));
                }
                else if (entity.Type == EntityType.File && OpenFile != null)
                {
                    OpenFile(this, new FileEventArgs()
                    {
                        Id = entity.Id
                    });
                }
                else if (entity.Type == EntityType.Reference && OpenReference != null)
                {
                    OpenReference(this, new ReferenceEventArgs()
                    {
                        ReferenceId = entity.Id
                    });
                }
            };

            // set the icon and bootstrap the tooltip
            try
            {
                // Any exception from the icon lookup or tooltip setup is discarded, so the button
                // is still returned, possibly without icon or rich tooltip.
                var image = GetImageForFavorite(favorite);
                if (image != null)
                {
                    item.Image = image;
                }

                if (favorite.Type == EntityType.Article)
                {
                    SetArticleTooltip(item);
                }
            }
            catch (Exception)
            { }

            return item;
        }

        private static string ShortenTitle(string title)
        {
            // For example, "Quarterly planning review" (25 characters) becomes "Quarterly
            // plann...".
            if (title.Length > MaxFavoriteToolbarTitleLength)
            {
                title = string.Format("{0}...", title.Substring(0, MaxFavoriteToolbarTitleLength));
            }

            // Make sure any ampersands are escaped so the button isn't rendered with an incorrect access key
            if (title.Contains("&"))
            {
                // Escaping comes after truncation so a doubled "&&" is never cut in half; "R&D"
                // becomes "R&&D".
                title = title.Replace("&", "&&");
            }

            return title;
        }

        private void SetArticleTooltip(ButtonItem item)
        {
            // The tip starts with an empty header, so the handler below fills it the first time it
            // is shown.
            var tip = new SuperTooltipInfo(string.Empty, null, String.Empty, null, null, eTooltipColor.Lemon, true, false, Size.Empty);

            // The handler reads the entity from the displayed button, not from this item, so each
            // handler serves every article button. Because of the empty and null checks, only the
            // first handler that runs does the lookup; later ones find the values already set.
            superTooltip.BeforeTooltipDisplay += (s, e) =>
            {
                var entity = ((ButtonItem)e.Source).Tag as Entity;
                
                if (string.IsNullOrEmpty(e.TooltipInfo.HeaderText))
                {
                    var article = projectController.GetTermArticleById(entity.Id);

                    // If the article is not found, the header stays empty and the lookup is tried
                    // again on the next display.
                    if (article != null)
                    {
                        var headerText = article.Title;
                        if (!string.IsNullOrEmpty(article.HexColor))
                        {
                            // With a hex color, the header is wrapped in font markup and the
                            // button text takes the same color.
                            headerText = string.Format("<font color=\"{0}\"><b>{1}</b></font>", article.HexColor, headerText);
                            ((ButtonItem)e.Source).ForeColor = ArticleColor.GetColorFromHex(article.HexColor);
                        }

                        e.TooltipInfo.HeaderText = headerText;

                        // The body shows the LastModified label, then the modify date in general
                        // short format, then the user, on three lines.
                        var modifyDateText = string.Format("{0}:<br/>{1:g}<br/>{2}", MainFormStrings.LastModified, article.ModifyDate, article.ModifyUser);
                        e.TooltipInfo.BodyText = modifyDateText;
                    }
                }

                if (e.TooltipInfo.BodyImage == null)
                {
                    // A 48 by 48 preview is loaded once and kept in the tooltip until
                    // ArticleChanged clears it.
                    var image = projectController.GetArticlePreviewImage(entity.Id, 48, 48);
                    e.TooltipInfo.BodyImage = image;
                }
            };

            superTooltip.SetSuperTooltip(item, tip);
            // Clearing the plain tooltip text leaves the super tooltip as the article button's
            // only tooltip.
            item.Tooltip = null;
        }

        /// <summary>
        /// Maps the entity type to its icon resource. Other types return null, and the caller then
        /// leaves the button without an image.
        /// </summary>
        public static Bitmap GetImageForFavorite(Entity favorite)
        {
            switch (favorite.Type)
            {
                case EntityType.Article:
                    return Resources.element;
                case EntityType.File:
                    return Resources.paperclip;
                case EntityType.Reference:
                    return Resources.address_book2;
                default:
                    return null;
            }
        }
    }
}
