/*
 * Shows a DotNetBar task dialog with two command links and a Cancel button, then maps the user's
 * choice onto a TargetDirectoryTaskDialogResult. Each command closes the dialog with its own
 * custom result: Custom1 means delete and Custom2 means keep.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormezo.Plugins.FolderExport.resources;

namespace Lormezo.Plugins.FolderExport
{
    /// <summary>
    /// Delete is meaningful only when DialogResult is OK: true empties the target folder first,
    /// false writes into it as it is.
    /// </summary>
    public class TargetDirectoryTaskDialogResult
    {
        /// <summary>
        /// OK when either command was chosen, Cancel otherwise.
        /// </summary>
        public DialogResult DialogResult { get; set; }
        public bool Delete { get; set; }
    }

    /// <summary>
    /// Asks what to do with a target folder that is not empty.
    /// </summary>
    public class TargetDirectoryTaskDialog
    {
        public static TargetDirectoryTaskDialogResult ShowDialog(string path)
        {
            var res = new TargetDirectoryTaskDialogResult();

            var commandDelete = new Command() { Text = FolderExportStrings.TargetDirDeleteCommandText };
            // These custom codes must match the check after TaskDialog.Show, which turns Custom1
            // into Delete = true.
            commandDelete.Executed += (s, e) => TaskDialog.Close(eTaskDialogResult.Custom1);

            var commandKeep = new Command() { Text = FolderExportStrings.TargetDirKeepCommandText };
            commandKeep.Executed += (s, e) => TaskDialog.Close(eTaskDialogResult.Custom2);

            // The path fills {0} of the not-empty message.
            var info = new TaskDialogInfo(FolderExportStrings.PluginName,
                    eTaskDialogIcon.Question,
                    FolderExportStrings.TargetDirHeader,
                    string.Format(FolderExportStrings.TargetDirNotEmpty, path),
                    eTaskDialogButton.Cancel,
                    eTaskDialogBackgroundColor.Default,
                    null,
                    new Command[] { commandDelete, commandKeep },
                    null);

            var result = TaskDialog.Show(info);

            // Any other result, such as Cancel, counts as a cancel.
            if (result == eTaskDialogResult.Custom1 || result == eTaskDialogResult.Custom2)
            {
                res.DialogResult = DialogResult.OK;
                res.Delete = result == eTaskDialogResult.Custom1;
            }
            else
            {
                // Delete keeps its default of false on cancel, so callers must check DialogResult
                // first.
                res.DialogResult = DialogResult.Cancel;
            }

            return res;
        }
    }
}
