/*
 * A Windows Forms dialog that edits one bibliographic reference in place, or creates a new one
 * when opened without a reference. The constructors fill the type list and the autocomplete
 * suggestions from the shared reference list, then copy a given reference's values into the
 * controls while suspendTagUpdate keeps the tag from being regenerated. Choosing a type rebuilds
 * which field panels are shown and relabels the panels that several types share. Edits to author,
 * title, year or either date regenerate the tag through the reference manager. OK copies every
 * control back into the reference, whether its panel is shown or not, adding a new reference to
 * the shared list first, and then saves the whole list.
 */
namespace Lormezo {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using Lormezo.Core;

    using Lormezo.resources;

    /// <summary>
    /// The edited object is held in _reference and exposed by the Reference property. Because
    /// okButton has DialogResult OK, a dialog opened with ShowDialog closes once okButton_Click
    /// returns.
    /// </summary>
    public class EditReference : Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel itemsPanel;
        private System.Windows.Forms.FlowLayoutPanel itemsFlowLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.FlowLayoutPanel authorPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox authorTextBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.FlowLayoutPanel yearPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown yearUpDown;
        private System.Windows.Forms.FlowLayoutPanel titlePanel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.FlowLayoutPanel secondaryTitlePanel;
        private System.Windows.Forms.Label secondaryTitleLabel;
        private System.Windows.Forms.TextBox secondaryTitletextBox;
        private System.Windows.Forms.FlowLayoutPanel publisherPanel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox publisherTextBox;
        private System.Windows.Forms.FlowLayoutPanel cityPanel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox cityTextBox;
        private System.Windows.Forms.FlowLayoutPanel volumePanel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox volumeTextBox;
        private System.Windows.Forms.FlowLayoutPanel pagesPanel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox pagesTextBox;
        private System.Windows.Forms.FlowLayoutPanel editionPanel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox editionTextBox;
        private System.Windows.Forms.FlowLayoutPanel isbnPanel;
        private System.Windows.Forms.Label isbnLabel;
        private System.Windows.Forms.TextBox isbnTextBox;
        private System.Windows.Forms.FlowLayoutPanel urlPanel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox urlTextBox;
        private System.Windows.Forms.FlowLayoutPanel accessDatePanel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker accessDateTimePicker;
        private System.Windows.Forms.FlowLayoutPanel numberPanel;
        private System.Windows.Forms.Label numberLabel;
        private System.Windows.Forms.TextBox numberTextBox;
        private System.Windows.Forms.FlowLayoutPanel datePanel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tagTextBox;

        /// <summary>
        /// This is null for a new reference until okButton_Click creates one. An existing reference
        /// is changed in place, and only by OK, so Cancel leaves it exactly as it was.
        /// </summary>
        private Reference _reference;

        /// <summary>
        /// While this is true, UpdateTag returns at once. It is raised only around code that fills
        /// controls programmatically, so the change events that filling raises do not rewrite the
        /// tag.
        /// </summary>
        private bool suspendTagUpdate;

