using System;
using System.Collections;
using System.Collections.Generic;

namespace Lormezo.Core.Utilities
{
    public class TermNameComparer : IComparer
    {
        private DomainController domainController;
        #region IComparer Members

        /// <summary>
        /// Compares term ids by their looked-up names, ignoring case. Null ids sort first. Any
        /// object works as an id through ToString.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            if ((x == null) && (y == null)) return 0;
            if ((x == null)) return -1;
            if ((y == null)) return 1;

            String textX = domainController.GetTermNameById(x.ToString());
            String textY = domainController.GetTermNameById(y.ToString());


            System.Collections.CaseInsensitiveComparer comparer = new System.Collections.CaseInsensitiveComparer();
            return comparer.Compare(textX, textY);
        }

        #endregion

        public TermNameComparer(DomainController controller)
        {
            this.domainController = controller;
        }

    }
}
