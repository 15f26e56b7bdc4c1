/*
 * Event data for a change to a term's hierarchy: the term, whether its parents or children
 * changed, and both lists from before.
 */
using System;
using System.Collections;
using Lormezo.Core;

namespace lormeZo.Infrastructure
{
    public class TermHierarchyEventArgs : EventArgs
    {
        public Article Term;
        /// <summary>
        /// These initial values are always replaced, since the only constructor assigns every
        /// field.
        /// </summary>
        public bool ParentsChanged = false;
        public bool ChildrenChanged = false;
        public ArrayList ParentsBefore = null;
        public ArrayList ChildrenBefore = null;

        public TermHierarchyEventArgs(Article term, bool parentsChanged,
            bool childrenChanged, ArrayList parentsBefore, ArrayList childrenBefore)
        {
            Term = term;
            ParentsBefore = parentsBefore;
            ParentsChanged = parentsChanged;
            ChildrenBefore = childrenBefore;
            ChildrenChanged = childrenChanged;
        }
    }
}
