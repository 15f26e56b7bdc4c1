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
        /// method returns.
        /// </summary>
        public static void EnsureUiThread(this Control control, Action method, CultureInfo cultureInfo = null)
        {
            MethodInvoker invoker = () =>
            {
                method();
            };
            
            if (control.InvokeRequired)
            {
                // The culture is applied to the calling thread, before the marshalled call.
                if (cultureInfo != null)
                {
                    Thread.CurrentThread.CurrentUICulture = 
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                }
                
                // Invoke is synchronous, so exceptions thrown by method surface in the caller.
                control.Invoke(invoker);
            }
            else
                invoker();
        }
    }
}
