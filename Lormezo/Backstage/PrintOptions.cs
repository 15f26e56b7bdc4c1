/*
 * A backstage control where the user picks what to print (current article, outline, index,
 * bibliography or the whole project), a printer and a number of copies, and may turn on a
 * first-page preview. A change of content or of outline depth, or toggling the preview box, calls
 * RefreshPreview. It starts a BackgroundWorker whose DoWork fills the read-only text control
 * through one of the Refresh methods; CheckFirstPageAndCancel trims and stops a preview that
 * spills onto a second page. The Print button starts the same worker with a true argument, so the
 * matching Print method fills the whole document and prints it. A request made while the worker is
 * busy is recorded in printPending or refreshPending and replayed when the run completes.
 * ProjectController must be set before a preview or print starts, since the fills, progress totals
 * and template styles read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Lormezo.Backstage
{
    /// <summary>
    /// Two areas: panelEx11 on the left holds the option controls, and previewPanel holds the text
    /// control used both for the preview and for printing.
    /// </summary>
    public class PrintOptions : UserControl
    {
        #region Properties

        /// <summary>
        /// RefreshCurrentArticle reads ArticleId from this editor, and PrintCurrentArticle hands
        /// printing to it.
        /// </summary>
        public Lormezo.ContentControl.IEditor CurrentEditor
        {
            get
            {
                return this.currentEditor;
            }
            set
            {
                this.currentEditor = value;
                // Current Article can be chosen only when an editor is open.
                this.printContent1.EnableCurrentArticle = this.currentEditor != null;

                // Only the button and panels are updated here; a preview already shown keeps its
                // content until RefreshPreview runs again.
                UpdateSelectedContent();
            }
        }

        public Core.IProjectController ProjectController
        {
            get
            {
                return this.projectController;
            }
            set
            {
                // Stored as given; every fill method, the progress totals and ResetTextControl
                // read it later.
                this.projectController = value;
            }
        }

        /// <summary>
        /// True for every content type tested here; it decides whether the preview option is
        /// offered.
        /// </summary>
        private bool HasPreview
        {
            get
            {
                // Any PrintContentType value not named here hides the preview box and keeps the
                // preview panels hidden.
                bool hasPreview = printContent1.PrintContentType == PrintContentType.Outline ||
                    printContent1.PrintContentType == PrintContentType.Index ||
                    printContent1.PrintContentType == PrintContentType.Bilbiography ||
                    printContent1.PrintContentType == PrintContentType.Project ||
                    printContent1.PrintContentType == PrintContentType.CurrentArticle;

                return hasPreview;
            }
        }
        #endregion

        #region Member variables


        /// <summary>
        /// Flag values for the fMode argument of DocumentProperties.
        /// </summary>
        private const int DM_PROMPT = 4;
        /// <summary>
        /// These are bit flags, so OR-ing them in OpenPrinterPropertiesDialog asks for all three
        /// behaviours in one call.
        /// </summary>
        private const int DM_OUT_BUFFER = 2;
        private const int DM_IN_BUFFER = 8;

        private Lormezo.ContentControl.IEditor currentEditor;
        private Core.IProjectController projectController;
        /// <summary>
        /// Read by LoadArticle to decide on a form feed. RefreshProject sets it to true and nothing
        /// here sets it back, so it stays true for every later fill.
        /// </summary>
        private bool pageBreakBetweenArticles = false;
        private System.Globalization.CultureInfo currentCulture;
        /// <summary>
        /// Running item count passed to ReportProgress. It is set to 0 before each worker run, and
        /// the index, bibliography and project fills reset it again; the outline fill goes on from
        /// the value it finds.
        /// </summary>
        private int progress = 0;
        /// <summary>
        /// A refresh asked for while the worker is busy only sets this flag. RunWorkerCompleted
        /// clears it and calls RefreshPreview once, so several queued requests become one rebuild.
        /// </summary>
        private bool refreshPending = false;
        /// <summary>
        /// Set when Print is clicked during a worker run. RunWorkerCompleted checks it before
        /// refreshPending, so a waiting print runs first and a waiting refresh stays queued until
        /// that print has completed.
        /// </summary>
        private bool printPending = false;

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx11;
        private DevComponents.DotNetBar.ButtonX printContentButton;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.PanelEx panelEx12;
        private DevComponents.Editors.IntegerInput printCopiesIntegerInput;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.ButtonX printButton;
        private PrintContent printContent1;
        private DevComponents.DotNetBar.ButtonX printersButton;
        private PrintPrinters printPrinters1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.LabelX printerPropertiesLabel;
        private DevComponents.DotNetBar.PanelEx previewPanel;
        private DevComponents.DotNetBar.LabelX previewLabel;
        /// <summary>
        /// Read-only page view that receives every generated document; only the current article is
        /// printed through the editor and not through this control.
        /// </summary>
        private TXTextControl.TextControl textControl;
        private DevComponents.DotNetBar.PanelEx outlineOptionsPanel;
        private DevComponents.Editors.IntegerInput outlineDepthIntegerInput;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX showPreviewCheckBox;
        private TXTextControl.StatusBar previewStatusBar;
        private System.Windows.Forms.Panel progressPanel;
        private System.Windows.Forms.Panel editorPanel;
        /// <summary>
        /// Reports progress and supports cancellation; both are used by the fill loops and by the
        /// Cancel button.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DevComponents.DotNetBar.Controls.ProgressBarX previewProgressBar;
        private System.Windows.Forms.Panel preparingPanel;
        private DevComponents.DotNetBar.LabelX preparingLabel;
        private DevComponents.DotNetBar.ButtonX cancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most texts, sizes and positions come from the resource file through ApplyResources. The
        /// event wiring here (content depth, preview box, Print, Cancel, printer properties and the
        /// three worker events) is what drives the rest of the class.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PrintOptions));
            this.panelEx11 = new DevComponents.DotNetBar.PanelEx();
            this.preparingPanel = new System.Windows.Forms.Panel();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.preparingLabel = new DevComponents.DotNetBar.LabelX();
            this.previewProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.showPreviewCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.outlineOptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.outlineDepthIntegerInput = new DevComponents.Editors.IntegerInput();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.printContentButton = new DevComponents.DotNetBar.ButtonX();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.printContent1 = new PrintContent();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.printerPropertiesLabel = new DevComponents.DotNetBar.LabelX();
            this.printersButton = new DevComponents.DotNetBar.ButtonX();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.printPrinters1 = new PrintPrinters();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.panelEx12 = new DevComponents.DotNetBar.PanelEx();
            this.printCopiesIntegerInput = new DevComponents.Editors.IntegerInput();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.printButton = new DevComponents.DotNetBar.ButtonX();
            this.previewPanel = new DevComponents.DotNetBar.PanelEx();
            this.progressPanel = new System.Windows.Forms.Panel();
            this.editorPanel = new System.Windows.Forms.Panel();
            this.textControl = new TXTextControl.TextControl();
            this.previewStatusBar = new TXTextControl.StatusBar();
            this.previewLabel = new DevComponents.DotNetBar.LabelX();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.panelEx11.SuspendLayout();
            this.preparingPanel.SuspendLayout();
            this.outlineOptionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outlineDepthIntegerInput)).BeginInit();
            this.panelEx12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printCopiesIntegerInput)).BeginInit();
            this.previewPanel.SuspendLayout();
            this.editorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx11
            // 
            this.panelEx11.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx11.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx11.Controls.Add(this.preparingPanel);
            this.panelEx11.Controls.Add(this.showPreviewCheckBox);
            this.panelEx11.Controls.Add(this.outlineOptionsPanel);
            this.panelEx11.Controls.Add(this.printContentButton);
            this.panelEx11.Controls.Add(this.labelX13);
            this.panelEx11.Controls.Add(this.printerPropertiesLabel);
            this.panelEx11.Controls.Add(this.printersButton);
            this.panelEx11.Controls.Add(this.labelX10);
            this.panelEx11.Controls.Add(this.panelEx12);
            resourceManager.ApplyResources(this.panelEx11, "panelEx11");
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx11.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx11.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx11.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx11.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.panelEx11.Style.GradientAngle = 90;
            // 
            // preparingPanel
            // 
            this.preparingPanel.Controls.Add(this.cancelButton);
            this.preparingPanel.Controls.Add(this.preparingLabel);
            this.preparingPanel.Controls.Add(this.previewProgressBar);
            resourceManager.ApplyResources(this.preparingPanel, "preparingPanel");
            this.preparingPanel.Name = "preparingPanel";
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resourceManager.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // preparingLabel
            // 
            this.preparingLabel.BackgroundStyle.Class = "";
            this.preparingLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resourceManager.ApplyResources(this.preparingLabel, "preparingLabel");
            this.preparingLabel.Name = "preparingLabel";
            // 
            // previewProgressBar
            // 
            this.previewProgressBar.BackgroundStyle.Class = "";
            this.previewProgressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resourceManager.ApplyResources(this.previewProgressBar, "previewProgressBar");
            this.previewProgressBar.Name = "previewProgressBar";
            // 
            // showPreviewCheckBox
            // 
            resourceManager.ApplyResources(this.showPreviewCheckBox, "showPreviewCheckBox");
            this.showPreviewCheckBox.BackgroundStyle.Class = "";
            this.showPreviewCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showPreviewCheckBox.Name = "showPreviewCheckBox";
            this.showPreviewCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.showPreviewCheckBox.CheckedChanged += new System.EventHandler(this.showPreviewCheckBox_CheckedChanged);
            // 
            // outlineOptionsPanel
            // 
            this.outlineOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.outlineOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.outlineOptionsPanel.Controls.Add(this.outlineDepthIntegerInput);
            this.outlineOptionsPanel.Controls.Add(this.labelX2);
            resourceManager.ApplyResources(this.outlineOptionsPanel, "outlineOptionsPanel");
            this.outlineOptionsPanel.Name = "outlineOptionsPanel";
            this.outlineOptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.outlineOptionsPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.outlineOptionsPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 166, 194);
            this.outlineOptionsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.outlineOptionsPanel.Style.BorderWidth = 0;
            this.outlineOptionsPanel.Style.GradientAngle = 90;
            // 
            // outlineDepthIntegerInput
            // 
            this.outlineDepthIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.outlineDepthIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.outlineDepthIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resourceManager.ApplyResources(this.outlineDepthIntegerInput, "outlineDepthIntegerInput");
            this.outlineDepthIntegerInput.MinValue = 1;
            this.outlineDepthIntegerInput.Name = "outlineDepthIntegerInput";
            this.outlineDepthIntegerInput.ShowUpDown = true;
            this.outlineDepthIntegerInput.Value = 3;
            this.outlineDepthIntegerInput.ValueChanged += new System.EventHandler(this.outlineDepthIntegerInput_ValueChanged);
            // 
            // labelX2
            // 
            resourceManager.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            // 
            // printContentButton
            // 
            this.printContentButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.printContentButton.AutoExpandOnClick = true;
            this.printContentButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resourceManager.ApplyResources(this.printContentButton, "printContentButton");
            this.printContentButton.Name = "printContentButton";
            this.printContentButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printContentButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2});
            this.printContentButton.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = "";
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem2});
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.AllowItemResize = true;
            this.controlContainerItem2.Control = this.printContent1;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            resourceManager.ApplyResources(this.controlContainerItem2, "controlContainerItem2");
            // 
            // printContent1
            // 
            this.printContent1.BackColor = System.Drawing.Color.Transparent;
            this.printContent1.EnableCurrentArticle = true;
            resourceManager.ApplyResources(this.printContent1, "printContent1");
            this.printContent1.Name = "printContent1";
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX13.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX13.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX13.BackgroundStyle.Class = "";
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.BackgroundStyle.MarginBottom = 8;
            this.labelX13.BackgroundStyle.MarginTop = 3;
            resourceManager.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.ForeColor = System.Drawing.Color.DimGray;
            this.labelX13.Name = "labelX13";
            // 
            // printerPropertiesLabel
            // 
            this.printerPropertiesLabel.BackgroundStyle.Class = "";
            this.printerPropertiesLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.printerPropertiesLabel.BackgroundStyle.MarginBottom = 8;
            this.printerPropertiesLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resourceManager.ApplyResources(this.printerPropertiesLabel, "printerPropertiesLabel");
            this.printerPropertiesLabel.ForeColor = System.Drawing.Color.DimGray;
            this.printerPropertiesLabel.Name = "printerPropertiesLabel";
            this.printerPropertiesLabel.TextAlignment = System.Drawing.StringAlignment.Far;
            this.printerPropertiesLabel.Click += new System.EventHandler(this.printerPropertiesLabel_Click);
            // 
            // printersButton
            // 
            this.printersButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.printersButton.AutoExpandOnClick = true;
            this.printersButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resourceManager.ApplyResources(this.printersButton, "printersButton");
            this.printersButton.Name = "printersButton";
            this.printersButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printersButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.printersButton.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.Class = "";
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem1});
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.Control = this.printPrinters1;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            resourceManager.ApplyResources(this.controlContainerItem1, "controlContainerItem1");
            // 
            // printPrinters1
            // 
            this.printPrinters1.BackColor = System.Drawing.Color.Transparent;
            resourceManager.ApplyResources(this.printPrinters1, "printPrinters1");
            this.printPrinters1.Name = "printPrinters1";
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX10.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX10.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX10.BackgroundStyle.Class = "";
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.BackgroundStyle.MarginBottom = 8;
            resourceManager.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.ForeColor = System.Drawing.Color.DimGray;
            this.labelX10.Name = "labelX10";
            // 
            // panelEx12
            // 
            this.panelEx12.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx12.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx12.Controls.Add(this.printCopiesIntegerInput);
            this.panelEx12.Controls.Add(this.labelX12);
            this.panelEx12.Controls.Add(this.labelX11);
            this.panelEx12.Controls.Add(this.printButton);
            resourceManager.ApplyResources(this.panelEx12, "panelEx12");
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx12.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx12.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 166, 194);
            this.panelEx12.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelEx12.Style.BorderWidth = 0;
            this.panelEx12.Style.GradientAngle = 90;
            // 
            // printCopiesIntegerInput
            // 
            this.printCopiesIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.printCopiesIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.printCopiesIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resourceManager.ApplyResources(this.printCopiesIntegerInput, "printCopiesIntegerInput");
            this.printCopiesIntegerInput.MinValue = 1;
            this.printCopiesIntegerInput.Name = "printCopiesIntegerInput";
            this.printCopiesIntegerInput.ShowUpDown = true;
            this.printCopiesIntegerInput.Value = 1;
            // 
            // labelX12
            // 
            resourceManager.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.BackgroundStyle.Class = "";
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Name = "labelX12";
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX11.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX11.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX11.BackgroundStyle.Class = "";
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resourceManager.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.ForeColor = System.Drawing.Color.DimGray;
            this.labelX11.Name = "labelX11";
            // 
            // printButton
            // 
            this.printButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.printButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.printButton.Image = ((System.Drawing.Image)(resourceManager.GetObject("printButton.Image")));
            this.printButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            resourceManager.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // previewPanel
            // 
            resourceManager.ApplyResources(this.previewPanel, "previewPanel");
            this.previewPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.previewPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.previewPanel.Controls.Add(this.progressPanel);
            this.previewPanel.Controls.Add(this.editorPanel);
            this.previewPanel.Controls.Add(this.previewLabel);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.previewPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.previewPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.previewPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.previewPanel.Style.GradientAngle = 90;
            // 
            // progressPanel
            // 
            resourceManager.ApplyResources(this.progressPanel, "progressPanel");
            this.progressPanel.Name = "progressPanel";
            // 
            // editorPanel
            // 
            this.editorPanel.Controls.Add(this.textControl);
            this.editorPanel.Controls.Add(this.previewStatusBar);
            resourceManager.ApplyResources(this.editorPanel, "editorPanel");
            this.editorPanel.Name = "editorPanel";
            // 
            // textControl
            // 
            this.textControl.BorderStyle = TXTextControl.BorderStyle.FixedSingle;
            resourceManager.ApplyResources(this.textControl, "textControl");
            this.textControl.EditMode = TXTextControl.EditMode.ReadOnly;
            this.textControl.Name = "textControl";
            this.textControl.ViewMode = TXTextControl.ViewMode.PageView;
            // 
            // previewStatusBar
            // 
            resourceManager.ApplyResources(this.previewStatusBar, "previewStatusBar");
            this.previewStatusBar.Name = "previewStatusBar";
            this.previewStatusBar.PageText = "Seite ";
            this.previewStatusBar.ShowColumn = false;
            this.previewStatusBar.ShowKeyStates = false;
            this.previewStatusBar.ShowLine = false;
            this.previewStatusBar.ShowSection = false;
            this.previewStatusBar.ShowSectionCounter = false;
            this.previewStatusBar.ShowZoom = false;
            // 
            // previewLabel
            // 
            this.previewLabel.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.previewLabel.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.previewLabel.BackgroundStyle.BorderBottomWidth = 1;
            this.previewLabel.BackgroundStyle.Class = "";
            this.previewLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.previewLabel.BackgroundStyle.MarginBottom = 10;
            resourceManager.ApplyResources(this.previewLabel, "previewLabel");
            this.previewLabel.ForeColor = System.Drawing.Color.DimGray;
            this.previewLabel.Name = "previewLabel";
            this.previewLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // PrintOptions
            // 
            resourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.panelEx11);
            this.Name = "PrintOptions";
            this.panelEx11.ResumeLayout(false);
            this.panelEx11.PerformLayout();
            this.preparingPanel.ResumeLayout(false);
            this.outlineOptionsPanel.ResumeLayout(false);
            this.outlineOptionsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outlineDepthIntegerInput)).EndInit();
            this.panelEx12.ResumeLayout(false);
            this.panelEx12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printCopiesIntegerInput)).EndInit();
            this.previewPanel.ResumeLayout(false);
            this.editorPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Printer settings dialog

        /// <summary>
        /// The wide entry point matches the LPWStr marshalling of the device name. With fMode 0 it
        /// returns the buffer size that OpenPrinterPropertiesDialog uses for its allocation.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW",
            SetLastError = true,
            ExactSpelling = true,
            CallingConvention = CallingConvention.StdCall)]
        private static extern int DocumentProperties(
            IntPtr hwnd,
            IntPtr hPrinter,
            [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName,
            IntPtr pDevModeOutput,
            IntPtr pDevModeInput,
            int fMode);

        /// <summary>
        /// Without ExactSpelling or a CharSet, the runtime marshals the name as ANSI and may
        /// resolve the A-suffixed export.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinter")]
        private static extern int OpenPrinter(string pPrinterName,
           out IntPtr hPrinter, IntPtr pDefault);

        /// <summary>
        /// Releases the handle obtained from OpenPrinter once the dialog is closed.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "ClosePrinter")]
        private static extern int ClosePrinter(IntPtr phPrinter);

        /// <summary>
        /// The DEVMODE handle from PrinterSettings.GetHdevmode is global memory, so it is locked to
        /// get a pointer and later unlocked and freed with these functions.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalLock")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint = "GlobalUnlock")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll", EntryPoint = "GlobalFree")]
        private static extern bool GlobalFree(IntPtr hMem);

        #endregion

        #region Initialization

        /// <summary>
        /// InitializeComponent must run first, because the following calls read the designer
        /// controls and attach handlers to printPrinters1 and printContent1. No preview is built
        /// here; RefreshPreview runs only on later user events.
        /// </summary>
        public PrintOptions()
        {
            InitializeComponent();
            InitializePrinters();
            InitializePrintContent();
            this.UpdateSelectedContent();
            // Captured on the UI thread so the background worker can use the same culture.
            currentCulture = Thread.CurrentThread.CurrentCulture;
        }

        #endregion

        #region Print Content

        /// <summary>
        /// The handler is an anonymous delegate, so it stays attached for the control's lifetime
        /// and cannot be removed by name.
        /// </summary>
        private void InitializePrintContent()
        {
            this.UpdateSelectedContent();

            printContent1.CheckedChanged += delegate(object s, EventArgs e)
            {
                // Each content change collapses the drop-down, updates the button and the outline
                // panel, and then rebuilds the preview.
                this.printContentButton.Expanded = false;
                this.UpdateSelectedContent();

                this.RefreshPreview();
            };
        }

        /// <summary>
        /// Mirrors the current content choice in the UI. With no selected item the button keeps its
        /// old text and image, but the outline panel and the preview box visibility are still set.
        /// </summary>
        private void UpdateSelectedContent()
        {
            var selectedButtonItem = printContent1.SelectedItem;
            if (selectedButtonItem != null)
            {
                this.printContentButton.Text = selectedButtonItem.Text;
                this.printContentButton.Image = selectedButtonItem.Image;
            }

            this.outlineOptionsPanel.Visible = printContent1.PrintContentType == PrintContentType.Outline;
            // Only Visible is changed; the box's Checked state is kept, so a hidden box that was
            // checked is checked again when it reappears.
            this.showPreviewCheckBox.Visible = HasPreview;
        }

        /// <summary>
        /// Reloads the preview in the background, if the selected content has a preview and the preview is enabled.
        /// </summary>
        private void RefreshPreview()
        {
            // Visibility is applied before the busy check, so a request that is only queued still
            // updates the panels at once.
            this.showPreviewCheckBox.Visible = HasPreview;
            this.previewPanel.Visible = this.previewLabel.Visible = 
                this.progressPanel.Visible = this.preparingPanel.Visible =
                HasPreview && this.showPreviewCheckBox.Checked;

            if (HasPreview && this.showPreviewCheckBox.Checked)
            {
                if (this.backgroundWorker.IsBusy)
                {
                    // The running fill is not stopped; it finishes, and RunWorkerCompleted starts
                    // the queued refresh.
                    this.refreshPending = true;
                    return;
                }

                // The status bar is detached during the background fill and set again when the
                // worker completes.
                textControl.StatusBar = null;

                // Paired with ResumeLayout in backgroundWorker_RunWorkerCompleted.
                textControl.SuspendLayout();
                // Every Refresh method appends at the caret, so the document is emptied first;
                // ResetTextControl also puts the caret at 0.
                ResetTextControl();
                // The preview is laid out with the selected printer so page breaks match the
                // printed pages.
                textControl.FormattingPrinter = printPrinters1.SelectedPrinter.DeviceID;

                this.previewProgressBar.Minimum = 0;
                this.previewProgressBar.Value = 0;

                // Reset here because the outline fill does not reset it itself.
                this.progress = 0;
                string prepareWhat = "";

                if (printContent1.PrintContentType == PrintContentType.CurrentArticle)
                {
                    // The current article counts as one step.
                    this.previewProgressBar.Maximum = 1;
                    prepareWhat = resources.PrintingStrings.PrepareCurrentArticle;
                }
                else if (printContent1.PrintContentType == PrintContentType.Outline)
                {
                    // AppendOutlineNodeText advances progress once per visited node and by the
                    // size of every skipped subtree, so the count grows toward this total of
                    // outline nodes.
                    this.previewProgressBar.Maximum = this.projectController.Outline.All.Nodes.Count();
                    prepareWhat = resources.PrintingStrings.PrepareOutline;
                }
                else if (printContent1.PrintContentType == PrintContentType.Index)
                {
                    this.previewProgressBar.Maximum = this.projectController.Project.Articles.Count;
                    prepareWhat = resources.PrintingStrings.PrepareIndex;
                }
                else if (printContent1.PrintContentType == PrintContentType.Bilbiography)
                {
                    // RefreshBilbiography reports one step per reference, which matches this
                    // total.
                    this.previewProgressBar.Maximum = this.projectController.ReferenceController.References.Count;
                    prepareWhat = resources.PrintingStrings.PrepareBilbiography;
                }
                else if (printContent1.PrintContentType == PrintContentType.Project)
                {
                    this.previewProgressBar.Maximum = this.projectController.Project.Articles.Count;
                    prepareWhat = resources.PrintingStrings.PrepareProject;
                }

                // prepareWhat stays empty for a content type not listed above.
                preparingLabel.Text = String.Format(resources.PrintingStrings.PreparingPreview, prepareWhat);
                // The argument false tells DoWork to build a first-page preview and not to print.
                this.backgroundWorker.RunWorkerAsync(false);
            }
        }

        /// <summary>
        /// Releases resources which prevent TX from closing the preview.
        /// </summary>
        public void Reset()
        {
            // Unchecking the box starts RefreshPreview, which hides the preview panels before the
            // text is cleared.
            showPreviewCheckBox.Checked = false;
            // Reset does not cancel a running worker; it hides the preview through the checkbox
            // and empties the text control.
            ResetTextControl();

        }

        /// <summary>
        /// Writes the index: titles sorted, grouped under a bold heading per first index character.
        /// Entries with an empty title are skipped but still count for progress.
        /// </summary>
        private void RefreshIndex(bool onlyFirstPage)
        {
            // SetHeaderFooter puts this title in the header and a page number in the footer.
            SetHeaderFooter(String.Format("{0} - {1}", resources.MainFormStrings.index, this.projectController.Project.Title));

            // Null means no heading has been written yet, which keeps the blank line from being
            // inserted before the first heading.
            string lastSection = null;
            progress = 0;

            // OrderBy uses the default string comparer, which follows the current culture, so the
            // culture set in DoWork also decides the sort order.
            foreach (var termEntry in this.projectController.TermEntries.OrderBy(t => t.Title))
            {
                if (backgroundWorker.CancellationPending)
                    return;

                // Entries with a null or empty title add no text, but the progress report below
                // still runs for them.
                if (!String.IsNullOrEmpty(termEntry.Title))
                {
                    int selectionStart = textControl.Selection.Start;
                    var firstChar = Utilities.Helper.GetFirstIndexCharacter(termEntry.Title);

                    // section headlines
                    if (lastSection == null || firstChar != lastSection)
                    {
                        // add linefeed in normal styles after first section
                        if (lastSection != null)
                        {
                            textControl.Selection.Text = Environment.NewLine;
                            // Moves past the extra line feed so the heading is formatted at the
                            // right place.
                            selectionStart++;
                            textControl.Selection.Start = selectionStart;
                        }

                        textControl.Selection.Text = firstChar + Environment.NewLine;
                        textControl.Selection.Start = selectionStart;
                        // Only the heading character, not its line break, is made bold and large.
                        textControl.Selection.Length = 1;
                        textControl.Selection.Bold = true;
                        // The size is given in twips, so 300 is 15 points.
                        textControl.Selection.FontSize = 300;
                        // Past the heading character and its line break of one character, as
                        // counted here.
                        textControl.Selection.Start = selectionStart + 2;
                        textControl.Selection.Length = 0;
                        lastSection = firstChar;
                    }

                    // The caret is placed explicitly after each insert. For example, a start of 10
                    // and the title "Baum" leave the caret at 15: four characters plus one for the
                    // line break.
                    selectionStart = textControl.Selection.Start;
                    textControl.Selection.Text = termEntry.Title + Environment.NewLine;
                    // One is added for the line break, treated as a single character by the text
                    // control.
                    textControl.Selection.Start = selectionStart + termEntry.Title.Length + 1;
                    textControl.Selection.Length = 0;
                }

                // Reported before the page check, so the bar also moves for the entry whose text
                // caused the cancel.
                this.backgroundWorker.ReportProgress(progress++);

                // Checked after every entry, so at most one entry's text goes past the first page
                // before it is trimmed.
                if(onlyFirstPage) 
                    CheckFirstPageAndCancel();
            }
        }

        /// <summary>
        /// Stops a first-page preview once the content spills onto a second page. Text from the
        /// second page's start up to the caret is cut, then the worker is asked to cancel so the
        /// filling loops end at their next CancellationPending check.
        /// </summary>
        private void CheckFirstPageAndCancel()
        {
            // Pages is read again after every insert; while the text fits on one page nothing
            // happens.
            if (textControl.Pages > 1)
            {
                var p = textControl.GetPages()[1];
                int selectionEnd = textControl.Selection.Start;
                // GetPages() counts from 1, so p is page 1, and its length is the position where
                // page 2 starts; everything from there to the current caret is removed.
                int length = p.Length;
                textControl.Selection.Start = length;
                textControl.Selection.Length = selectionEnd - length;
                // Assigning an empty string replaces the selected range, which deletes the
                // overflow.
                textControl.Selection.Text = "";
                // CancelAsync only sets CancellationPending. The calling loop finishes its current
                // step, its next check returns, and RunWorkerCompleted then runs as for any
                // finished run.
                backgroundWorker.CancelAsync();
            }
        }
        
        /// <summary>
        /// Writes each reference's bibliography text followed by an empty line, ordered by the
        /// authors string, with one progress step per reference.
        /// </summary>
        private void RefreshBilbiography(bool onlyFirstPage)
        {
            SetHeaderFooter(String.Format("{0} - {1}", resources.MainFormStrings.Bilbiography, this.projectController.Project.Title));

            progress = 0;

            // Like the index, the order follows the current culture through the default string
            // comparer.
            foreach (Core.Reference reference in this.projectController.ReferenceController.References.OrderBy(r => r.AuthorsString))
            {
                if (backgroundWorker.CancellationPending)
                    return;

                int selectionStart = textControl.Selection.Start;
                var bibliographyText = reference.BibliographyText;
                textControl.Selection.Text = bibliographyText + Environment.NewLine + Environment.NewLine;
                // Two line breaks, each treated as one character, leave an empty line between
                // references.
                textControl.Selection.Start = selectionStart + bibliographyText.Length + 2;
                textControl.Selection.Length = 0;

                this.backgroundWorker.ReportProgress(progress++);

                if(onlyFirstPage) 
                    CheckFirstPageAndCancel();
            }
        }

        /// <summary>
        /// LoadArticle reads the article from the project by id, not from the editor's own buffer.
        /// The page check runs once, after the whole article is inserted.
        /// </summary>
        private void RefreshCurrentArticle(bool onlyFirstPage)
        {
            LoadArticle(this.CurrentEditor.ArticleId);

            if (onlyFirstPage)
                CheckFirstPageAndCancel();
        }

        /// <summary>
        /// Appends the article of every term entry in title order, with a form feed before each
        /// article after the first.
        /// </summary>
        private void RefreshProject(bool onlyFirstPage)
        {
           SetHeaderFooter(String.Format("{0} - {1}", resources.MainFormStrings.domain, this.projectController.Project.Title));

            // Set before the loop, so with onlyFirstPage the loop always leaves after the first
            // article and CheckFirstPageAndCancel is never reached here.
            pageBreakBetweenArticles = true;
            progress = 0;

            foreach (var termEntry in this.projectController.TermEntries.OrderBy(t => t.Title))
            {
                if (backgroundWorker.CancellationPending)
                    return;

                // LoadArticle checks CancellationPending once more, so a cancel can also stop
                // before an article's text is added.
                LoadArticle(termEntry.Id);

                this.backgroundWorker.ReportProgress(progress++);

                if (onlyFirstPage)
                {
                    if (pageBreakBetweenArticles)
                    {
                        // The preview of a project shows just its first article.
                        break; // first page break appeard
                    }
                    else
                    {
                        CheckFirstPageAndCancel();
                    }
                }
            }
        }

        /// <summary>
        /// Appends one article at the caret: an optional form feed, the title in the project's
        /// title style, then the stored content. An exception anywhere is caught and ignored, so
        /// the fill continues with the next article and the partial text stays.
        /// </summary>
        private void LoadArticle(string articleId)
        {
            try
            {
                // get the article
                Core.Article article = projectController.GetTermArticleById(articleId);
                if (article == null)
                    return;

                if (backgroundWorker.CancellationPending)
                    return;

                // create a new document target for the article
                TXTextControl.DocumentTarget documentTarget = new TXTextControl.DocumentTarget(article.Id);
                // The target, named by the article id, is added before the title is inserted.
                textControl.DocumentTargets.Add(documentTarget);

                // insert a pagebreak and the article's title
                int selectionStart = textControl.Selection.Start;
                // No form feed before the first article, so the document does not start with an
                // empty page.
                if (pageBreakBetweenArticles && selectionStart > 0)
                {
                    // A form feed character becomes a page break in the text control, one article
                    // per page.
                    textControl.Selection.Text = "\f";
                    selectionStart++;
                }
                // For example, at start 0 with the title "Intro", the selection below covers 0 to
                // 5 for styling and the caret then moves to 6.
                textControl.Selection.Text = article.Title + Environment.NewLine;
                textControl.Selection.Start = selectionStart;
                textControl.Selection.Length = article.Title.Length;

                // set title format style, if contained in project's templates
                if (projectController.Project.FormatStyleTitle != null && projectController.Project.FormatStyleTitle.Length > 0)
                {
                    // The style is assigned only when its name is found among the paragraph styles
                    // that ResetTextControl applied from the project's templates.
                    TXTextControl.ParagraphStyle titleStyle = textControl.ParagraphStyles.GetItem(projectController.Project.FormatStyleTitle);
                    if (titleStyle != null)
                    {
                        textControl.Selection.FormattingStyle = projectController.Project.FormatStyleTitle;
                    }
                }

                // Past the title and its line break, so the article's content is loaded after the
                // title.
                textControl.Selection.Start = selectionStart + article.Title.Length + 1;

                // insert the content of an article other than HTML, read as the editor reads it
                if (article.Format != Core.ArticleFormat.Html)
                {
                    try
                    {
                        byte[] content = projectController.GetArticleContent(article.Id, article.Format);
                        // Null or empty content adds nothing, and the title is left on its own.
                        if (content != null && content.Length > 0)
                        {
                            // The binary stream type comes from the article's format through the
                            // helper; the content is inserted at the caret after the title.
                            textControl.Selection.Load(content, TextControlUtilities.TextControlHelper.GetBinaryStreamType(article.Format));
                        }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Adds a header holding the given title and a right-aligned page-number footer to the
        /// section returned by Sections.GetItem(). It is called once at the start of each fill
        /// except for the current article.
        /// </summary>
        private void SetHeaderFooter(string title)
        {
            // add a footer with the page number for each page
            // see: http://stackoverflow.com/questions/8879088/add-page-x-of-n-footer-in-textcontrol-net/8879567#8879567
            textControl.Sections.GetItem().HeadersAndFooters.Add(TXTextControl.HeaderFooterType.Header);
            TXTextControl.HeaderFooter headerFooter = textControl.Sections.GetItem().HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);
            headerFooter.Selection.Text = title;
            // Page numbers start at 1 and use Arabic numerals.
            TXTextControl.PageNumberField pageNumberField = new TXTextControl.PageNumberField(1, TXTextControl.NumberFormat.ArabicNumbers);
            // The field is then kept when it is copied to every page of the footer.
            pageNumberField.DoubledInputPosition = true;
            textControl.Sections.GetItem().HeadersAndFooters.Add(TXTextControl.HeaderFooterType.Footer);
            TXTextControl.HeaderFooter footerPrimaryHeaderFooter = textControl.Sections.GetItem().HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Footer);
            footerPrimaryHeaderFooter.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Right;
            footerPrimaryHeaderFooter.PageNumberFields.Add(pageNumberField);
        }

        /// <summary>
        /// Starts from the root's direct children, so the root itself is never written. Each
        /// subtree is written depth-first with the depth limit read from the input control.
        /// </summary>
        private void RefreshOutline(bool onlyFirstPage)
        {
            SetHeaderFooter(String.Format("{0} - {1}", resources.MainFormStrings.outline, this.projectController.Project.Title));
            var root = projectController.Outline.Root;
            foreach (var child in root.DirectChildren.Nodes)
            {
                if (backgroundWorker.CancellationPending)
                    return;

                // The depth limit is read for each top-level child, so all of its subtree uses the
                // same value.
                AppendOutlineNodeText(child, outlineDepthIntegerInput.Value, onlyFirstPage);
            }
        }

        /// <summary>
        /// Writes one node as a line of light gray tree glyphs followed by its title in black, then
        /// recurses into its children in order.
        /// </summary>
        private void AppendOutlineNodeText(Core.Generic.INode<Core.TermEntry> node, int maxDepth, bool onlyFirstPage)
        {
            if (backgroundWorker.CancellationPending)
                return;

            // Reported before the depth test, so a skipped node also counts one step.
            this.backgroundWorker.ReportProgress(progress++);

            // Nodes deeper than maxDepth are skipped with their subtree, and the progress count
            // moves past them all. For a node with 4 nodes in its subtree, progress moves by 1
            // here and 3 below, so the bar still ends at the outline's node count.
            if (node.Depth > maxDepth)
            {
                this.progress += node.All.Nodes.Count() - 1;
                return;
            }

            // get lines to the left for the level indentation
            bool isLast = true;
            Core.Generic.INode<Core.TermEntry> currentNode = node;
            // A node whose first child is shown gets a branch glyph; otherwise it walks up while
            // each node is last among its siblings, stopping below the root, to decide whether to
            // draw the closing glyph.
            if (node.HasChild && node.Child.Depth < maxDepth)
            {
                isLast = false;
            }
            else
            {
                // go up and check if is last
                while (currentNode.Parent != null && currentNode.IsLast && currentNode.Parent.Depth > 0)
                {
                    currentNode = currentNode.Parent;
                }
                isLast = currentNode.IsLast;
            }

            // level lines
            int selectionStart = textControl.Selection.Start;
            // For example, depth 1 and last gives "└── ", a prefix of four characters, and the
            // title starts right after it.
            string levelIndentation = GetLevelIndentationString(node.Depth, isLast);
            textControl.Selection.Text = levelIndentation;
            textControl.Selection.Start = selectionStart;
            textControl.Selection.Length = levelIndentation.Length;
            // Only the glyph prefix is grayed; the title is set to black next, so the colour does
            // not carry over.
            textControl.Selection.ForeColor = Color.LightGray;

            // node title
            textControl.Selection.Start = selectionStart + levelIndentation.Length;
            textControl.Selection.Length = 0;

            selectionStart = textControl.Selection.Start;
            textControl.Selection.Text = node.Data.Title + Environment.NewLine;
            textControl.Selection.Start = selectionStart;
            textControl.Selection.Length = node.Data.Title.Length;
            textControl.Selection.ForeColor = Color.Black;

            // Past the title and its line break, so the next node starts on a new line.
            textControl.Selection.Start = selectionStart + node.Data.Title.Length + 1;
            textControl.Selection.Length = 0;

            // Checked after every line; once the worker is cancelled, the test at the top of each
            // recursive call ends the walk.
            if (onlyFirstPage)
                CheckFirstPageAndCancel();

            // child nodes
            foreach (var child in node.DirectChildren.Nodes)
            {
                AppendOutlineNodeText(child, maxDepth, onlyFirstPage);
            }
        }

        /// <summary>
        /// Builds the tree prefix for a line of the outline. Level 0 gives an empty string; level
        /// 2, not last, gives "├" followed by two "──" pairs and a space.
        /// </summary>
        private string GetLevelIndentationString(int level, bool isLast = false)
        {
            // Depth 0 is the root, which RefreshOutline does not write, so it gets no prefix.
            if (level == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            if (isLast)
            {
                sb.Append("└");
            }
            else
            {
                sb.Append("├");
            }

            // The prefix has one glyph, two characters per level and a trailing space: level 3
            // gives 1 + 6 + 1 = 8 characters.
            for (int i = 0; i < level; i++)
            {
                sb.Append("──");
            }
            sb.Append(" ");

            return sb.ToString();
        }

        /// <summary>
        /// Empties the text control and re-applies the project's template styles so the title
        /// formatting used by LoadArticle can find its style by name.
        /// </summary>
        public void ResetTextControl()
        {
            // remove existing text
            this.textControl.Text = "";
            // Both the Text property and Clear are used to empty the control before new content is
            // added.
            this.textControl.Clear();

            // create TemplateStyles
            if (this.textControl.Selection != null)
            {
                // Starting at 0 lets LoadArticle see position 0 and skip the form feed before the
                // first article.
                this.textControl.Selection.Start = 0;
                this.textControl.Selection.Length = 0;
                TextControlUtilities.TextControlHelper.ApplyTemplateStyles(this.textControl, this.projectController);
            }
        }

        #endregion

        #region Printers

        /// <summary>
        /// The initial printer settings are built for the default selection, and later changes in
        /// printPrinters1 rebuild them. Unlike a content change, a printer change does not rebuild
        /// the preview; the preview's formatting printer is set only when RefreshPreview runs.
        /// </summary>
        private void InitializePrinters()
        {
            this.UpdateSelectedPrinter();

            this.printPrinters1.CheckedChanged += delegate(object s, EventArgs e)
            {
                UpdateSelectedPrinter();
                this.printersButton.Expanded = false;
            };
        }

        /// <summary>
        /// A new PrinterSettings is stored in printersButton.Tag on every change, so changes made
        /// in the properties dialog are dropped when the selection changes, even when the same
        /// printer is chosen again. With no selection the old Tag stays.
        /// </summary>
        private void UpdateSelectedPrinter()
        {
            if (printPrinters1.SelectedPrinter != null)
            {
                var printer = printPrinters1.SelectedPrinter;
                printersButton.Image = PrintPrinters.GetPrinterButtonImage(printer);
                printersButton.Text = PrintPrinters.GetPrinterButtonText(printer);

                var printerSettings = new PrinterSettings();
                printerSettings.PrinterName = printer.DeviceID;
                printersButton.Tag = printerSettings;
            }
        }

        private void printerPropertiesLabel_Click(object sender, EventArgs e)
        {
            // The Tag is null until a printer has been selected, and then the click does nothing.
            var printerSettings = printersButton.Tag as PrinterSettings;
            if (printerSettings != null)
            {
                OpenPrinterPropertiesDialog(printerSettings);
            }
        }

        private void OpenPrinterPropertiesDialog(PrinterSettings printerSettings)
        {
            if (printerSettings != null)
            {
                // The dialog's result is written into this PrinterSettings object, which is the
                // one kept in printersButton.Tag, so the next print picks it up.
                IntPtr hPrinter;
                OpenPrinter(printerSettings.PrinterName, out hPrinter, IntPtr.Zero);

                // GetHdevmode returns a global memory copy of the current settings, merged with
                // the default page settings. It must be locked to get the pointer passed as input.
                IntPtr hDevMode = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);
                IntPtr pDevMode = GlobalLock(hDevMode);

                // With fMode 0 and no output buffer, DocumentProperties only returns the size in
                // bytes of the full DEVMODE, driver-private data included, so the output buffer
                // below is sized from this call.
                int sizeNeeded = DocumentProperties(this.Handle, hPrinter, printerSettings.PrinterName, pDevMode, pDevMode, 0);

                // Sized from the first call so the driver-private part of the DEVMODE fits; a
                // smaller buffer would be overrun by the second call.
                IntPtr devModeData = Marshal.AllocHGlobal(sizeNeeded);

                // DM_IN_BUFFER merges the current settings from pDevMode, DM_PROMPT shows the
                // driver's properties dialog, and DM_OUT_BUFFER writes the result into
                // devModeData; all three flags are needed to show, edit and read back the
                // settings.
                DocumentProperties(this.Handle, hPrinter, printerSettings.PrinterName, devModeData, pDevMode, DM_IN_BUFFER | DM_OUT_BUFFER | DM_PROMPT);

                // Both the printer handle and the lock are released before the new DEVMODE is
                // copied into the settings.
                ClosePrinter(hPrinter);
                GlobalUnlock(hDevMode);

                // SetHdevmode copies the DEVMODE into the settings, so devModeData can be freed
                // right after; both the printer settings and the default page settings take the
                // new values.
                printerSettings.SetHdevmode(devModeData);
                printerSettings.DefaultPageSettings.SetHdevmode(devModeData);

                // hDevMode was allocated by GetHdevmode and must be unlocked before it is freed.
                GlobalFree(hDevMode);
                Marshal.FreeHGlobal(devModeData);
            }
        }

        #endregion

        #region Print actions

        /// <summary>
        /// Returns a new document on each call, built on the settings kept in the printers button's
        /// Tag, or null if no printer was selected.
        /// </summary>
        private System.Drawing.Printing.PrintDocument PrintDocument
        {
            get
            {
                var printerSettings = printersButton.Tag as PrinterSettings;
                if (printerSettings != null)
                {
                    var printDocument = new System.Drawing.Printing.PrintDocument();
                    // The settings object is shared, not copied, so the Copies value below is also
                    // written into the object kept in the Tag.
                    printDocument.PrinterSettings = printerSettings;
                    // Copies is a short; the input's minimum of 1 keeps the value positive.
                    printDocument.PrinterSettings.Copies = (short)printCopiesIntegerInput.Value;
                    return printDocument;
                }

                return null;
            }
        }

        /// <summary>
        /// Prints the current document depending on the selected options.
        /// </summary>
        private void printButton_Click(object sender, EventArgs e)
        {
            if (this.backgroundWorker.IsBusy)
            {
                // The running fill is not stopped; the print starts when RunWorkerCompleted
                // replays this handler.
                this.printPending = true;
                return;
            }

            // prepare textControl
            this.previewPanel.Visible = true;
            this.progressPanel.Visible = true;
            this.previewLabel.Visible = false;
            // A print always rebuilds the full document from scratch instead of reusing the
            // first-page preview.
            ResetTextControl();
            textControl.FormattingPrinter = printPrinters1.SelectedPrinter.DeviceID;

            this.previewProgressBar.Minimum = 0;
            this.previewProgressBar.Value = 0;

            this.progress = 0;
            string prepareWhat = "";

            if (printContent1.PrintContentType == PrintContentType.Outline)
            {
                this.previewProgressBar.Maximum = this.projectController.Outline.All.Nodes.Count();
                prepareWhat = resources.PrintingStrings.PrepareOutline;
            }
            else if (printContent1.PrintContentType == PrintContentType.Index)
            {
                this.previewProgressBar.Maximum = this.projectController.Project.Articles.Count;
                prepareWhat = resources.PrintingStrings.PrepareIndex;
            }
            else if (printContent1.PrintContentType == PrintContentType.Bilbiography)
            {
                this.previewProgressBar.Maximum = this.projectController.ReferenceController.References.Count;
                prepareWhat = resources.PrintingStrings.PrepareBilbiography;
            }
            else if (printContent1.PrintContentType == PrintContentType.Project)
            {
                this.previewProgressBar.Maximum = this.projectController.Project.Articles.Count;
                prepareWhat = resources.PrintingStrings.PrepareProject;
            }

            preparingLabel.Text = String.Format(resources.PrintingStrings.PreparingPrint, prepareWhat);
            // This panel holds the Cancel button and the progress label for the preparation.
            preparingPanel.Visible = true;

            // The argument true tells DoWork to build the whole document and print it.
            this.backgroundWorker.RunWorkerAsync(true);
        }

        /// <summary>
        /// Fills the whole project without the first-page limit, then prints it through the text
        /// control using the settings from the printers button.
        /// </summary>
        private void PrintProject()
        {
            RefreshProject(false);
            var printDocument = PrintDocument;
            printDocument.DocumentName = this.projectController.Project.Title;
            this.textControl.Print(printDocument);
        }

        /// <summary>
        /// Same sequence for the bibliography: full fill first, then print under a document name
        /// built from the bibliography label and the project title.
        /// </summary>
        private void PrintBilbiography()
        {
            RefreshBilbiography(false);
            var printDocument = PrintDocument;
            printDocument.DocumentName = String.Format("{0} - {1}", resources.MainFormStrings.Bilbiography, this.projectController.Project.Title);
            this.textControl.Print(printDocument);
        }

        private void PrintIndex()
        {
            RefreshIndex(false);
            var printDocument = PrintDocument;
            printDocument.DocumentName = String.Format("{0} - {1}", resources.MainFormStrings.index, this.projectController.Project.Title);
            this.textControl.Print(printDocument);
        }

        private void PrintOutline()
        {
            RefreshOutline(false);
            var printDocument = PrintDocument;
            printDocument.DocumentName = String.Format("{0} - {1}", resources.MainFormStrings.outline, this.projectController.Project.Title);
            this.textControl.Print(printDocument);
        }

        /// <summary>
        /// The editor prints its own document; the text control stays unfilled and no progress is
        /// reported.
        /// </summary>
        private void PrintCurrentArticle()
        {
            if (this.currentEditor != null)
            {
                this.currentEditor.Print(PrintDocument);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// RefreshPreview returns without work when the outline is not the selected content or the
        /// preview is off.
        /// </summary>
        private void outlineDepthIntegerInput_ValueChanged(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        private void showPreviewCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        /// <summary>
        /// Runs on the worker thread. The boolean argument chooses between a full fill followed by
        /// printing and a first-page preview fill, and the content type chooses the method. A
        /// content type not listed does nothing.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not take the UI thread's culture, so the culture captured in
            // the constructor is set here for the resource strings used while filling the
            // document.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = currentCulture;
            bool isPrintOperation = false;
            // A missing argument is treated as a preview.
            if (e.Argument != null)
            {
                isPrintOperation = (bool)e.Argument;
            }

            if(isPrintOperation)
            {
                if (printContent1.PrintContentType == PrintContentType.CurrentArticle)
                {
                    PrintCurrentArticle();
                }
                else if (printContent1.PrintContentType == PrintContentType.Outline)
                {
                    PrintOutline();
                }
                else if (printContent1.PrintContentType == PrintContentType.Index)
                {
                    PrintIndex();
                }
                else if (printContent1.PrintContentType == PrintContentType.Bilbiography)
                {
                    PrintBilbiography();
                }
                else if (printContent1.PrintContentType == PrintContentType.Project)
                {
                    PrintProject();
                }
            }
            else
            {
                // just load the first page for preview
                if (printContent1.PrintContentType == PrintContentType.CurrentArticle)
                {
                    RefreshCurrentArticle(true);
                }
                else if (printContent1.PrintContentType == PrintContentType.Outline)
                {
                    RefreshOutline(true);
                }
                else if (printContent1.PrintContentType == PrintContentType.Index)
                {
                    RefreshIndex(true);
                }
                else if (printContent1.PrintContentType == PrintContentType.Bilbiography)
                {
                    RefreshBilbiography(true);
                }
                else if (printContent1.PrintContentType == PrintContentType.Project)
                {
                    RefreshProject(true);
                }
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The bar takes the item count reported by the filling loops, not a percentage; its
            // Maximum was set to the matching total before the worker started.
            previewProgressBar.Value = e.ProgressPercentage;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after both a finished and a cancelled fill, since CheckFirstPageAndCancel ends
            // a preview by cancelling.
            this.textControl.ResumeLayout();
            // After a fill the caret sits at the end of the text; moving it to 0 before focusing
            // shows the document from its start.
            textControl.Selection.Start = 0;
            textControl.Selection.Length = 0;
            // The status bar detached in RefreshPreview is reattached here.
            textControl.StatusBar = this.previewStatusBar;
            textControl.Focus();
            // After printing, the preview panel stays shown only if a preview was requested.
            this.previewPanel.Visible = this.previewLabel.Visible = HasPreview && this.showPreviewCheckBox.Checked;
            this.progressPanel.Visible = false;
            this.preparingPanel.Visible = false;

            // A queued print is handled before a queued refresh; the refresh stays queued and runs
            // after that print's own completion.
            if (this.printPending)
            {
                this.printPending = false;
                printButton_Click(this, EventArgs.Empty);
            }
            else if (this.refreshPending)
            {
                this.refreshPending = false;
                RefreshPreview();
            }
        }

        /// <summary>
        /// Only asks for cancellation: the fill loops stop at their next CancellationPending check,
        /// and PrintCurrentArticle never checks it.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.backgroundWorker.CancelAsync();
        }
        #endregion

    }
}
