namespace Lormezo.CommonControls
{
    using System;
    using System.Windows.Forms;
    using Lormezo.Core;
    using lormeZo.Infrastructure;

    /// <summary>
    /// Common base of the grids that show the project's items: the controller, the first-refresh
    /// flag, one lock shared by all grids, and the double-click-or-Enter event.
    /// </summary>
    public class BaseGrid : UserControl
    {
        protected static object refreshLock = new object();
        protected IProjectController projectController;
        protected bool firstTimeRefreshDone;

        public event EventHandler DoubleClickOrEnter;

        /// <summary>
        /// Clears the flag so the next Refresh loads again; subclasses clear their views first.
        /// </summary>
        public virtual void Reset()
        {
            firstTimeRefreshDone = false;
        }

        protected virtual void OnSelectionChanged()
        {
        }

        protected void OnDoubleClickOrEnter()
        {
            if (DoubleClickOrEnter != null)
            {
                DoubleClickOrEnter(this, EventArgs.Empty);
            }
        }

        protected void EnsureUiThread(Action method)
        {
            ExtensionMethods.EnsureUiThread(this, method);
        }
    }
}
