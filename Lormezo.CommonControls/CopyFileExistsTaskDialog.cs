/*
 * Asks through a task dialog what to do when a copied file's name is already taken. Two commands
 * close the dialog with Custom1 (replace) or Custom2 (keep both under a new name). The static
 * ShowDialog blocks on TaskDialog.Show, then maps that code to DialogResult.OK and the Override
 * flag, and anything else to Cancel.
 */
namespace Lormezo.CommonControls
{
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Lormezo.CommonControls.Properties;
    using Lormezo.CommonControls.resources;

    /// <summary>
    /// Override is meaningful only when DialogResult is OK: true replaces the existing file,
    /// false keeps both.
    /// </summary>
    public class CopyFileExistsTaskDialogResult
    {
        public DialogResult DialogResult { get; set; }
        public bool Override { get; set; }
    }

    /// <summary>
    /// Asks what to do when a copied file's name is already taken in the project.
    /// </summary>
    public class CopyFileExistsTaskDialog
    {
        /// <summary>
        /// filename is the full name put into the message text. From newFilename only the file name
        /// part is shown, inside the rename command's caption.
        /// </summary>
        public static CopyFileExistsTaskDialogResult ShowDialog(string filename, string newFilename)
        {
            var res = new CopyFileExistsTaskDialogResult();

            var commandOverride = new Command()
            {
                Text = CommonControlsStrings.CopyFileOverrideCommandText,
                Image = Resources.save_as
            };
            commandOverride.Executed += (s, e) => TaskDialog.Close(eTaskDialogResult.Custom1);

            var commandRename = new Command()
            {
                Text = CommonControlsStrings.CopyFileRenameCommandText + " (" + System.IO.Path.GetFileName(newFilename) + ")",
                Image = Resources.copy
            };
            commandRename.Executed += (s, e) => TaskDialog.Close(eTaskDialogResult.Custom2);

            var info = new TaskDialogInfo(CommonControlsStrings.CopyFileTitle,
                    eTaskDialogIcon.Question,
                    CommonControlsStrings.CopyFileHeader,
                    string.Format(CommonControlsStrings.CopyAttachmentFileExists, filename),
                    eTaskDialogButton.Cancel,
                    eTaskDialogBackgroundColor.Default,
                    null,
                    new Command[] { commandOverride, commandRename },
                    null);

            var result = TaskDialog.Show(info);

            if (result == eTaskDialogResult.Custom1 || result == eTaskDialogResult.Custom2)
            {
                res.DialogResult = DialogResult.OK;
                // Override is true only for Custom1, the replace command. Custom2 leaves it false,
                // which means keep both files.
                res.Override = result == eTaskDialogResult.Custom1;
            }
            else
            {
                // Override stays false here. The Cancel button and closing the dialog both land in
                // this branch.
                res.DialogResult = DialogResult.Cancel;
            }

            return res;
        }
    }
}
