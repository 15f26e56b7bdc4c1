/*
 * Defines the Term kind of article with its own serialized Parents, Children and MarkColorString,
 * and turns the stored colour name into a Color.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Xml.Serialization;

namespace Lormezo.Core
{
    [Serializable]
    public class TermArticle : Article
    {
        /// <summary>
        /// These fields hide the base fields of the same names, so code that holds an Article
        /// reference sees the base List&lt;string&gt; fields, not these.
        /// </summary>
        public ArrayList Parents;
        public ArrayList Children;
        public string MarkColorString;

        public TermArticle() {
            Parents = new ArrayList();
            Children = new ArrayList();
            Type = ArticleType.Term;
        }

        public Color MarkColor { 
            get {
                try {
                    // Null and "0" both mean no colour, and any exception thrown by FromName also
                    // falls back to Color.Empty.
                    if (MarkColorString != null && MarkColorString != "0") {
                        return Color.FromName(MarkColorString);
                    }
                }
                catch (Exception) {
                }

                return Color.Empty;
            }
        }

    }
}
