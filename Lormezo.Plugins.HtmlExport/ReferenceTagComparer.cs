/*
 * Orders Reference objects by their Tag values; both arguments must be Reference instances,
 * otherwise Compare throws on null.
 */
using System;
using System.Collections;
using Lormezo.Core;

namespace Lormezo.Plugins.HtmlExport
{
    class ReferenceTagComparer : IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            Reference r1 = x as Reference;
            Reference r2 = y as Reference;

            return r1.Tag.CompareTo(r2.Tag);
        }

        #endregion
    }

}
