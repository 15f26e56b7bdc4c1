/*
 * A dialog for picking project files. It hosts a FilesGrid bound to the given project controller.
 * A double click or Enter in the grid, or the OK button, closes the form with OK. The grid is
 * filled when the form loads, and its controller subscriptions are removed when the form is
 * disposed. The caller reads SelectedFiles after OK.
 */
namespace Lormezo.CommonControls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Lormezo.CommonControls.Controls;
    using Lormezo.CommonControls.resources;
    using Lormezo.Core;
    using File = Lormezo.Core.Serialization.File;

    /// <summary>
    /// Picks one or more of the project's files from a FilesGrid. OK, a double click or Enter
    /// closes it with DialogResult.OK.
    /// </summary>
    public class LookupFile : Office2007Form
    {
        private readonly FilesGrid filesGrid = new FilesGrid();

        public LookupFile(IProjectController projectController)
        {
            Text = CommonControlsStrings.BrowseFile;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 400);
            // With right-to-left flow, the first control added sits at the far right. Cancel ends
            // up rightmost, with OK to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            filesGrid.Dock = DockStyle.Fill;
            Controls.Add(filesGrid);
            Controls.Add(buttons);
            filesGrid.ProjectController = projectController;
            filesGrid.MultiSelect = true;
            filesGrid.ShowContextMenu = false;
            // Setting DialogResult on a modally shown form closes it. This gives double click and
            // Enter the same effect as OK.
            filesGrid.DoubleClickOrEnter += (s, e) => DialogResult = DialogResult.OK;
            // Pairs with setting ProjectController: the grid's controller event handlers are
            // removed once the form is disposed.
            Disposed += (s, e) => filesGrid.UnsubscribeControllerEvents();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            filesGrid.Refresh(true);
        }

        public List<File> SelectedFiles
        {
            // Null entries are dropped. Each read builds a new list.
            get { return filesGrid.SelectedFiles.Where(f => f != null).ToList(); }
        }
    }
}
