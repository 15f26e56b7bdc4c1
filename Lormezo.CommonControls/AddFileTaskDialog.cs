/*
 * Two static dialogs each show a DotNetBar task dialog with two command links and a Cancel button,
 * then turn the result into a small result object. The ShowDialog here asks whether to add a file
 * as a copy or as a link. Each command closes the dialog with its own custom code. After the
 * blocking Show call returns, that code is mapped to DialogResult.OK plus a Mode. Anything else
 * becomes Cancel.
 */
namespace Lormezo.CommonControls
{
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Lormezo.CommonControls.Properties;
    using Lormezo.CommonControls.resources;

    /// <summary>
    /// Mode is meaningful only when DialogResult is OK.
    /// </summary>
    public class AddFileTaskDialogResult
    {
        public DialogResult DialogResult { get; set; }
        public AddFileMode Mode { get; set; }
    }

    /// <summary>
    /// Asks whether a file is added as a copy or as a link.
    /// </summary>
    public class AddFileTaskDialog
    {
        /// <summary>
        /// Blocks until the task dialog closes. Only the file name part of filename is shown, so
        /// "C:\docs\a.pdf" appears as "a.pdf".
        /// </summary>
        public static AddFileTaskDialogResult ShowDialog(string filename)
        {
            var res = new AddFileTaskDialogResult();

            var commandCopy = new Command()
            {
                Text = CommonControlsStrings.AddFileCopyCommandText,
                Image = Resources.copy
            };
            // Closing with Custom1 is what marks the copy choice. The mapping below relies on
            // Custom1 and Custom2 staying tied to these two commands.
            commandCopy.Executed += (s, e) => TaskDialog.Close(eTaskDialogResult.Custom1);

            var commandLink = new Command()
            {
                Text = CommonControlsStrings.AddFileLinkCommandText,
                Image = Resources.document_link
            };
            commandLink.Executed += (s, e) => TaskDialog.Close(eTaskDialogResult.Custom2);

            var info = new TaskDialogInfo(CommonControlsStrings.AddAttachmentTitle,
                    eTaskDialogIcon.Question,
                    CommonControlsStrings.AddFileHeader,
                    System.IO.Path.GetFileName(filename) + "\n\n" + CommonControlsStrings.AddFileText,
                    eTaskDialogButton.Cancel,
                    eTaskDialogBackgroundColor.Default,
                    null,
                    new Command[] { commandCopy, commandLink },
                    null);

            var result = TaskDialog.Show(info);

            if (result == eTaskDialogResult.Custom1 || result == eTaskDialogResult.Custom2)
            {
                res.DialogResult = DialogResult.OK;
                // Custom1 means Copy and Custom2 means Link.
                res.Mode = result == eTaskDialogResult.Custom1 ? AddFileMode.Copy : AddFileMode.Link;
            }
            else
            {
                // The Cancel button and any other way of closing end here. Mode keeps its default
                // value.
                res.DialogResult = DialogResult.Cancel;
            }

            return res;
        }
    }
}
