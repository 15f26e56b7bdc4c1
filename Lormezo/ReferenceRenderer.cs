/*
 * Draws grid group headings as bold blue text, indented, above a two-pixel separator along the
 * heading's bottom edge. All other drawing is inherited from WindowsXPRenderer.
 */
using System.Drawing;
using System.Windows.Forms;
using Divelements.SandGrid;
using Divelements.SandGrid.Rendering;

namespace Lormezo {
	class ReferenceRenderer : WindowsXPRenderer {
		private Color separatorColor = Color.FromArgb(123, 164, 224);
		private Color headingColor = Color.FromArgb(55, 104, 185);

		public override void DrawGroupHeading(Graphics graphics, string text, Rectangle bounds, Font rowFont, GridColumn[] columns, TextFormattingInformation[] textFormats) {
			using ( Pen pen = new Pen(separatorColor) ) {
				// The lines at Bottom-1 and Bottom-2 form a two-pixel rule, and Right-1 keeps it
				// inside the bounds.
				graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
				graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 2, bounds.Right - 1, bounds.Bottom - 2);
			}

			// Bounds of (0,0,200,30) become (15,6,185,30). The offset moves the rectangle down
			// rather than shrinking it.
			bounds.X += 15;
			bounds.Width -= 15;
			bounds.Offset(0, 6);

			// Only the first column's text format is used for the heading.
			using ( Font headingFont = new Font(rowFont, FontStyle.Bold) ) {
				IndependentText.DrawText(graphics, text, headingFont, bounds, textFormats[0], headingColor);
			}
		}


	}
}
