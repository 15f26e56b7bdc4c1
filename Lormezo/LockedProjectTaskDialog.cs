/*
 * Shows a task dialog that names a locked project and a user, and offers two commands: open the
 * project read-only or remove the lock. Each command closes the dialog with its own custom result
 * code. ShowDialog turns that code into a plain DialogResult plus a LockedProjectMode for the
 * caller.
 */
using DevComponents.DotNetBar;
using Lormezo.resources;
using System.Windows.Forms;

namespace Lormezo
{
    public class LockedProjectTaskDialog
    {
        public static LockedProjectTaskDialogResult ShowDialog(string projectTitle, string user)
        {
            var res = new LockedProjectTaskDialogResult();

            var commandReadOnly = new Command()
            {
                Text = ProjectString.LockedProjectReadOnly,
                Image = Properties.Resources.lock_close
            };
            // Custom1 stands for the read-only choice; the mapping at the end depends on this
            // pairing.
            commandReadOnly.Executed += (s, e) => TaskDialog.Close(eTaskDialogResult.Custom1);

            var commandOverwrite = new Command()
            {
                Image = Properties.Resources.lock_open,
                Text = ProjectString.LockedProjectRemoveLock
            };
            // Custom2 is never tested by name: any result that is neither Cancel nor Custom1
            // becomes Unlock.
            commandOverwrite.Executed += (s, e) => TaskDialog.Close(eTaskDialogResult.Custom2);
                    
            var commands = new Command[] { commandReadOnly, commandOverwrite };
            var info = new TaskDialogInfo(ProjectString.LockedProjectTitle,
                    eTaskDialogIcon.Information,
                    ProjectString.LockedProjectHeader,
                    string.Format(ProjectString.LockedProjectText, projectTitle, user),
                    eTaskDialogButton.Cancel,
                    eTaskDialogBackgroundColor.Default,
                    null,
                    commands,
                    null,
                    null,
                    null);

            var result = TaskDialog.Show(info);

            // On Cancel, Mode keeps its default value Readonly, so callers must check DialogResult
            // before reading Mode.
            if (result == eTaskDialogResult.Cancel)
                res.DialogResult = DialogResult.Cancel;
            else
            {
                res.DialogResult = DialogResult.OK;
                res.Mode = result == eTaskDialogResult.Custom1 ? 
                    LockedProjectMode.Readonly : 
                    LockedProjectMode.Unlock;
            }
               

            return res;
        }

      
    }
}
