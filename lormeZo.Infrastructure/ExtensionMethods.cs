using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace lormeZo.Infrastructure
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Runs method on the control's UI thread. From a worker thread the call blocks until
        /// method returns. A control with no window handle anywhere up its parents runs method on the
        /// calling thread, as InvokeRequired answers under .NET.
        /// </summary>
        public static void EnsureUiThread(this Control control, Action method, CultureInfo cultureInfo = null)
        {
            MethodInvoker invoker = () =>
            {
                CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
                CultureInfo previousUiCulture = Thread.CurrentThread.CurrentUICulture;
                if (cultureInfo != null)
                {
                    Thread.CurrentThread.CurrentUICulture = 
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                }
                try
                {
                    method();
                }
                finally
                {
                    if (cultureInfo != null)
                    {
                        Thread.CurrentThread.CurrentCulture = previousCulture;
                        Thread.CurrentThread.CurrentUICulture = previousUiCulture;
                    }
                }
            };
            
            Control owner = control;
            while (!owner.IsHandleCreated && owner.Parent != null)
                owner = owner.Parent;

            if (control.InvokeRequired && owner.IsHandleCreated)
            {
                // The culture is applied on the UI thread, inside the marshalled call.
                // Invoke is synchronous, so exceptions thrown by method surface in the caller.
                control.Invoke(invoker);
            }
            else
                invoker();
        }
    }
}
