// Stand-in for the HTML editor control library Comzept.Genesis.NetRix: text and block formatting of the selection.
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Hap = HtmlAgilityPack;

namespace Comzept.Genesis.NetRix.WebEditing {
	public enum FontUnit { Empty, XXSmall, XSmall, Small, Medium, Large, XLarge, XXLarge }
	public enum MoveCaret { EndOfParagraph, End }
}

namespace Comzept.Genesis.NetRix.WebEditing.Formatting {
	public class HtmlFormatterOptions {
		public HtmlFormatterOptions(char indentChar, int indentSize, int maxLineLength, bool makeXhtml) { IndentChar = indentChar; IndentSize = indentSize; }
		public char IndentChar { get; private set; }
		public int IndentSize { get; private set; }
	}

	public class TextFormatting {
		// The tag of each HtmlFormat, in the order of its values.
		static readonly string[] formatTags = { "p", "pre", "address", "h1", "h2", "h3", "h4", "h5", "h6", "ol", "ul", "dir", "menu", "dt", "dd", "p" };
		static readonly string[] renamable = { "p", "pre", "address", "h1", "h2", "h3", "h4", "h5", "h6", "dt", "dd" };
		static readonly string[] containers = { "div", "li", "blockquote", "td", "th", "body", "center", "dir", "menu" };
		static readonly string[] breaks = { "table", "tbody", "thead", "tr", "ul", "ol", "dl", "hr", "br", "form", "html", "head" };
		static readonly string[] inlineFormats = { "b", "strong", "i", "em", "u", "font", "span", "s", "strike", "sub", "sup" };
		readonly HtmlEditor ed;

		internal TextFormatting(HtmlEditor editor) { ed = editor; }

		internal static bool IsRenamable(Hap.HtmlNode n) { return renamable.Contains(n.Name); }
		internal static bool IsBlock(Hap.HtmlNode n) { return renamable.Contains(n.Name) || containers.Contains(n.Name); }
		internal static bool IsInline(Hap.HtmlNode n) { return n.NodeType != Hap.HtmlNodeType.Element || !IsBlock(n) && !breaks.Contains(n.Name); }

		public bool CanIndent { get { return ed.DesignModeEnabled; } }
		public bool CanUnindent { get { return ed.DesignModeEnabled && ed.Ancestor("blockquote") != null; } }
		public bool CanSetBackColor { get { return ed.DesignModeEnabled; } }
		public bool CanSetForeColor { get { return ed.DesignModeEnabled; } }
		public bool CanSetFontName { get { return ed.DesignModeEnabled; } }
		public bool CanSetFontSize { get { return ed.DesignModeEnabled; } }
		public bool CanSetHtmlFormat { get { return ed.DesignModeEnabled; } }

		public void ToggleBold() { Toggle("b", "strong"); }
		public void ToggleItalics() { Toggle("i", "em"); }
		public void ToggleUnderline() { Toggle("u"); }

		void Toggle(params string[] tags) {
			var n = ed.Ancestor(tags);
			if (n != null) ed.Unwrap(n);
			else ed.WrapSelection("<" + tags[0] + ">", "</" + tags[0] + ">");
		}

		public void RemoveInlineFormat() {
			if (ed.SelectionLength > 0) {
				string html = Regex.Replace(ed.SelectedText, @"</?(" + string.Join("|", inlineFormats) + @")\b[^>]*>", "", RegexOptions.IgnoreCase);
				ed.Splice(ed.SelectionStart, ed.SelectionLength, html, ed.SelectionStart, html.Length);
			}
			for (var n = ed.Ancestor(inlineFormats); n != null; n = ed.Ancestor(inlineFormats)) ed.Unwrap(n);
		}

		public HtmlFormat GetHtmlFormat() {
			var b = ed.Block();
			if (b == null) return HtmlFormat.None;
			string tag = b.Name == "li" && b.ParentNode != null ? b.ParentNode.Name : b.Name;
			int i = System.Array.IndexOf(formatTags, tag);
			return i < 0 ? HtmlFormat.None : (HtmlFormat)i;
		}

		public void SetHtmlFormat(HtmlFormat format) {
			if (format == HtmlFormat.OrderedList) ed.Document.CreateOrderedList();
			else if (format == HtmlFormat.UnorderedList) ed.Document.CreateUnorderedList();
			else {
				string tag = formatTags[(int)format];
				var b = ed.Block();
				if (b == null) return;
				if (IsRenamable(b)) { if (b.Name != tag) ed.Rename(b, tag); }
				else ed.WrapBlock("<" + tag + ">", "</" + tag + ">", false);
			}
		}

		internal string Align { get { var b = ed.Block(); return b == null ? "" : b.GetAttributeValue("align", "").ToLowerInvariant(); } }

		public void SetAlignment(Alignment alignment) {
			var b = ed.Block();
			if (b != null) ed.Edit(b, false, () => b.SetAttributeValue("align", alignment.ToString().ToLowerInvariant()));
		}

		public void Indent() { ed.WrapBlock("<blockquote>", "</blockquote>", false); }
		public void UnIndent() { var q = ed.Ancestor("blockquote"); if (q != null) ed.Unwrap(q); }

		string Attribute(string tag, string name) {
			for (var n = ed.NodeAt(ed.Anchor); n != null; n = n.ParentNode)
				if (n.Name == tag && n.Attributes[name] != null) return n.Attributes[name].Value;
			return "";
		}

		static string Html(Color c) { return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B); }
		static Color Parse(string c) { return c == "" ? Color.Empty : ColorTranslator.FromHtml(c.Trim()); }

		public string FontName {
			get { return Attribute("font", "face"); }
			set { ed.WrapSelection("<font face=\"" + value + "\">", "</font>"); }
		}

		public FontUnit FontSize {
			get { int size; int.TryParse(Attribute("font", "size"), out size); return (FontUnit)size; }
			set { ed.WrapSelection("<font size=\"" + (int)value + "\">", "</font>"); }
		}

		public Color ForeColor {
			get { return Parse(Attribute("font", "color")); }
			set { ed.WrapSelection("<font color=\"" + Html(value) + "\">", "</font>"); }
		}

		public Color BackColor {
			get { var m = Regex.Match(Attribute("span", "style"), @"background-color\s*:\s*([^;]+)"); return Parse(m.Success ? m.Groups[1].Value : ""); }
			set { ed.WrapSelection("<span style=\"background-color:" + Html(value) + "\">", "</span>"); }
		}
	}
}
