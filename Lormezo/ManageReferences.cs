/*
 * Shows the references held by the shared ReferenceManager container in a grid, optionally
 * narrowed to one type through a toolbar combo whose first entry means all types. Add and edit
 * open EditReference dialogs and rebuild the grid only when those dialogs return OK, while delete
 * removes the selected references from the container and saves it. Making the OK/Cancel panel
 * visible turns the window into a picker: the edit action then closes it with OK, and the caller
 * reads SelectedReferences. Window size, location and grid layout are restored in the constructor
 * and written back to user settings on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TD.SandBar;
using Divelements.SandGrid;
using Divelements.SandGrid.Rendering;
using Divelements.SandGrid.Specialized;
using Lormezo.Core;
using Lormezo.resources;
using System.Collections;

namespace Lormezo
{
    /// <summary>
    /// Window for listing, filtering, grouping and editing references, which can also act as a
    /// picker. It keeps its size, position and grid layout in user settings.
    /// </summary>
    public class ManageReferences : Form
    {
        private IContainer components;
        private TD.SandBar.ToolBar toolBar1;
        private ButtonItem addButtonItem;
        private ButtonItem editButtonItem;
        private ButtonItem deleteButtonItem;
        private SandGrid referencesSandGrid;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private LabelItem labelItem1;
        /// <summary>
        /// Item 0 is the "show all" entry and item i above 0 stands for the (i-1)th entry of
        /// EditReference.ReferenceTypes, a mapping RefreshSandGrid depends on.
        /// </summary>
        private ComboBoxItem typeFilterComboBoxItem;
        private GridIntegerColumn gridIntegerColumn1;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        /// <summary>
        /// Its Visible state is both what the EnableSelection setter changes and the flag
        /// editButtonItem_Activate reads to tell picker mode from editing mode.
        /// </summary>
        private FlowLayoutPanel selectPanel;
        private Button cancelButton;
        private Button okButton;
        private Panel panel1;
        /// <summary>
        /// Kept in step with the grid's Group property, in both directions, by the constructor and
        /// by groupCheckBox_CheckedChanged.
        /// </summary>
        private CheckBox groupCheckBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageReferences));
            this.toolBar1 = new TD.SandBar.ToolBar();
            this.addButtonItem = new TD.SandBar.ButtonItem();
            this.editButtonItem = new TD.SandBar.ButtonItem();
            this.deleteButtonItem = new TD.SandBar.ButtonItem();
            this.labelItem1 = new TD.SandBar.LabelItem();
            this.typeFilterComboBoxItem = new TD.SandBar.ComboBoxItem();
            this.referencesSandGrid = new Divelements.SandGrid.SandGrid();
            this.gridColumn2 = new Divelements.SandGrid.GridColumn();
            this.gridIntegerColumn1 = new Divelements.SandGrid.Specialized.GridIntegerColumn();
            this.gridColumn3 = new Divelements.SandGrid.GridColumn();
            this.gridColumn4 = new Divelements.SandGrid.GridColumn();
            this.gridColumn5 = new Divelements.SandGrid.GridColumn();
            this.gridColumn1 = new Divelements.SandGrid.GridColumn();
            this.selectPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupCheckBox = new System.Windows.Forms.CheckBox();
            this.selectPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            this.toolBar1.AccessibleDescription = null;
            this.toolBar1.AccessibleName = null;
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.BackgroundImage = null;
            this.toolBar1.Font = null;
            this.toolBar1.Guid = new System.Guid("fc143524-93d0-4265-b882-a6772a5eb9f0");
            this.toolBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.addButtonItem,
            this.editButtonItem,
            this.deleteButtonItem,
            this.labelItem1,
            this.typeFilterComboBoxItem});
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Renderer = new TD.SandBar.Office2007Renderer();
            // 
            // addButtonItem
            // 
            this.addButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("addButtonItem.Icon")));
            this.addButtonItem.IconSize = new System.Drawing.Size(24, 24);
            resources.ApplyResources(this.addButtonItem, "addButtonItem");
            this.addButtonItem.Activate += new System.EventHandler(this.addButtonItem_Activate);
            // 
            // editButtonItem
            // 
            this.editButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("editButtonItem.Icon")));
            resources.ApplyResources(this.editButtonItem, "editButtonItem");
            this.editButtonItem.Activate += new System.EventHandler(this.editButtonItem_Activate);
            // 
            // deleteButtonItem
            // 
            this.deleteButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("deleteButtonItem.Icon")));
            resources.ApplyResources(this.deleteButtonItem, "deleteButtonItem");
            this.deleteButtonItem.Activate += new System.EventHandler(this.deleteButtonItem_Activate);
            // 
            // labelItem1
            // 
            this.labelItem1.BeginGroup = true;
            resources.ApplyResources(this.labelItem1, "labelItem1");
            // 
            // typeFilterComboBoxItem
            // 
            this.typeFilterComboBoxItem.ControlHeight = 21;
            resources.ApplyResources(this.typeFilterComboBoxItem, "typeFilterComboBoxItem");
            this.typeFilterComboBoxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeFilterComboBoxItem.MinimumControlWidth = 50;
            this.typeFilterComboBoxItem.MinimumSize = 150;
            // 
            // referencesSandGrid
            // 
            this.referencesSandGrid.AccessibleDescription = null;
            this.referencesSandGrid.AccessibleName = null;
            resources.ApplyResources(this.referencesSandGrid, "referencesSandGrid");
            this.referencesSandGrid.BackgroundImage = null;
            this.referencesSandGrid.Columns.AddRange(new Divelements.SandGrid.GridColumn[] {
            this.gridColumn2,
            this.gridIntegerColumn1,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn1});
            this.referencesSandGrid.Font = null;
            this.referencesSandGrid.GridLines = Divelements.SandGrid.GridLinesDisplayType.Horizontal;
            this.referencesSandGrid.Name = "referencesSandGrid";
            this.referencesSandGrid.Renderer = new Divelements.SandGrid.Rendering.WindowsXPRenderer();
            this.referencesSandGrid.RowHighlightType = Divelements.SandGrid.RowHighlightType.FullRow;
            this.referencesSandGrid.ShadeAlternateRows = true;
            this.referencesSandGrid.SelectionChanged += new Divelements.SandGrid.SelectionChangedEventHandler(this.referencesSandGrid_SelectionChanged);
            this.referencesSandGrid.DoubleClick += new System.EventHandler(this.editButtonItem_Activate);
            // 
            // gridColumn2
            // 
            this.gridColumn2.AllowWrap = true;
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.Width = 150;
            // 
            // gridIntegerColumn1
            // 
            resources.ApplyResources(this.gridIntegerColumn1, "gridIntegerColumn1");
            this.gridIntegerColumn1.Width = 66;
            // 
            // gridColumn3
            // 
            this.gridColumn3.ClipText = true;
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.Width = 212;
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.Width = 120;
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.Width = 140;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.Width = 66;
            // 
            // selectPanel
            // 
            this.selectPanel.AccessibleDescription = null;
            this.selectPanel.AccessibleName = null;
            resources.ApplyResources(this.selectPanel, "selectPanel");
            this.selectPanel.BackgroundImage = null;
            this.selectPanel.Controls.Add(this.cancelButton);
            this.selectPanel.Controls.Add(this.okButton);
            this.selectPanel.Font = null;
            this.selectPanel.Name = "selectPanel";
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = null;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.AccessibleDescription = null;
            this.okButton.AccessibleName = null;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackgroundImage = null;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Font = null;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.groupCheckBox);
            this.panel1.Controls.Add(this.selectPanel);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // groupCheckBox
            // 
            this.groupCheckBox.AccessibleDescription = null;
            this.groupCheckBox.AccessibleName = null;
            resources.ApplyResources(this.groupCheckBox, "groupCheckBox");
            this.groupCheckBox.BackgroundImage = null;
            this.groupCheckBox.Font = null;
            this.groupCheckBox.Name = "groupCheckBox";
            this.groupCheckBox.UseVisualStyleBackColor = true;
            this.groupCheckBox.CheckedChanged += new System.EventHandler(this.groupCheckBox_CheckedChanged);
            // 
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.referencesSandGrid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = null;
            this.Name = "ManageReferences";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.ManageReferences_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManageReferences_FormClosing);
            this.selectPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public ManageReferences()
        {
            InitializeComponent();
            typeFilterComboBoxItem.Items.Clear();
            typeFilterComboBoxItem.Items.Add(ReferencesStrings.ShowAllTypes);

            foreach (ReferenceType type in EditReference.ReferenceTypes)
            {
                // The display text is looked up by the enum value's name, and types are added in
                // ReferenceTypes order so that combo positions line up with that list.
                typeFilterComboBoxItem.Items.Add(ReferencesStrings.ResourceManager.GetString(type.ToString()));
            }

            typeFilterComboBoxItem.ComboBox.SelectedIndex = 0;
            // Attached only after SelectedIndex is set to 0, so that initial assignment does not
            // trigger a refresh. The grid is filled once, explicitly, just below.
            typeFilterComboBoxItem.ComboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);

            RefreshSandGrid();

            // The picker buttons start hidden. A caller turns them on after construction when the
            // window is used to choose references.
            EnableSelection = false;

            // Any failure while restoring saved size, position or grid layout is swallowed, so the
            // window keeps its designer defaults.
            try
            {
                this.Size = Settings.Default.ManageReferenceWindowSize;
                this.Location = Settings.Default.ManageReferenceWindowLocation;
                // A null or empty saved state means no layout was stored, so the designer column
                // setup stays in place.
                if (Settings.Default.ManageReferenceSandGridState != null
                    && Settings.Default.ManageReferenceSandGridState != String.Empty)
                {
                    this.referencesSandGrid.DeserializeState(Settings.Default.ManageReferenceSandGridState);
                }
                // Grouping is applied after DeserializeState, so the separately saved flag takes
                // precedence over whatever the layout state held.
                this.referencesSandGrid.Group = Settings.Default.ManageReferenceSandGridGroup;

            }
            catch (Exception)
            {
                
            }

            // Runs after the restore so the checkbox reflects the grid's actual grouping. Its
            // CheckedChanged handler writes the same value back to the grid.
            this.groupCheckBox.Checked = this.referencesSandGrid.Group;
        }

        void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSandGrid();
        }

        /// <summary>
        /// Rebuilds every row from the shared container on each call, with no incremental update,
        /// so it also drops rows for references removed elsewhere.
        /// </summary>
        private void RefreshSandGrid()
        {
            this.referencesSandGrid.Rows.Clear();
            ReferenceContainer references = ReferenceManager.GetInstance().References;
            // Copied into an ArrayList so the selected type can be fetched by position.
            ArrayList list = new ArrayList(EditReference.ReferenceTypes);
            bool filterByType = false;
            ReferenceType filterType = default(ReferenceType);
            if (typeFilterComboBoxItem.ComboBox.SelectedIndex > 0)
            {
                filterByType = true;
                // Combo item 0 is "show all", and items 1..n were added in EditReference.ReferenceTypes order,
                // so subtracting one maps back to the enum list. For example, SelectedIndex 2
                // gives the second of those types.
                filterType = (ReferenceType)list[typeFilterComboBoxItem.ComboBox.SelectedIndex - 1];
            }


            foreach (Reference reference in references)
            {
                // With no filter every reference gets a row; otherwise only references whose type
                // equals the chosen one do.
                if (!filterByType || reference.ReferenceType == filterType)
                {
                    ReferenceGridRow ReferenceGridRow = new ReferenceGridRow(reference, 0);
                    this.referencesSandGrid.Rows.Add(ReferenceGridRow);
                }
            }
            // The rows were just rebuilt, so edit and delete are enabled only if a selection still
            // exists.
            editButtonItem.Enabled = deleteButtonItem.Enabled = (this.referencesSandGrid.SelectedElementCount > 0);
        }

        /// <summary>
        /// A cancelled dialog leaves the grid as it was, because the rows are rebuilt only on OK.
        /// </summary>
        private void addButtonItem_Activate(object sender, EventArgs e)
        {
            EditReference er = new EditReference();
            DialogResult result = er.ShowDialog();
            if (result == DialogResult.OK)
            {
                RefreshSandGrid();
            }
        }

        /// <summary>
        /// Also handles grid double-click, which is wired to this same method.
        /// </summary>
        private void editButtonItem_Activate(object sender, EventArgs e)
        {
            // In picker mode the edit action, which grid double-click also raises, confirms the
            // selection and closes the dialog instead of opening the editor.
            if (selectPanel.Visible)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            if (this.referencesSandGrid.SelectedElementCount > 0)
            {
                // With several rows selected, only the first selected element is opened for
                // editing.
                ReferenceGridRow ReferenceGridRow = (ReferenceGridRow)this.referencesSandGrid.SelectedElements[0];
                EditReference er = new EditReference(ReferenceGridRow.Reference);
                DialogResult result = er.ShowDialog();
                if (result == DialogResult.OK)
                {
                    RefreshSandGrid();
                }
            }
        }

        /// <summary>
        /// The singular or plural prompt depends on how many rows are selected: one selected row
        /// gives DeleteReference, and three give DeleteReferences.
        /// </summary>
        private void deleteButtonItem_Activate(object sender, EventArgs e)
        {
            string prompt = ReferencesStrings.DeleteReference;
            if (this.referencesSandGrid.SelectedElementCount > 1)
            {
                prompt = ReferencesStrings.DeleteReferences;
            }
            DialogResult result = MessageBox.Show(prompt, ReferencesStrings.DeleteReferencesTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                // References are removed from the shared container, not from the grid, so the
                // stale rows stay visible until the refresh below runs.
                foreach (ReferenceGridRow ReferenceGridRow in this.referencesSandGrid.SelectedElements)
                {
                    ReferenceManager.GetInstance().References.Remove(ReferenceGridRow.Reference);
                }
                // Persisted once, after every selected reference has been removed.
                ReferenceManager.GetInstance().Save();
                RefreshSandGrid();
            }
        }

        /// <summary>
        /// Keeps edit and delete enabled exactly while at least one row is selected, the same rule
        /// RefreshSandGrid applies after a rebuild.
        /// </summary>
        private void referencesSandGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            editButtonItem.Enabled = deleteButtonItem.Enabled = (this.referencesSandGrid.SelectedElementCount > 0);
        }

        /// <summary>
        /// Write-only: showing the panel also changes what the edit button and grid double-click
        /// do.
        /// </summary>
        public bool EnableSelection
        {
            set { selectPanel.Visible = value; }
        }

        /// <summary>
        /// Write-only pass-through to the grid, so a picker caller decides whether more than one
        /// reference can be returned.
        /// </summary>
        public bool MultipleSelection
        {
            set { referencesSandGrid.AllowMultipleSelection = value; }
        }

        /// <summary>
        /// Builds a new list on each read, in grid selection order. The list is empty when nothing
        /// is selected.
        /// </summary>
        public List<Reference> SelectedReferences
        {
            get
            {
                List<Reference> references = new List<Reference>();
                foreach (ReferenceGridRow referenceGridRow in this.referencesSandGrid.SelectedElements)
                {
                    references.Add(referenceGridRow.Reference);
                }
                return references;
            }
        }

        /// <summary>
        /// Moves keyboard focus to the grid once the window is on screen.
        /// </summary>
        private void ManageReferences_Shown(object sender, EventArgs e)
        {
            this.referencesSandGrid.Focus();
        }

        /// <summary>
        /// Also runs when the constructor sets Checked from the restored grouping, which writes the
        /// same value back to the grid.
        /// </summary>
        private void groupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.referencesSandGrid.Group = this.groupCheckBox.Checked;
        }

        /// <summary>
        /// Runs on every close, including Cancel in picker mode, so the current size, position and
        /// serialized grid layout are always stored. The grouping flag is not written here.
        /// </summary>
        private void ManageReferences_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.ManageReferenceWindowSize = this.Size;
            Settings.Default.ManageReferenceWindowLocation = this.Location;
            Settings.Default.ManageReferenceSandGridState = this.referencesSandGrid.SerializeState();
            Settings.Default.Save();
        }
    }
}
