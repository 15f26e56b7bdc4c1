/*
 * Carries the data for an article event: either a whole Article or only an id, plus options that
 * tell the receiver how to open or position it. The entry constructors chain to the (id, tag)
 * constructor, so the entry itself travels as Tag.
 */
using System;

namespace Lormezo.Core {
    public class ArticleEventArgs : ServerEventArgs {

         /// <summary>
         /// Readonly and set only by the Article constructor, so it is null when built from an id
         /// or an entry.
         /// </summary>
         public readonly Article Article;
         public object Tag;
         public string Id;
         public string Title;
         public bool OpenEditMode;
         public bool OpenInNewWindow;
         public string ParentId;
         public int? Index;
         public int ScrollToImageNumber;
         public Version Version;

         public ArticleEventArgs() {
         }

         public ArticleEventArgs(Article article) {
            Article = article;
            Id = article != null ? article.Id : null;
            Title = article != null ? article.Title : null;
         }

         /// <summary>
         /// Names the article by id when the caller holds no Article; tag is handed on as Tag.
         /// </summary>
         public ArticleEventArgs(string id, object tag) {
            Id = id;
            Tag = tag;
         }

         /// <summary>
         /// Unlike the ArticleEntry overload, entry must not be null here, because its Id is read
         /// directly.
         /// </summary>
         public ArticleEventArgs(TermEntry entry) : this(entry.Id, entry) {
         }

         public ArticleEventArgs(lormeZo.Service.Contracts.Data.ArticleEntry entry) : this(entry != null ? entry.Id : null, entry) {
         }
    }
}
