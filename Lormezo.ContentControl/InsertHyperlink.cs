/*
 * Edits a link in a TX Text Control document. Depending on what is at hand, it creates a new
 * hyperlink from the selection, replaces a document link with a hyperlink, or changes an existing
 * hyperlink's text and target. The constructors capture the text control and any current link, and
 * InitializeControls fills both text boxes for whichever case applies. On insert, the typed target
 * is normalized before it is used. InsertHyperLink and InsertDocumentLink share the same placement
 * steps: clear the selection, add a placeholder space, add the field, style it, and move the caret
 * past it.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Lormezo.Core;
using Lormezo.TextControlUtilities;

using TXTextControl;

namespace Lormezo.ContentControl
{
	public class InsertHyperlink : Office2007Form
	{
		private Lormezo.Core.IProjectController projectController;
		private TextControl textControl;
		/// <summary>
		/// These hold the link found when the dialog opened; when both are null, a new hyperlink is
		/// created.
		/// </summary>
		private HypertextLink currentHyperLink;
		private DocumentLink currentDocumentLink;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private ButtonX cancelButton;
		private ButtonX insertButton;
		private DevComponents.DotNetBar.Controls.TextBoxX linkTextTextBox;
		private System.Windows.Forms.Label label1;
		private DevComponents.DotNetBar.Controls.TextBoxX urlTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		private InsertHyperlink()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Edits the given hyperlink; currentDocumentLink stays null, so a null hyperLink falls
		/// back to the new-link path.
		/// </summary>
		public InsertHyperlink(TextControl textControl, HypertextLink hyperLink, IProjectController domainController)
			: this()
		{
			projectController = domainController;

			this.textControl = textControl;
			this.currentHyperLink = hyperLink;
			InitializeControls();
		}

		public InsertHyperlink(TextControl textControl, IProjectController projectController)
			: this()
		{
			this.projectController = projectController;

			this.textControl = textControl;
			// Takes whatever links GetItem returns for the control's current state; if both are
			// null, the dialog works as "new link".
			currentHyperLink = textControl.HypertextLinks.GetItem();
			currentDocumentLink = textControl.DocumentLinks.GetItem();

			InitializeControls();
		}

		private void InitializeControls()
		{
			if (currentHyperLink == null && currentDocumentLink == null)
			{
				// - it's a new hyperlink: initialize it with the current text selection
				if (textControl.Selection.Length > 0)
					this.linkTextTextBox.Text = textControl.Selection.Text;

				// Insert stays disabled until either text box changes.
				this.insertButton.Enabled = false;
			}
			else if (this.currentHyperLink == null)
			{
				this.linkTextTextBox.Text = this.currentDocumentLink.Text;
			}
			else
			{
				string target = this.currentHyperLink.Target;
				// CIFS-prefixed targets are shown as file paths through the helper;
				// insertButton_Click prepends the prefix again to targets starting with a double
				// backslash.
				if(target.StartsWith(Constants.CIFS_PROTOCOL))
				{
					target = TextControlHelper.ConvertCifsToFile(target);
				}
				this.linkTextTextBox.Text = this.currentHyperLink.Text;
				this.urlTextBox.Text = target;
			}
		}

		private void urlTextBox_Leave(object sender, EventArgs e)
		{
			// An empty link text is filled from the URL, so a link entered only by address still
			// has visible text.
			if (this.linkTextTextBox.Text.Length == 0)
			{
				// - set the link text textfield
				this.linkTextTextBox.Text = this.urlTextBox.Text;
			}
		}

		private void insertButton_Click(object sender, EventArgs e)
		{
			string targetUrl = this.urlTextBox.Text;
			if (targetUrl.StartsWith(@"\\"))
			{
				targetUrl = Constants.CIFS_PROTOCOL + targetUrl;
			}
			else if(!targetUrl.StartsWith("http://") && !targetUrl.StartsWith("https://"))
			{
				targetUrl = "http://" + targetUrl;
			}

			if (currentHyperLink == null && currentDocumentLink == null)
			{
				var link = new HypertextLink(this.linkTextTextBox.Text, targetUrl);
				InsertHyperLink(link);
			}
			else if (currentHyperLink == null)
			{
				// The document link under the caret is replaced by the new hyperlink.
				textControl.DocumentLinks.Remove(currentDocumentLink);
				InsertHyperLink(new HypertextLink(this.linkTextTextBox.Text, targetUrl));
			}
			else
			{
				// An existing hyperlink is changed in place rather than removed and reinserted.
				this.currentHyperLink.Text = this.linkTextTextBox.Text;
				this.currentHyperLink.Target = targetUrl;
			}
		}

		public void InsertHyperLink(HypertextLink link)
		{
			// - remove current selection
			if (textControl.Selection.Length > 0)
			{
				// Clearing the selected text means the new link replaces it instead of being
				// inserted beside it.
				textControl.Selection.Text = "";
			}
			textControl.Selection.Length = 0;

			// - insert some dummy text at the current input position, and reduce the input position
			// so that the dummy text is part of the textfield
			textControl.Selection.Text = " ";
			textControl.Selection.Start--;
			link.DoubledInputPosition = true;

			textControl.HypertextLinks.Add(link);

			// - select the inserted hyperlink
			textControl.Selection.Start = link.Start - 1;
			textControl.Selection.Length = link.Length;

			// - apply a "Link" character style to the link when there is one in the input document
			if (textControl.InlineStyles.Count > 0 && textControl.InlineStyles.GetItem("[Link]") != null)
			{
				textControl.Selection.FormattingStyle = "[Link]";
			}
			// Moves the caret just past the link with an empty selection, so typing continues
			// outside the field.
			textControl.Selection.Start = link.Start + link.Length;
			textControl.Selection.Length = 0;

			textControl.Focus();
		}

		/// <summary>
		/// Uses the same steps as InsertHyperLink but adds the link to DocumentLinks; any change to
		/// the placement steps must be made in both methods.
		/// </summary>
		public void InsertDocumentLink(DocumentLink link)
		{
			// - remove current selection
			if (textControl.Selection.Length > 0)
			{
				textControl.Selection.Text = "";
			}
			textControl.Selection.Length = 0;

			// - insert some dummy text at the current input position, and reduce the input position
			// so that the dummy text is part of the textfield
			textControl.Selection.Text = " ";
			textControl.Selection.Start--;
			link.DoubledInputPosition = true;

			textControl.DocumentLinks.Add(link);

			// - select the inserted link
			textControl.Selection.Start = link.Start - 1;
			textControl.Selection.Length = link.Length;

			// - apply a "Link" character style to the link when there is one in the input document
			if (textControl.InlineStyles.Count > 0 && textControl.InlineStyles.GetItem("[Link]") != null)
			{
				textControl.Selection.FormattingStyle = "[Link]";
			}
			textControl.Selection.Start = link.Start + link.Length;
			textControl.Selection.Length = 0;

			textControl.Focus();
		}

		private void InsertHyperlink_Load(object sender, EventArgs e)
		{

		}

		private void InsertHyperlink_Shown(object sender, EventArgs e)
		{
			// Focuses the URL box when link text is already filled in, otherwise the link text
			// box.
			if (this.linkTextTextBox.Text.Length > 0)
			{
				this.urlTextBox.Focus();
			}
			else
			{
				this.linkTextTextBox.Focus();
			}
		}

		private void urlTextBox_TextChanged(object sender, EventArgs e)
		{
			// Enablement follows only the box that changed last; linkTextTextBox_TextChanged does
			// the same for the link text.
			this.insertButton.Enabled = (this.urlTextBox.Text.Length > 0);
		}

		private void linkTextTextBox_TextChanged(object sender, EventArgs e)
		{
			this.insertButton.Enabled = (this.linkTextTextBox.Text.Length > 0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertHyperlink));
			this.urlTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.insertButton = new DevComponents.DotNetBar.ButtonX();
			this.label1 = new System.Windows.Forms.Label();
			this.linkTextTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.label2 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// urlTextBox
			// 
			this.urlTextBox.Border.Class = "TextBoxBorder";
			this.urlTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.urlTextBox, "urlTextBox");
			this.urlTextBox.Name = "urlTextBox";
			this.urlTextBox.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.urlTextBox.AutoCompleteSource = AutoCompleteSource.HistoryList;
			this.urlTextBox.TextChanged += new System.EventHandler(this.urlTextBox_TextChanged);
			this.urlTextBox.Leave += new System.EventHandler(this.urlTextBox_Leave);
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Controls.Add(this.cancelButton);
			this.flowLayoutPanel2.Controls.Add(this.insertButton);
			resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			// 
			// insertButton
			// 
			this.insertButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.insertButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.insertButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.insertButton, "insertButton");
			this.insertButton.Name = "insertButton";
			this.insertButton.Click += new System.EventHandler(this.insertButton_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// linkTextTextBox
			// 
			this.linkTextTextBox.Border.Class = "TextBoxBorder";
			this.linkTextTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.linkTextTextBox, "linkTextTextBox");
			this.linkTextTextBox.Name = "linkTextTextBox";
			this.linkTextTextBox.TextChanged += new System.EventHandler(this.linkTextTextBox_TextChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.urlTextBox, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.linkTextTextBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// InsertHyperlink
			// 
			this.AcceptButton = this.insertButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.flowLayoutPanel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertHyperlink";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.InsertHyperlink_Load);
			this.Shown += new System.EventHandler(this.InsertHyperlink_Shown);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
