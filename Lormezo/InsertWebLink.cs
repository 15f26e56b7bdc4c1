/*
 * Modal dialog that asks for one web address. The designer-built buttons close it with OK or
 * Cancel, also reached by Enter and Escape. Callers read URL afterwards.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lormezo
{
	/// <summary>
	/// Zusammenfassung für InsertWebLink.
	/// </summary>
	public class InsertWebLink : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox urlTextBox;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button insertButton;
		private System.ComponentModel.Container components;

		public InsertWebLink()
		{
			InitializeComponent();

			// The prefix is selected as a whole, so typing replaces it and pasting a full address
			// does not double it.
			urlTextBox.Text = "http://";
			urlTextBox.SelectAll();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertWebLink));
			this.label1 = new System.Windows.Forms.Label();
			this.urlTextBox = new System.Windows.Forms.TextBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.insertButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// urlTextBox
			// 
			this.urlTextBox.AccessibleDescription = null;
			this.urlTextBox.AccessibleName = null;
			resources.ApplyResources(this.urlTextBox, "urlTextBox");
			this.urlTextBox.BackgroundImage = null;
			this.urlTextBox.Font = null;
			this.urlTextBox.Name = "urlTextBox";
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
			// 
			// insertButton
			// 
			this.insertButton.AccessibleDescription = null;
			this.insertButton.AccessibleName = null;
			resources.ApplyResources(this.insertButton, "insertButton");
			this.insertButton.BackgroundImage = null;
			this.insertButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.insertButton.Font = null;
			this.insertButton.Name = "insertButton";
			// 
			// InsertWebLink
			// 
			this.AcceptButton = this.insertButton;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.cancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.insertButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.urlTextBox);
			this.Controls.Add(this.label1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertWebLink";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Reads and writes the text box directly, so setting it before showing pre-fills the
		/// field.
		/// </summary>
		public string URL
		{
			get { return this.urlTextBox.Text; }
			set { this.urlTextBox.Text = value; }
		}
	}
}
