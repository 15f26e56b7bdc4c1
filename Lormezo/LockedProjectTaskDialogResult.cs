/*
 * Carries the dialog outcome: whether the user went on and which lock mode they chose.
 */
using System.Windows.Forms;

namespace Lormezo
{
    public class LockedProjectTaskDialogResult
    {
        public DialogResult DialogResult { get; set; }
        public LockedProjectMode Mode { get; set; }
    }

    public enum LockedProjectMode { Readonly, Unlock }
}
