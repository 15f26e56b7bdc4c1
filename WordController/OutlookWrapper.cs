/*
 * Opens a new Outlook message for the user and checks whether Outlook is registered, reaching
 * Outlook only through late-bound COM calls resolved at run time.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace WordController
{
    public class OutlookWrapper
    {
        public OutlookWrapper() : base()
        {
        }

        /// <summary>
        /// Gets an Outlook.Application object by its ProgID, creates an item of kind 0, sets the
        /// subject and the body, then calls Display, which shows the draft without sending it.
        /// Because vMessage goes into HTMLBody, any markup in it is rendered.
        /// </summary>
        public static void OpenMail(string vSubject, string vMessage)
        {
            var outlook = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("Outlook.Application", ""));
            var mail = RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(outlook, null, "CreateItem", new object[] {0}, null, null, null));
            NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(mail), null, "Subject", new object[] {vSubject}, null, null);
            NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(mail), null, "HTMLBody", new object[] {vMessage}, null, null);
            NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(mail), null, "Display", new object[0], null, null, null, true);
            mail = null;
            outlook = null;
        }


        /// <summary>
        /// Outlook counts as installed when an Outlook.Application key exists under
        /// HKEY_CLASSES_ROOT; the key is closed only when it was opened.
        /// </summary>
        public static bool IsOutlookInstalled()
        {
            bool functionReturnValue;
            RegistryKey oMS = Registry.ClassesRoot;
            RegistryKey oAp = oMS.OpenSubKey("Outlook.Application");
            if ((oAp == null))
            {
                functionReturnValue = false;
            }
            else
            {
                functionReturnValue = true;
            }

            if (oAp != null)
            {
                oAp.Close();
            }
            return functionReturnValue;
        }
    }
}
