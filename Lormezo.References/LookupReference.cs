/*
 * A dialog for picking project references. It hosts a ReferencesGrid bound to the given project
 * controller. OK, a double click or Enter closes it with OK. The grid is refreshed when the form
 * loads, and its controller subscriptions are removed on dispose. After OK, the caller reads
 * HasSelectedReferences or SelectedReferences.
 */
namespace Lormezo.References
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using lormeZo.Service.Contracts.Data;
    using Lormezo.Core;
    using Lormezo.References.resources;

    /// <summary>
    /// Picks one or more of the project's references from a ReferencesGrid. OK, a double click or
    /// Enter closes it with DialogResult.OK; the dialog can be shown again.
    /// </summary>
    public class LookupReference : Office2007Form
    {
        private readonly ReferencesGrid referencesGrid = new ReferencesGrid();

        public LookupReference(IProjectController projectController)
        {
            Text = ReferencesStrings.AddReference;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 420);
            // Right-to-left flow places Cancel, added first, at the far right, with OK beside it.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var cancelButton = new Button { Text = ReferencesStrings.Cancel, DialogResult = DialogResult.Cancel };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            referencesGrid.Dock = DockStyle.Fill;
            Controls.Add(referencesGrid);
            Controls.Add(buttons);
            referencesGrid.ProjectController = projectController;
            referencesGrid.MultiSelect = true;
            referencesGrid.ShowContextMenu = false;
            // Assigning DialogResult closes the modal form, just as the OK button does.
            referencesGrid.DoubleClickOrEnter += (s, e) => DialogResult = DialogResult.OK;
            // Pairs with setting ProjectController: the grid's controller handlers are removed
            // once the form is disposed.
            Disposed += (s, e) => referencesGrid.UnsubscribeControllerEvents();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            referencesGrid.Refresh();
        }

        public bool HasSelectedReferences
        {
            // Comes straight from the grid, while SelectedReferences also drops null entries.
            get { return referencesGrid.HasSelectedItems; }
        }

        public List<Reference> SelectedReferences
        {
            // Null entries are dropped, and a new list is built on each read.
            get { return referencesGrid.SelectedReferences.Where(r => r != null).ToList(); }
        }
    }
}
