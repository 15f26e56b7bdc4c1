/*
 * Orders term or article ids by the names their controller looks up for them. The constructor used
 * decides which controller is set: the domain controller is asked when it is set, and the project
 * controller otherwise. The generic Compare forwards to the non-generic one, so both give the same
 * ordering.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lormezo.Core.Utilities
{
    public class TermNameComparer : IComparer, IComparer<string>
    {
        private DomainController domainController;
        private IProjectController projectController;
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

            // Both ids are resolved through the same controller, so names from the two sources are
            // never compared with each other.
            String textX = domainController != null ? domainController.GetTermNameById(x.ToString()) : projectController.GetArticleTitleById(x.ToString());
            String textY = domainController != null ? domainController.GetTermNameById(y.ToString()) : projectController.GetArticleTitleById(y.ToString());


            // The parameterless CaseInsensitiveComparer follows the current thread culture, so the
            // resulting order can vary with that culture.
            System.Collections.CaseInsensitiveComparer comparer = new System.Collections.CaseInsensitiveComparer();
            return comparer.Compare(textX, textY);
        }

        #endregion

        public int Compare(string x, string y)
        {
            return ((IComparer)this).Compare(x, y);
        }

        public TermNameComparer(IProjectController controller)
        {
            this.projectController = controller;
        }

        public TermNameComparer(DomainController controller)
        {
            this.domainController = controller;
        }

    }
}
