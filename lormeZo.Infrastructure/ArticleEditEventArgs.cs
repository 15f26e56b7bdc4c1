/*
 * Event data naming the edited Article, with a free Tag object and flags saying whether its
 * attachments or images changed.
 */
using System;
using Lormezo.Core;

namespace lormeZo.Infrastructure
{
    public class ArticleEditEventArgs : EventArgs
    {
        public readonly Article Article;
        public object Tag;
        public bool AttachmentsChanged;
        public bool ImagesChanged;

        public ArticleEditEventArgs(Article article)
        {
            Article = article;
        }
    }
}
