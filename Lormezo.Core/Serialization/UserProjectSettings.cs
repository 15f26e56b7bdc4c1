/*
 * Holds per-user settings for one project as public fields and properties, mainly two
 * most-recent-first lists. The viewed-entity list is capped by the MaxBrowserHistoryEntries
 * application setting and announced through RecentlyViewedChanged. The looked-up article id list
 * is capped at 20 and raises no event. Each AddRecent overload maps its item to an entity type, id
 * and display text, then calls AddRecentlyViewed. Event argument types are declared here too: a
 * base with remote-event and foreign-client data, an article variant adding id and title, and an
 * empty project variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lormezo.Core.Properties;

namespace Lormezo.Core.Serialization
{
    /// <summary>
    /// Per-user browsing history for one project: most recent first, with no duplicates.
    /// </summary>
    [Serializable]
    public class UserProjectSettings
    {
        /// <summary>
        /// Cap for the looked-up id list; the viewed list uses an application setting instead.
        /// </summary>
        private const int MaxRecentlyLookedUpArticleIds = 20;

        /// <summary>
        /// Both lists start empty here. The projectId constructor chains to this one, so they are
        /// set in either case.
        /// </summary>
        public UserProjectSettings()
        {
            this.RecentlyViewed = new List<Entity>();
            RecentlyLookedUpArticleIds = new List<string>();
        }
        
        public UserProjectSettings(string projectId)
            : this()
        {
            this.ProjectId = projectId;
        }

        public string ProjectId;
        /// <summary>
        /// Public mutable list; changing it directly raises no RecentlyViewedChanged.
        /// </summary>
        public List<Entity> RecentlyViewed;
        public List<string> RecentlyLookedUpArticleIds { get; set; }
        public bool SpellAsYouType;
        public bool EnableHyphenation;

        public event EventHandler RecentlyViewedChanged;

        public void AddRecentArticle(Article article)
        {
            AddRecentlyViewed(EntityType.Article, article.Id, article.Title);
        }

        public void AddRecentArticle(lormeZo.Service.Contracts.Data.ArticleEntry entry)
        {
            AddRecentlyViewed(EntityType.Article, entry.Id, entry.Title);
        }

        public void AddRecentArticle(TermEntry entry)
        {
            AddRecentlyViewed(EntityType.Article, entry.Id, entry.Title);
        }

        public void AddRecentFile(Serialization.File file)
        {
            AddRecentlyViewed(EntityType.File, file.Id, file.Filename);
        }

        public void AddRecentReference(Reference reference)
        {
            AddRecentlyViewed(EntityType.Reference, reference.Id, reference.ShortTitle);
        }

        /// <summary>
        /// Re-adding an existing item moves it to the front instead of duplicating it; the oldest
        /// entries are dropped beyond the configured limit.
        /// </summary>
        public void AddRecentlyViewed(EntityType type, string id, string text)
        {
            // When the item already exists, the changed event fires twice: once for the removal
            // and once for the insert.
            RemoveRecentlyViewed(type, id);
            // The newest item goes to the front, so trimming removes from the end. With a limit of
            // 3 and [B, C, D], adding A gives [A, B, C]; adding C next gives [C, A, B].
            RecentlyViewed.Insert(0, new Entity(type, id, text));
            while (RecentlyViewed.Count > Settings.Default.MaxBrowserHistoryEntries)
            {
                RecentlyViewed.RemoveAt(RecentlyViewed.Count - 1);
            }
            OnRecentlyViewedChanged();
        }

        public void RemoveRecentlyViewed(EntityType type, string id)
        {
            // Matches on both id and type, so a file and a reference with the same id are separate
            // entries.
            Entity remove = RecentlyViewed.FirstOrDefault(f => f.Id == id && f.Type == type);
            if (remove != null)
            {
                RecentlyViewed.Remove(remove);
                OnRecentlyViewedChanged();
            }
        }

        private void OnRecentlyViewedChanged()
        {
            // Raises the event only when a handler is attached; handlers receive this settings
            // object as sender.
            if (RecentlyViewedChanged != null)
            {
                RecentlyViewedChanged(this, EventArgs.Empty);
            }
        }

        public void RenameRecentArticle(string articleId, string newTitle)
        {
            // Only article entries are renamed; a file or reference with the same id keeps its
            // text.
            Entity entity = RecentlyViewed.FirstOrDefault(f => f.Id == articleId && f.Type == EntityType.Article);
            if (entity != null)
            {
                entity.Text = newTitle;
            }
            // The event fires even if the article is not in the history.
            OnRecentlyViewedChanged();
        }

        /// <summary>
        /// Same most-recent-first rule as RecentlyViewed, capped at 20 ids and raising no event.
        /// </summary>
        public void AddRecentlyLookedUp(string articleId)
        {
            // For example, ids [a, b] plus b give [b, a].
            RemoveRecentlyLookedUp(articleId);
            RecentlyLookedUpArticleIds.Insert(0, articleId);
            while (RecentlyLookedUpArticleIds.Count > MaxRecentlyLookedUpArticleIds)
            {
                RecentlyLookedUpArticleIds.RemoveAt(RecentlyLookedUpArticleIds.Count - 1);
            }
        }

        public void RemoveRecentlyLookedUp(string articleId)
        {
            // Remove takes out only the first occurrence. A list built only through
            // AddRecentlyLookedUp never holds more than one copy.
            if (RecentlyLookedUpArticleIds.Contains(articleId))
            {
                RecentlyLookedUpArticleIds.Remove(articleId);
            }
        }
    }
}

namespace Lormezo.Core
{
    public class ServerEventArgs : EventArgs
    {
        public bool IsRemoteEvent { get; set; }
        public bool IsForeignClient { get; set; }
        public string ForeignUserId { get; set; }
    }

    public class ArticleChangedEventArgs : ServerEventArgs
    {
        public ArticleChangedEventArgs()
        {
        }
        
        public ArticleChangedEventArgs(string articleId, string articleTitle)
        {
            this.Id = articleId;
            this.Title = articleTitle;
        }
        public string Id { get; set; }
        public string Title { get; set; }
    }

    public class ProjectChangedEventArgs : ServerEventArgs
    {
    }
}
