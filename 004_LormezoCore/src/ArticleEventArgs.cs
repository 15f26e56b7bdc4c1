using System;

namespace Lormezo.Core {
    public class ArticleEventArgs : EventArgs {

         public readonly Article Article;
         public object Tag;

         public ArticleEventArgs(Article article) {
            Article = article;
         }
    }
}
