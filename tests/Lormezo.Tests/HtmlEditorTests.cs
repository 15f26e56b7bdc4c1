using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Comzept.Genesis.NetRix;
using Xunit;

namespace Lormezo.Tests
{
	public class HtmlEditorTests
	{
		private class ClickableEditor : HtmlEditor
		{
			public void Click(Point p)
			{
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			}
		}

		[Fact]
		public void FormattingAndInsertsEditTheHtmlAndUndoTakesBackTheLast()
		{
			using (Form form = new Form())
			{
				HtmlEditor editor = new HtmlEditor();
				form.Controls.Add(editor);
				form.Show();
				editor.LoadHtml("<html><body><p>Hello world</p><p>More text</p></body></html>", null, true);
				editor.DesignModeEnabled = true;
				int updates = 0;
				editor.UpdateUI += delegate { updates++; };

				editor.Select(editor.Text.IndexOf("world"), 5);
				Assert.Equal("world", editor.Selection.Text);
				editor.TextFormatting.ToggleBold();
				Assert.Equal(HtmlCommandInfo.Latched, editor.CommandStatus(HtmlCommand.Bold));
				editor.TextFormatting.SetHtmlFormat(HtmlFormat.Header1);
				Assert.Equal(HtmlFormat.Header1, editor.TextFormatting.GetHtmlFormat());
				editor.Document.InsertHyperlink("http://example.org/");
				Assert.True(editor.Document.CanRemoveHyperlink);

				editor.Select(editor.Text.IndexOf("More"), 0);
				editor.Document.InsertTable(2, 2, "x", 1);
				Assert.NotNull(editor.TableFormatter.Table);
				Assert.Contains("<table border=\"1\"><tr><td>x</td><td>x</td></tr><tr><td>x</td><td>x</td></tr></table>More", editor.GetRawHtml());

				editor.Undo();
				Assert.Equal("<html><body><h1>Hello <b><a href=\"http://example.org/\">world</a></b></h1><p>More text</p></body></html>", editor.GetRawHtml());
				Assert.True(editor.CanRedo);
				Assert.True(editor.IsDirty);
				Assert.True(updates > 0);
			}
		}

		[Fact]
		public void ClickOnLinkRaisesBeforeNavigateWithItsUrl()
		{
			using (Form form = new Form())
			{
				ClickableEditor editor = new ClickableEditor();
				editor.Dock = DockStyle.Fill;
				form.Controls.Add(editor);
				form.Show();
				editor.LoadHtml("<p>See <a href=\"term://abc\">the term</a> here</p>");
				List<string> urls = new List<string>();
				editor.BeforeNavigate += (sender, e) => { urls.Add(e.Url); e.Cancel = true; };

				editor.Click(editor.GetPositionFromCharIndex(editor.Text.IndexOf("here") + 1));
				editor.Click(editor.GetPositionFromCharIndex(editor.Text.IndexOf("the term") + 2));

				Assert.Equal(new[] { "term://abc" }, urls);
				Assert.Equal("<p>See <a href=\"term://abc\">the term</a> here</p>", editor.GetRawHtml());
			}
		}
	}
}
