// Stand-in for the DevComponents DotNetBar2 library (message box and task dialog), written from its callers in this repository.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public enum eTaskDialogBackgroundColor { Default }
	[Flags]
	public enum eTaskDialogButton { Yes = 1, No = 2, YesNo = 3, Cancel = 8 }
	public enum eTaskDialogIcon { Information, Question }
	public enum eTaskDialogResult { Cancel, Yes, No, Custom1, Custom2 }

	public static class MessageBoxEx
	{
		public static DialogResult Show(string text) { return MessageBox.Show(text); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
	}

	public class Command : Component
	{
		public string Text { get; set; }
		public Image Image { get; set; }
		public bool Checked { get; set; }
		public event EventHandler Executed;
		internal void Execute() { Executed?.Invoke(this, EventArgs.Empty); }
	}

	public class TaskDialogInfo
	{
		/// <summary>
		/// Only the title, header, text, standard buttons, button commands and check box are kept.
		/// The icon, background color, radio buttons, footer text and footer image are dropped, so
		/// this stub never shows them, unlike DotNetBar's task dialog.
		/// </summary>
		public TaskDialogInfo(string title, eTaskDialogIcon icon, string header, string text, eTaskDialogButton buttons, eTaskDialogBackgroundColor color, Command[] radioButtons, Command[] buttonCommands, Command checkBoxCommand, string footerText, Image footerImage)
		{
			Title = title;
			Header = header;
			Text = text;
			Buttons = buttons;
			ButtonCommands = buttonCommands;
			CheckBoxCommand = checkBoxCommand;
		}

		public TaskDialogInfo(string title, eTaskDialogIcon icon, string header, string text, eTaskDialogButton buttons, eTaskDialogBackgroundColor color, Command[] radioButtons, Command[] buttonCommands, Command checkBoxCommand)
			: this(title, icon, header, text, buttons, color, radioButtons, buttonCommands, checkBoxCommand, null, null) { }

		internal string Title, Header, Text;
		internal eTaskDialogButton Buttons;
		internal Command[] ButtonCommands;
		internal Command CheckBoxCommand;
	}

	// A small modal form: header, text, one button per command, the standard buttons, and an optional check box.
	public static class TaskDialog
	{
		static Form current;
		static eTaskDialogResult result;

		public static eTaskDialogResult Show(TaskDialogInfo info)
		{
			using (var form = new Form { Text = info.Title, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterScreen, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
			{
				var flow = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Padding = new Padding(10) };
				flow.Controls.Add(new Label { Text = info.Header, AutoSize = true, MaximumSize = new Size(420, 0), Font = new Font(form.Font, FontStyle.Bold) });
				flow.Controls.Add(new Label { Text = info.Text, AutoSize = true, MaximumSize = new Size(420, 0) });
				foreach (Command c in info.ButtonCommands ?? new Command[0])
				{
					int h = TextRenderer.MeasureText(c.Text, form.Font, new Size(380, 0), TextFormatFlags.WordBreak).Height;
					var b = new Button { Text = c.Text, Image = c.Image, Size = new Size(420, Math.Max(h, c.Image == null ? 0 : c.Image.Height) + 12), TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText };
					b.Click += (s, e) => c.Execute();
					flow.Controls.Add(b);
				}
				if (info.CheckBoxCommand != null)
				{
					var cb = new CheckBox { Text = info.CheckBoxCommand.Text, AutoSize = true, Checked = info.CheckBoxCommand.Checked };
					cb.CheckedChanged += (s, e) => info.CheckBoxCommand.Checked = cb.Checked;
					flow.Controls.Add(cb);
				}
				var buttons = new FlowLayoutPanel { AutoSize = true };
				foreach (eTaskDialogButton b in new[] { eTaskDialogButton.Yes, eTaskDialogButton.No, eTaskDialogButton.Cancel })
				{
					if ((info.Buttons & b) == 0)
						continue;
					var button = new Button { Text = b.ToString() };
					var r = (eTaskDialogResult)Enum.Parse(typeof(eTaskDialogResult), b.ToString());
					button.Click += (s, e) => Close(r);
					buttons.Controls.Add(button);
				}
				flow.Controls.Add(buttons);
				form.Controls.Add(flow);
				form.KeyPreview = true;
				form.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) form.Close(); };
				Form outer = current;
				current = form;
				result = eTaskDialogResult.Cancel;
				try
				{
					form.ShowDialog();
					return result;
				}
				finally
				{
					current = outer;
				}
			}
		}

		public static void Close(eTaskDialogResult dialogResult)
		{
			if (current == null)
				return;
			result = dialogResult;
			current.Close();
		}
	}
}
