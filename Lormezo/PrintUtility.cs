/*
 * Flattens a TreeView into text lines, four spaces of indent per depth, and prints them after a
 * print dialog. PrintTree fills title and lines before printing. BeginPrint resets nextLine, and
 * each PrintPage call draws from nextLine until the bottom margin, asking for another page while
 * lines remain. The title appears only on the page that starts at line zero.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Lormezo
{
	/// <summary>
	/// Prints a tree as indented lines under a title, page by page.
	/// </summary>
	public class PrintUtility
	{
		private List<string> lines;
		private string title;
		/// <summary>
		/// Position of the next line to draw, carried from one PrintPage call to the next.
		/// </summary>
		private int nextLine;

		public void PrintTree(TreeView tree, string title)
		{
			this.title = title;
			lines = new List<string>();
			AddNodes(tree.Nodes, 0);

			PrintDocument document = new PrintDocument();
			document.DocumentName = title;
			document.BeginPrint += delegate { nextLine = 0; };
			document.PrintPage += new PrintPageEventHandler(document_PrintPage);
			PrintDialog dialog = new PrintDialog();
			dialog.Document = document;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				document.Print();
			}
		}

		private void AddNodes(TreeNodeCollection nodes, int level)
		{
			foreach (TreeNode node in nodes)
			{
				lines.Add(new string(' ', level * 4) + node.Text);
				AddNodes(node.Nodes, level + 1);
			}
		}

		private void document_PrintPage(object sender, PrintPageEventArgs e)
		{
			float y = e.MarginBounds.Top;
			using (Font titleFont = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
			using (Font font = new Font(FontFamily.GenericSansSerif, 10))
			{
				if (nextLine == 0)
				{
					e.Graphics.DrawString(title, titleFont, Brushes.Black, e.MarginBounds.Left, y);
					y += titleFont.GetHeight(e.Graphics) * 2;
				}
				float lineHeight = font.GetHeight(e.Graphics);
				// A line is drawn only if its full height fits above the bottom margin; otherwise
				// it opens the next page.
				while (nextLine < lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
				{
					e.Graphics.DrawString(lines[nextLine++], font, Brushes.Black, e.MarginBounds.Left, y);
					y += lineHeight;
				}
			}
			e.HasMorePages = nextLine < lines.Count;
		}
	}
}