        /// <summary>
        /// The types this program's reference screens offer: those after Undefined, Book first (the
        /// ones before it are the newer generation's).
        /// </summary>
        internal static readonly ReferenceType[] ReferenceTypes = Array.FindAll((ReferenceType[])Enum.GetValues(typeof(ReferenceType)), t => t > ReferenceType.Undefined);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The container is disposed only on an explicit Dispose, when disposing is true, and
            // never from the finalizer path.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-row table: the type chooser in row 0, the field panels in row 1, and the
        /// tag box with Cancel and OK in row 2. Most text, sizes and positions come from the form's
        /// resources through ApplyResources, so layout changes belong there. Author, title, year
        /// and both date pickers are wired to handlers that reach UpdateTag; the secondary title,
        /// the tag box and the other fields are not. The year spinner accepts 1000 to 3000, and
        /// Escape acts as Cancel.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditReference));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.itemsPanel = new System.Windows.Forms.Panel();
            this.itemsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.authorPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.authorTextBox = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.yearPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.yearUpDown = new System.Windows.Forms.NumericUpDown();
            this.titlePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.secondaryTitlePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.secondaryTitleLabel = new System.Windows.Forms.Label();
            this.secondaryTitletextBox = new System.Windows.Forms.TextBox();
            this.publisherPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.publisherTextBox = new System.Windows.Forms.TextBox();
            this.cityPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.cityTextBox = new System.Windows.Forms.TextBox();
            this.volumePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.volumeTextBox = new System.Windows.Forms.TextBox();
            this.pagesPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.pagesTextBox = new System.Windows.Forms.TextBox();
            this.editionPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.editionTextBox = new System.Windows.Forms.TextBox();
            this.isbnPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.isbnLabel = new System.Windows.Forms.Label();
            this.isbnTextBox = new System.Windows.Forms.TextBox();
            this.urlPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.urlTextBox = new System.Windows.Forms.TextBox();
            this.accessDatePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.accessDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.numberPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.numberLabel = new System.Windows.Forms.Label();
            this.numberTextBox = new System.Windows.Forms.TextBox();
            this.datePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label15 = new System.Windows.Forms.Label();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.tagTextBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.itemsPanel.SuspendLayout();
            this.itemsFlowLayoutPanel.SuspendLayout();
            this.authorPanel.SuspendLayout();
            this.yearPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.yearUpDown)).BeginInit();
            this.titlePanel.SuspendLayout();
            this.secondaryTitlePanel.SuspendLayout();
            this.publisherPanel.SuspendLayout();
            this.cityPanel.SuspendLayout();
            this.volumePanel.SuspendLayout();
            this.pagesPanel.SuspendLayout();
            this.editionPanel.SuspendLayout();
            this.isbnPanel.SuspendLayout();
            this.urlPanel.SuspendLayout();
            this.accessDatePanel.SuspendLayout();
            this.numberPanel.SuspendLayout();
            this.datePanel.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.itemsPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // itemsPanel
            // 
            this.itemsPanel.AccessibleDescription = null;
            this.itemsPanel.AccessibleName = null;
            resources.ApplyResources(this.itemsPanel, "itemsPanel");
            this.itemsPanel.BackgroundImage = null;
            this.itemsPanel.Controls.Add(this.itemsFlowLayoutPanel);
            this.itemsPanel.Font = null;
            this.itemsPanel.Name = "itemsPanel";
            // 
            // itemsFlowLayoutPanel
            // 
            this.itemsFlowLayoutPanel.AccessibleDescription = null;
            this.itemsFlowLayoutPanel.AccessibleName = null;
            resources.ApplyResources(this.itemsFlowLayoutPanel, "itemsFlowLayoutPanel");
            this.itemsFlowLayoutPanel.BackgroundImage = null;
            this.itemsFlowLayoutPanel.Controls.Add(this.authorPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.yearPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.titlePanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.secondaryTitlePanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.publisherPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.cityPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.volumePanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.pagesPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.editionPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.isbnPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.urlPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.accessDatePanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.numberPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.datePanel);
            this.itemsFlowLayoutPanel.Font = null;
            this.itemsFlowLayoutPanel.Name = "itemsFlowLayoutPanel";
            // 
            // authorPanel
            // 
            this.authorPanel.AccessibleDescription = null;
            this.authorPanel.AccessibleName = null;
            resources.ApplyResources(this.authorPanel, "authorPanel");
            this.authorPanel.BackgroundImage = null;
            this.authorPanel.Controls.Add(this.label2);
            this.authorPanel.Controls.Add(this.authorTextBox);
            this.authorPanel.Controls.Add(this.button1);
            this.authorPanel.Font = null;
            this.authorPanel.Name = "authorPanel";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // authorTextBox
            // 
            this.authorTextBox.AccessibleDescription = null;
            this.authorTextBox.AccessibleName = null;
            resources.ApplyResources(this.authorTextBox, "authorTextBox");
            this.authorTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.authorTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.authorTextBox.BackgroundImage = null;
            this.authorTextBox.Font = null;
            this.authorTextBox.Name = "authorTextBox";
            this.authorTextBox.TextChanged += new System.EventHandler(this.authorTextBox_TextChanged);
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Font = null;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // yearPanel
            // 
            this.yearPanel.AccessibleDescription = null;
            this.yearPanel.AccessibleName = null;
            resources.ApplyResources(this.yearPanel, "yearPanel");
            this.yearPanel.BackgroundImage = null;
            this.yearPanel.Controls.Add(this.label3);
            this.yearPanel.Controls.Add(this.yearUpDown);
            this.yearPanel.Font = null;
            this.yearPanel.Name = "yearPanel";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // yearUpDown
            // 
            this.yearUpDown.AccessibleDescription = null;
            this.yearUpDown.AccessibleName = null;
            resources.ApplyResources(this.yearUpDown, "yearUpDown");
            this.yearUpDown.Font = null;
            this.yearUpDown.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.yearUpDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.yearUpDown.Name = "yearUpDown";
            this.yearUpDown.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.yearUpDown.ValueChanged += new System.EventHandler(this.yearUpDown_ValueChanged);
            // 
            // titlePanel
            // 
            this.titlePanel.AccessibleDescription = null;
            this.titlePanel.AccessibleName = null;
            resources.ApplyResources(this.titlePanel, "titlePanel");
            this.titlePanel.BackgroundImage = null;
            this.titlePanel.Controls.Add(this.label4);
            this.titlePanel.Controls.Add(this.titleTextBox);
            this.titlePanel.Font = null;
            this.titlePanel.Name = "titlePanel";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // titleTextBox
            // 
            this.titleTextBox.AccessibleDescription = null;
            this.titleTextBox.AccessibleName = null;
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.BackgroundImage = null;
            this.titleTextBox.Font = null;
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.TextChanged += new System.EventHandler(this.titleTextBox_TextChanged);
            // 
            // secondaryTitlePanel
            // 
            this.secondaryTitlePanel.AccessibleDescription = null;
            this.secondaryTitlePanel.AccessibleName = null;
            resources.ApplyResources(this.secondaryTitlePanel, "secondaryTitlePanel");
            this.secondaryTitlePanel.BackgroundImage = null;
            this.secondaryTitlePanel.Controls.Add(this.secondaryTitleLabel);
            this.secondaryTitlePanel.Controls.Add(this.secondaryTitletextBox);
            this.secondaryTitlePanel.Font = null;
            this.secondaryTitlePanel.Name = "secondaryTitlePanel";
            // 
            // secondaryTitleLabel
            // 
            this.secondaryTitleLabel.AccessibleDescription = null;
            this.secondaryTitleLabel.AccessibleName = null;
            resources.ApplyResources(this.secondaryTitleLabel, "secondaryTitleLabel");
            this.secondaryTitleLabel.Font = null;
            this.secondaryTitleLabel.Name = "secondaryTitleLabel";
            // 
            // secondaryTitletextBox
            // 
            this.secondaryTitletextBox.AccessibleDescription = null;
            this.secondaryTitletextBox.AccessibleName = null;
            resources.ApplyResources(this.secondaryTitletextBox, "secondaryTitletextBox");
            this.secondaryTitletextBox.BackgroundImage = null;
            this.secondaryTitletextBox.Font = null;
            this.secondaryTitletextBox.Name = "secondaryTitletextBox";
            // 
            // publisherPanel
            // 
            this.publisherPanel.AccessibleDescription = null;
            this.publisherPanel.AccessibleName = null;
            resources.ApplyResources(this.publisherPanel, "publisherPanel");
            this.publisherPanel.BackgroundImage = null;
            this.publisherPanel.Controls.Add(this.label6);
            this.publisherPanel.Controls.Add(this.publisherTextBox);
            this.publisherPanel.Font = null;
            this.publisherPanel.Name = "publisherPanel";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // publisherTextBox
            // 
            this.publisherTextBox.AccessibleDescription = null;
            this.publisherTextBox.AccessibleName = null;
            resources.ApplyResources(this.publisherTextBox, "publisherTextBox");
            this.publisherTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.publisherTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.publisherTextBox.BackgroundImage = null;
            this.publisherTextBox.Font = null;
            this.publisherTextBox.Name = "publisherTextBox";
            // 
            // cityPanel
            // 
            this.cityPanel.AccessibleDescription = null;
            this.cityPanel.AccessibleName = null;
            resources.ApplyResources(this.cityPanel, "cityPanel");
            this.cityPanel.BackgroundImage = null;
            this.cityPanel.Controls.Add(this.label7);
            this.cityPanel.Controls.Add(this.cityTextBox);
            this.cityPanel.Font = null;
            this.cityPanel.Name = "cityPanel";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // cityTextBox
            // 
            this.cityTextBox.AccessibleDescription = null;
            this.cityTextBox.AccessibleName = null;
            resources.ApplyResources(this.cityTextBox, "cityTextBox");
            this.cityTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cityTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cityTextBox.BackgroundImage = null;
            this.cityTextBox.Font = null;
            this.cityTextBox.Name = "cityTextBox";
            // 
            // volumePanel
            // 
            this.volumePanel.AccessibleDescription = null;
            this.volumePanel.AccessibleName = null;
            resources.ApplyResources(this.volumePanel, "volumePanel");
            this.volumePanel.BackgroundImage = null;
            this.volumePanel.Controls.Add(this.label8);
            this.volumePanel.Controls.Add(this.volumeTextBox);
            this.volumePanel.Font = null;
            this.volumePanel.Name = "volumePanel";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // volumeTextBox
            // 
            this.volumeTextBox.AccessibleDescription = null;
            this.volumeTextBox.AccessibleName = null;
            resources.ApplyResources(this.volumeTextBox, "volumeTextBox");
            this.volumeTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.volumeTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.volumeTextBox.BackgroundImage = null;
            this.volumeTextBox.Font = null;
            this.volumeTextBox.Name = "volumeTextBox";
            // 
            // pagesPanel
            // 
            this.pagesPanel.AccessibleDescription = null;
            this.pagesPanel.AccessibleName = null;
            resources.ApplyResources(this.pagesPanel, "pagesPanel");
            this.pagesPanel.BackgroundImage = null;
            this.pagesPanel.Controls.Add(this.label9);
            this.pagesPanel.Controls.Add(this.pagesTextBox);
            this.pagesPanel.Font = null;
            this.pagesPanel.Name = "pagesPanel";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // pagesTextBox
            // 
            this.pagesTextBox.AccessibleDescription = null;
            this.pagesTextBox.AccessibleName = null;
            resources.ApplyResources(this.pagesTextBox, "pagesTextBox");
            this.pagesTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.pagesTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.pagesTextBox.BackgroundImage = null;
            this.pagesTextBox.Font = null;
            this.pagesTextBox.Name = "pagesTextBox";
            // 
            // editionPanel
            // 
            this.editionPanel.AccessibleDescription = null;
            this.editionPanel.AccessibleName = null;
            resources.ApplyResources(this.editionPanel, "editionPanel");
            this.editionPanel.BackgroundImage = null;
            this.editionPanel.Controls.Add(this.label10);
            this.editionPanel.Controls.Add(this.editionTextBox);
            this.editionPanel.Font = null;
            this.editionPanel.Name = "editionPanel";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            // 
            // editionTextBox
            // 
            this.editionTextBox.AccessibleDescription = null;
            this.editionTextBox.AccessibleName = null;
            resources.ApplyResources(this.editionTextBox, "editionTextBox");
            this.editionTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.editionTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.editionTextBox.BackgroundImage = null;
            this.editionTextBox.Font = null;
            this.editionTextBox.Name = "editionTextBox";
            // 
            // isbnPanel
            // 
            this.isbnPanel.AccessibleDescription = null;
            this.isbnPanel.AccessibleName = null;
            resources.ApplyResources(this.isbnPanel, "isbnPanel");
            this.isbnPanel.BackgroundImage = null;
            this.isbnPanel.Controls.Add(this.isbnLabel);
            this.isbnPanel.Controls.Add(this.isbnTextBox);
            this.isbnPanel.Font = null;
            this.isbnPanel.Name = "isbnPanel";
            // 
            // isbnLabel
            // 
            this.isbnLabel.AccessibleDescription = null;
            this.isbnLabel.AccessibleName = null;
            resources.ApplyResources(this.isbnLabel, "isbnLabel");
            this.isbnLabel.Font = null;
            this.isbnLabel.Name = "isbnLabel";
            // 
            // isbnTextBox
            // 
            this.isbnTextBox.AccessibleDescription = null;
            this.isbnTextBox.AccessibleName = null;
            resources.ApplyResources(this.isbnTextBox, "isbnTextBox");
            this.isbnTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.isbnTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.isbnTextBox.BackgroundImage = null;
            this.isbnTextBox.Font = null;
            this.isbnTextBox.Name = "isbnTextBox";
            // 
            // urlPanel
            // 
            this.urlPanel.AccessibleDescription = null;
            this.urlPanel.AccessibleName = null;
            resources.ApplyResources(this.urlPanel, "urlPanel");
            this.urlPanel.BackgroundImage = null;
            this.urlPanel.Controls.Add(this.label12);
            this.urlPanel.Controls.Add(this.urlTextBox);
            this.urlPanel.Font = null;
            this.urlPanel.Name = "urlPanel";
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Font = null;
            this.label12.Name = "label12";
            // 
            // urlTextBox
            // 
            this.urlTextBox.AccessibleDescription = null;
            this.urlTextBox.AccessibleName = null;
            resources.ApplyResources(this.urlTextBox, "urlTextBox");
            this.urlTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.urlTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.HistoryList;
            this.urlTextBox.BackgroundImage = null;
            this.urlTextBox.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.urlTextBox.Name = "urlTextBox";
            this.urlTextBox.DoubleClick += new System.EventHandler(this.urlTextBox_DoubleClick);
            // 
            // accessDatePanel
            // 
            this.accessDatePanel.AccessibleDescription = null;
            this.accessDatePanel.AccessibleName = null;
            resources.ApplyResources(this.accessDatePanel, "accessDatePanel");
            this.accessDatePanel.BackgroundImage = null;
            this.accessDatePanel.Controls.Add(this.label13);
            this.accessDatePanel.Controls.Add(this.accessDateTimePicker);
            this.accessDatePanel.Font = null;
            this.accessDatePanel.Name = "accessDatePanel";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.label13.Name = "label13";
            // 
            // accessDateTimePicker
            // 
            this.accessDateTimePicker.AccessibleDescription = null;
            this.accessDateTimePicker.AccessibleName = null;
            resources.ApplyResources(this.accessDateTimePicker, "accessDateTimePicker");
            this.accessDateTimePicker.BackgroundImage = null;
            this.accessDateTimePicker.CalendarFont = null;
            this.accessDateTimePicker.CustomFormat = null;
            this.accessDateTimePicker.Font = null;
            this.accessDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.accessDateTimePicker.Name = "accessDateTimePicker";
            this.accessDateTimePicker.ShowCheckBox = true;
            this.accessDateTimePicker.ValueChanged += new System.EventHandler(this.accessDateTimePicker_ValueChanged);
            // 
            // numberPanel
            // 
            this.numberPanel.AccessibleDescription = null;
            this.numberPanel.AccessibleName = null;
            resources.ApplyResources(this.numberPanel, "numberPanel");
            this.numberPanel.BackgroundImage = null;
            this.numberPanel.Controls.Add(this.numberLabel);
            this.numberPanel.Controls.Add(this.numberTextBox);
            this.numberPanel.Font = null;
            this.numberPanel.Name = "numberPanel";
            // 
            // numberLabel
            // 
            this.numberLabel.AccessibleDescription = null;
            this.numberLabel.AccessibleName = null;
            resources.ApplyResources(this.numberLabel, "numberLabel");
            this.numberLabel.Font = null;
            this.numberLabel.Name = "numberLabel";
            // 
            // numberTextBox
            // 
            this.numberTextBox.AccessibleDescription = null;
            this.numberTextBox.AccessibleName = null;
            resources.ApplyResources(this.numberTextBox, "numberTextBox");
            this.numberTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.numberTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.numberTextBox.BackgroundImage = null;
            this.numberTextBox.Font = null;
            this.numberTextBox.Name = "numberTextBox";
            // 
            // datePanel
            // 
            this.datePanel.AccessibleDescription = null;
            this.datePanel.AccessibleName = null;
            resources.ApplyResources(this.datePanel, "datePanel");
            this.datePanel.BackgroundImage = null;
            this.datePanel.Controls.Add(this.label15);
            this.datePanel.Controls.Add(this.dateTimePicker);
            this.datePanel.Font = null;
            this.datePanel.Name = "datePanel";
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Font = null;
            this.label15.Name = "label15";
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.AccessibleDescription = null;
            this.dateTimePicker.AccessibleName = null;
            resources.ApplyResources(this.dateTimePicker, "dateTimePicker");
            this.dateTimePicker.BackgroundImage = null;
            this.dateTimePicker.CalendarFont = null;
            this.dateTimePicker.CustomFormat = null;
            this.dateTimePicker.Font = null;
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.ShowCheckBox = true;
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AccessibleDescription = null;
            this.flowLayoutPanel2.AccessibleName = null;
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.BackgroundImage = null;
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.typeComboBox);
            this.flowLayoutPanel2.Font = null;
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // typeComboBox
            // 
            this.typeComboBox.AccessibleDescription = null;
            this.typeComboBox.AccessibleName = null;
            resources.ApplyResources(this.typeComboBox, "typeComboBox");
            this.typeComboBox.BackgroundImage = null;
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.Font = null;
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.flowLayoutPanel3);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AccessibleDescription = null;
            this.flowLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackgroundImage = null;
            this.flowLayoutPanel1.Controls.Add(this.cancelButton);
            this.flowLayoutPanel1.Controls.Add(this.okButton);
            this.flowLayoutPanel1.Font = null;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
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
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AccessibleDescription = null;
            this.flowLayoutPanel3.AccessibleName = null;
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.BackgroundImage = null;
            this.flowLayoutPanel3.Controls.Add(this.label5);
            this.flowLayoutPanel3.Controls.Add(this.tagTextBox);
            this.flowLayoutPanel3.Font = null;
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // tagTextBox
            // 
            this.tagTextBox.AccessibleDescription = null;
            this.tagTextBox.AccessibleName = null;
            resources.ApplyResources(this.tagTextBox, "tagTextBox");
            this.tagTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tagTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tagTextBox.BackgroundImage = null;
            this.tagTextBox.Font = null;
            this.tagTextBox.Name = "tagTextBox";
            // 
            // EditReference
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditReference";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.itemsPanel.ResumeLayout(false);
            this.itemsPanel.PerformLayout();
            this.itemsFlowLayoutPanel.ResumeLayout(false);
            this.itemsFlowLayoutPanel.PerformLayout();
            this.authorPanel.ResumeLayout(false);
            this.authorPanel.PerformLayout();
            this.yearPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.yearUpDown)).EndInit();
            this.titlePanel.ResumeLayout(false);
            this.titlePanel.PerformLayout();
            this.secondaryTitlePanel.ResumeLayout(false);
            this.secondaryTitlePanel.PerformLayout();
            this.publisherPanel.ResumeLayout(false);
            this.publisherPanel.PerformLayout();
            this.cityPanel.ResumeLayout(false);
            this.cityPanel.PerformLayout();
            this.volumePanel.ResumeLayout(false);
            this.volumePanel.PerformLayout();
            this.pagesPanel.ResumeLayout(false);
            this.pagesPanel.PerformLayout();
            this.editionPanel.ResumeLayout(false);
            this.editionPanel.PerformLayout();
            this.isbnPanel.ResumeLayout(false);
            this.isbnPanel.PerformLayout();
            this.urlPanel.ResumeLayout(false);
            this.urlPanel.PerformLayout();
            this.accessDatePanel.ResumeLayout(false);
            this.numberPanel.ResumeLayout(false);
            this.numberPanel.PerformLayout();
            this.datePanel.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditReference"/> class.
        /// </summary>
        public EditReference() {
            // This must run first, because every later step reads or sets controls it creates.
            this.InitializeComponent();

            // This keeps the change events raised during setup from generating a tag.
            this.suspendTagUpdate = true;

            // Items are localized names looked up by each enum member's name. The combo index, not
            // its text, is what maps back to a ReferenceType.
            this.typeComboBox.Items.Clear();
            foreach (ReferenceType refType in ReferenceTypes) {
                typeComboBox.Items.Add(global::Lormezo.resources.ReferencesStrings.ResourceManager.GetString(refType.ToString()));
            }

            // Setting the index raises SelectedIndexChanged, which lays out the panels for the
            // first type before any values are loaded.
            this.typeComboBox.SelectedIndex = 0;

            // No tag is produced here, because suspendTagUpdate is still true when the spinner's
            // ValueChanged fires.
            this.yearUpDown.Value = DateTime.Now.Year;
            // An unchecked picker means the date is absent; okButton_Click and UpdateTag both read
            // Checked before Value.
            accessDateTimePicker.Checked = false;
            dateTimePicker.Checked = false;

            // The pickers are unchecked before their values are set, so
            // dateTimePicker_ValueChanged does not copy the date's year into yearUpDown.
            accessDateTimePicker.Value = DateTime.Now;
            dateTimePicker.Value = DateTime.Now;

            // Suggestion lists are filled from the shared reference list and attached to three of
            // the text boxes.
            AutoCompleteStringCollection cityCollection = new AutoCompleteStringCollection();
            AutoCompleteStringCollection authorCollection = new AutoCompleteStringCollection();
            AutoCompleteStringCollection publisherCollection = new AutoCompleteStringCollection();

            // Suggestions are gathered from every stored reference, so the same value can appear
            // once per reference that uses it.
            foreach (Reference r in ReferenceManager.GetInstance().References) {
                // Only references with at least one author add a suggestion. The authors are
                // joined into a single string, the same form the author box shows.
                if (r.Authors != null && r.Authors.Count > 0) {
                    authorCollection.Add(ReferenceManager.GetAuthorsString(r));
                }

                if (r.PlacePublished != null && r.PlacePublished.Length > 0) {
                    cityCollection.Add(r.PlacePublished);
                }

                if (r.Publisher != null && r.Publisher.Length > 0) {
                    publisherCollection.Add(r.Publisher);
                }
            }

            // These three assignments give the custom-source autocomplete on author, city and
            // publisher its entries.
            this.authorTextBox.AutoCompleteCustomSource = authorCollection;
            this.cityTextBox.AutoCompleteCustomSource = cityCollection;
            this.publisherTextBox.AutoCompleteCustomSource = publisherCollection;

            // A null reference marks the dialog as creating a new entry, which okButton_Click
            // checks.
            this._reference = null;

            // From here on, user edits to the tag-driving fields regenerate the tag.
            this.suspendTagUpdate = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditReference"/> class.
        /// </summary>
        /// <param name="reference">The reference - if reference is null this is the same as the 
        /// default constructor</param>
        public EditReference(Reference reference)
            : this()
        {
            // The chained default constructor has already cleared this flag. It is set again so
            // that filling the fields below does not regenerate the tag and overwrite the stored
            // one.
            this.suspendTagUpdate = true;
            // Storing the reference before the null check means a null argument leaves the dialog
            // in the new-reference state the default constructor set up.
            this._reference = reference;

            if (this._reference == null) {
                this.suspendTagUpdate = false;
                return;
            }

            // The ArrayList wrapper is used so that IndexOf can find the enum value. It yields -1
            // for a type missing from ReferenceTypes, which Math.Max turns into 0.
            ArrayList types = new ArrayList(ReferenceTypes);
            int index = Math.Max(0, types.IndexOf(_reference.ReferenceType)); // a type not offered opens as Book

            // The index is set before any field is filled, so the panels for the stored type are
            // already in place when values arrive.
            this.typeComboBox.SelectedIndex = index;
            // The stored tag is shown first. The fields set after it cannot overwrite it, because
            // tag updates are suspended.
            this.tagTextBox.Text = this._reference.Tag;
            // Authors are shown as one string. okButton_Click parses that string back with
            // GetAuthorsFromString, so the list is rebuilt from the text on save.
            this.authorTextBox.Text = ReferenceManager.GetAuthorsString(this._reference);
            this.titleTextBox.Text = this._reference.Title;
            this.secondaryTitletextBox.Text = this._reference.SecondaryTitle;

            try {
                // If the stored year does not parse, or falls outside the 1000–3000 range of
                // yearUpDown, the current year set by the default constructor is kept.
                this.yearUpDown.Value = int.Parse(this._reference.Year);
            }
            catch (Exception) {
            }
            
            // A null stored value shows as an empty box, because Control.Text turns null into an
            // empty string. OK then writes back an empty string in place of the null.
            this.cityTextBox.Text = this._reference.PlacePublished;
            this.publisherTextBox.Text = this._reference.Publisher;
            this.volumeTextBox.Text = this._reference.Volume;
            this.pagesTextBox.Text = this._reference.Pages;
            this.editionTextBox.Text = this._reference.Edition;
            this.isbnTextBox.Text = this._reference.ISBN_ISSN;
            this.urlTextBox.Text = this._reference.URL;
            this.numberTextBox.Text = this._reference.Number;
            
            // Value is set only when a date exists. Checked is then set on its own, so an unset
            // date leaves the picker on today but unchecked.
            if (this._reference.Date.HasValue) {
                // The picker is still unchecked at this point, so dateTimePicker_ValueChanged does
                // not push the date's year over the stored year that was loaded above.
                dateTimePicker.Value = this._reference.Date.Value;
            }

            dateTimePicker.Checked = this._reference.Date.HasValue;

            if (this._reference.AccessDate.HasValue) {
                accessDateTimePicker.Value = this._reference.AccessDate.Value;
            }

            // This runs after the type selection at 911, so for a stored Website reference the
            // picker's checked state ends up following the stored access date.
            accessDateTimePicker.Checked = this._reference.AccessDate.HasValue;

            // The flag is cleared before the call because UpdateTag returns at once while it is
            // set. A tag is generated only for references that have none, so a stored tag survives
            // opening the dialog.
            suspendTagUpdate = false;
            // A reference saved through OK receives the tag box's text, which is never null. This
            // branch therefore runs only for references whose Tag was never set; an empty stored
            // tag is not regenerated.
            if (_reference.Tag == null) {
                UpdateTag();
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the urlTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void urlTextBox_DoubleClick(object sender, EventArgs e) {
            try {
                // The text is handed to the shell to open. Any failure, including empty text, is
                // ignored.
                Lormezo.Utilities.ShellServices.OpenFile(this.urlTextBox.Text);
            }
            catch (Exception) { // link was unavailable
            }
        }

        /// <summary>
        /// Displays the items for reference type.
        /// </summary>
        private void DisplayItemsForReferenceType() {
            // Layout is suspended while panels are removed and re-added, and resumed at 1043, so
            // the form lays out once for the whole change.
            this.itemsFlowLayoutPanel.SuspendLayout();
            // The panel is shrunk before it is refilled so it can regrow to fit only the panels
            // added below.
            this.itemsFlowLayoutPanel.Size = new Size(10, 10);   // so everything fits!
            // Clearing only detaches the field panels. They and their text are reused, so values
            // typed under another type remain and are still saved by OK.
            this.itemsFlowLayoutPanel.Controls.Clear();

            // The same index-to-type mapping is used again in okButton_Click.
            ArrayList types = new ArrayList(ReferenceTypes);
            // This assumes the combo items were added in ReferenceTypes order, as the constructor
            // does. The selected index then maps straight to a ReferenceType.
            ReferenceType selectedType = (ReferenceType)types[this.typeComboBox.SelectedIndex];

            // Author, title and year head the list for every type. A type other than Book, Journal
            // or Website shows only these three.
            this.itemsFlowLayoutPanel.Controls.Add(authorPanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.titlePanel);
            this.itemsFlowLayoutPanel.Controls.Add(this.yearPanel);  

            // The three type branches are independent ifs. At most one of them matches, because
            // selectedType holds a single value.
            if (selectedType == ReferenceType.Book) {
                this.itemsFlowLayoutPanel.Controls.Add(this.secondaryTitlePanel);
                // The secondary-title and number/ISBN panels are shared between types, so their
                // labels are reset each time the type changes.
                this.secondaryTitleLabel.Text = ReferencesStrings.SecondaryTitle + ":";
                this.itemsFlowLayoutPanel.Controls.Add(this.publisherPanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.cityPanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.volumePanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.pagesPanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.editionPanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.isbnPanel);
                this.isbnLabel.Text = ReferencesStrings.ISBN + ":";
                this.itemsFlowLayoutPanel.Controls.Add(this.urlPanel);
            }

            // A journal reuses the secondary-title, number and ISBN panels under the labels
            // magazine, issue number and ISSN, so the same Reference fields carry journal data.
            if (selectedType == ReferenceType.Journal) {
                this.itemsFlowLayoutPanel.Controls.Add(this.secondaryTitlePanel);
                this.secondaryTitleLabel.Text = ReferencesStrings.Magazine + ":";
                this.itemsFlowLayoutPanel.Controls.Add(this.volumePanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.numberPanel);
                this.numberLabel.Text = ReferencesStrings.IssueNumber + ":";
                this.itemsFlowLayoutPanel.Controls.Add(this.pagesPanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.editionPanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.datePanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.isbnPanel);
                this.isbnLabel.Text = ReferencesStrings.ISSN + ":";
                this.itemsFlowLayoutPanel.Controls.Add(this.urlPanel);
            }

            // Website hides the secondary title, but any text left in it still feeds the tag and
            // is still saved.
            if (selectedType == ReferenceType.Website) {
                this.itemsFlowLayoutPanel.Controls.Add(this.urlPanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.accessDatePanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.publisherPanel);
                this.itemsFlowLayoutPanel.Controls.Add(this.cityPanel);
                // Website references always start with an access date, even when the stored
                // reference had none.
                accessDateTimePicker.Checked = true; // set the checkbox to checked automatically
            }

            // Tab order follows the order in which panels were added, numbered from 2.
            int t = 2;
            foreach (Control c in this.itemsFlowLayoutPanel.Controls) {
                // TabIndex is ordered within each parent container, so these numbers order the
                // panels only inside itemsFlowLayoutPanel.
                c.TabIndex = t;
                if (t == 1) {
                    c.Focus();
                }

                t++;
            }

            // Passing true forces an immediate layout, so the 10×10 panel grows straight away to
            // fit the panels just added.
            this.itemsFlowLayoutPanel.ResumeLayout(true);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the typeComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // This also runs when the constructors set SelectedIndex, not only when the user picks
            // a type.
            DisplayItemsForReferenceType();
        }

        /// <summary>
        /// Handles the Click event of the okButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void okButton_Click(object sender, EventArgs e) {
            ArrayList types = new ArrayList(ReferenceTypes);
            // The type comes from the combo, so changing it in the dialog retypes the reference
            // when OK is pressed.
            ReferenceType selectedType = (ReferenceType)types[this.typeComboBox.SelectedIndex];

            // A new reference is added to the shared list before its fields are filled. Save then
            // writes the whole list, including this entry.
            if (this._reference == null) {
                // The new entry is added to the shared list while still empty and then filled
                // below, before Save runs.
                this._reference = new Reference();
                ReferenceManager.GetInstance().References.Add(this._reference);
            }

            // Author text is parsed back into a list. A value picked from the autocomplete
            // suggestions goes through the same parsing.
            this._reference.Authors = ReferenceManager.GetAuthorsFromString(this.authorTextBox.Text);
            this._reference.ReferenceType = selectedType;
            this._reference.Title = this.titleTextBox.Text;
            // The tag is stored exactly as it appears in the box, whether generated, edited by
            // hand or empty.
            this._reference.Tag = this.tagTextBox.Text;
            this._reference.SecondaryTitle = this.secondaryTitletextBox.Text;
            // yearUpDown holds a whole decimal, so a value of 2020 is stored as "2020".
            this._reference.Year = this.yearUpDown.Value.ToString();
            this._reference.PlacePublished = this.cityTextBox.Text;
            this._reference.Publisher = this.publisherTextBox.Text;
            this._reference.Volume = this.volumeTextBox.Text;
            this._reference.Pages = this.pagesTextBox.Text;
            this._reference.Edition = this.editionTextBox.Text;
            this._reference.ISBN_ISSN = this.isbnTextBox.Text;
            this._reference.URL = this.urlTextBox.Text;
            this._reference.Number = this.numberTextBox.Text;
            
            // An unchecked picker stores null whatever date it shows.
            if (this.dateTimePicker.Checked) {
                this._reference.Date = dateTimePicker.Value;
            } else {
                this._reference.Date = null;
            }

            if (this.accessDateTimePicker.Checked) {
                this._reference.AccessDate = accessDateTimePicker.Value;
            } else {
                this._reference.AccessDate = null;
            }

            // Save runs on every OK, even when nothing was changed. Cancel never reaches this
            // method.
            ReferenceManager.GetInstance().Save();
        }

        /// <summary>
        /// Gets the reference.
        /// </summary>
        /// <value>The reference.</value>
        public Reference Reference {
            // This returns null until OK creates a reference when the dialog was opened without
            // one.
            get { return this._reference; }
        }

        /// <summary>
        /// Handles the TextChanged event of the authorTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void authorTextBox_TextChanged(object sender, EventArgs e) {
            // This runs on every keystroke, so the tag follows the author text as it is typed.
            this.UpdateTag();
        }

        /// <summary>
        /// Updates the tag.
        /// </summary>
        private void UpdateTag() {
            // This returns while the constructors are loading values, so the field changes they
            // make never rewrite the tag.
            if (this.suspendTagUpdate) {
                return;
            }

            // The current text is read before the new tag is generated, so the prefix test below
            // compares the user's text against the fresh tag.
            string userEnteredTag = this.tagTextBox.Text;

            /* Date and Access Date come from objects that have been enabled */
            DateTime? theDate = null;
            DateTime? theAccessDate = null;

            // The pickers always hold some date. Checked alone decides whether that date counts.
            if (dateTimePicker.Checked) {
                theDate = dateTimePicker.Value;
            }

            if (accessDateTimePicker.Checked) {
                theAccessDate = accessDateTimePicker.Value;
            }

            // Only checked pickers pass their values here; unchecked ones pass null.
            string newTag = ReferenceManager.GetInstance().GenerateTag(this.authorTextBox.Text, this.titleTextBox.Text,
                               this.secondaryTitletextBox.Text, this.yearUpDown.Value.ToString(),
                               theDate, theAccessDate);

            // don't update if the user has entered a unique ending to the tag
            if (userEnteredTag != null && userEnteredTag.Length > 0 && newTag.StartsWith(userEnteredTag)) {
                // The field keeps its text only when that text is a non-empty prefix of the
                // generated tag. For example, "X2020" stays when the generated tag is "X2020b".
                // Any other text, including a longer hand-made tag, is replaced.
                return;
            }

            // The tag box has no change handler, so this assignment does not start another
            // UpdateTag.
            this.tagTextBox.Text = newTag;
        }

        private void yearUpDown_ValueChanged(object sender, EventArgs e) {
            // Typed and spun year changes, and those pushed from dateTimePicker_ValueChanged, all
            // come through here.
            UpdateTag();
        }

        private void titleTextBox_TextChanged(object sender, EventArgs e) {
            // Title edits regenerate the tag on every keystroke, just as author edits do.
            UpdateTag();
        }

        private void accessDateTimePicker_ValueChanged(object sender, EventArgs e) {
            // The access date only affects the tag while its picker is checked.
            UpdateTag();
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e) {
            // A checked date also drives the year. Changing yearUpDown raises its own
            // ValueChanged, so UpdateTag can run twice for one date change.
            if (dateTimePicker.Checked) {
                // For example, a checked date of 15 March 2019 sets the year spinner to 2019.
                yearUpDown.Value = this.dateTimePicker.Value.Year;
            }

            UpdateTag();
        }
    }
}
