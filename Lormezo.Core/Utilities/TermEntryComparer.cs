/*
 * Sorts term entries by title without regard to case, comparing by the current thread's culture.
 */
using System.Collections.Generic;

namespace Lormezo.Core.Utilities
{
    public class TermEntryComparer : IComparer<TermEntry>
    {
        #region IComparer<TermEntry> Members

        int IComparer<TermEntry>.Compare(TermEntry x, TermEntry y)
        {
            System.Collections.CaseInsensitiveComparer comparer = new System.Collections.CaseInsensitiveComparer();
            return comparer.Compare(x.Title, y.Title);
        }

        #endregion
    }
}
