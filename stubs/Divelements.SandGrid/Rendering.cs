// Stand-in for the Divelements.SandGrid library: the drawing helpers a grid and its overrides draw with.
using System.Drawing;

namespace Divelements.SandGrid.Rendering {
	public class RenderingContext {
		internal RenderingContext(Graphics graphics, Font font, bool containsFocus) { Graphics = graphics; Font = font; ContainsFocus = containsFocus; }
		public Graphics Graphics { get; private set; }
		public Font Font { get; private set; }
		public bool ContainsFocus { get; private set; }
	}

	public class TextFormattingInformation {
		internal readonly StringFormat format;
		internal TextFormattingInformation(StringFormat format) { this.format = format; }
	}

	public static class IndependentText {
		public static void DrawText(Graphics graphics, string text, Font font, Rectangle bounds, TextFormattingInformation format, Color color) {
			using (SolidBrush brush = new SolidBrush(color))
				graphics.DrawString(text ?? "", font, brush, bounds, format.format);
		}
	}

	public class WindowsXPRenderer {
		public virtual void DrawGroupHeading(Graphics graphics, string text, Rectangle bounds, Font rowFont, GridColumn[] columns, TextFormattingInformation[] textFormats) {
			graphics.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
			using (Font font = new Font(rowFont, FontStyle.Bold))
				IndependentText.DrawText(graphics, text, font, bounds, textFormats[0], SystemColors.HotTrack);
		}
	}
}
