// Stand-in for the HTML editor control library Comzept.Genesis.NetRix: elements of the document and table editing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Hap = HtmlAgilityPack;

namespace Comzept.Genesis.NetRix.WebEditing.Elements {
	public interface IElement {
		string TagName { get; }
		string OuterHtml { get; }
		string InnerText { get; set; }
		ElementDom ElementDom { get; }
		void SetAttribute(string name, object value);
		string GetAttribute(string name);
	}

	public class ElementCollection : List<IElement> { }

	public class GenericElement : IElement {
		internal readonly HtmlEditor Editor;
		internal Hap.HtmlNode Node;
		internal string Path;

		internal GenericElement(HtmlEditor editor, Hap.HtmlNode node) {
			Editor = editor; Node = node;
			Track();
			ElementDom = new ElementDom(this);
			ExtendedProperties = new ElementExtendedProperties(this);
		}

		// Remembers where the node stands, so that the element finds its node again once the source is parsed anew.
		internal void Track() {
			var n = Node;
			while (n.ParentNode != null) n = n.ParentNode;
			Path = n.NodeType == Hap.HtmlNodeType.Document && n != Node ? Node.XPath : null;
		}

		internal Hap.HtmlNode N { get { Editor.Dom(); return Node; } }

		public ElementDom ElementDom { get; private set; }
		public ElementExtendedProperties ExtendedProperties { get; private set; }
		public string TagName { get { return N.Name.ToUpperInvariant(); } }
		public string OuterHtml { get { var n = N; return n.ParentNode == null ? n.OuterHtml : Editor.Outer(n); } }

		public string InnerText {
			get { return Hap.HtmlEntity.DeEntitize(N.InnerText); }
			set { var n = N; Editor.Edit(n, true, () => n.InnerHtml = WebUtility.HtmlEncode(value)); }
		}

		internal string Get(string name) { return Hap.HtmlEntity.DeEntitize(N.GetAttributeValue(name, "")); }

		internal void Set(string name, string value) {
			var n = N;
			Editor.Edit(n, false, () => { if (value == null) n.Attributes.Remove(name); else n.SetAttributeValue(name, WebUtility.HtmlEncode(value)); });
		}

		public void SetAttribute(string name, object value) { Set(name, value == null ? null : value.ToString()); }
		public string GetAttribute(string name) { return Get(name); }
		public void RemoveAttribute(string name) { Set(name, null); }

		public string GetStyleAttribute(string name) {
			var m = Regex.Match(Get("style"), @"(^|;)\s*" + Regex.Escape(name) + @"\s*:\s*([^;]*)", RegexOptions.IgnoreCase);
			return m.Success ? m.Groups[2].Value.Trim() : "";
		}

		public void SetStyleAttribute(string name, string value) {
			var style = Get("style").Split(';').Where(s => s.Contains(':') && s.Split(':')[0].Trim() != name).Select(s => s.Trim()).ToList();
			if (!string.IsNullOrEmpty(value)) style.Add(name + ": " + value);
			Set("style", style.Count == 0 ? null : string.Join("; ", style));
		}

		public IElement GetParent() { return ElementDom.Parent; }
	}

	public class ElementDom {
		readonly GenericElement e;
		internal ElementDom(GenericElement element) { e = element; }

		public IElement Parent { get { var p = e.N.ParentNode; return p == null || p.NodeType != Hap.HtmlNodeType.Element ? null : e.Editor.Wrap(p); } }

		public void AppendChild(IElement child) {
			var n = e.N;
			var c = ((GenericElement)child).N;
			e.Editor.Edit(n, true, () => n.AppendChild(c));
		}

		// The new element takes the old child's place; the old child leaves the document.
		public void ReplaceChild(IElement newChild, IElement oldChild) {
			var n = e.N;
			var c = ((GenericElement)newChild).N;
			var old = ((GenericElement)oldChild).N;
			e.Editor.Edit(n, true, () => n.ReplaceChild(c, old));
		}

		public void RemoveElement(bool keepContent) {
			var n = e.N;
			var ed = e.Editor;
			string inner = keepContent ? ed.Inner(n) : "";
			ed.Edit(n, true, () => n.ParentNode.RemoveChild(n, keepContent), null, inner);
		}
	}

	public class ElementExtendedProperties {
		readonly GenericElement e;
		internal ElementExtendedProperties(GenericElement element) { e = element; }
		/// <summary>
		/// The alignToTop argument is ignored in this stub: it only puts the caret at the element's
		/// start tag and scrolls the text box until that caret shows, while the browser's
		/// scrollIntoView lines the element up with the top or the bottom of the view as the
		/// argument asks.
		/// </summary>
		public void ScrollIntoView(bool alignToTop) { e.Editor.Select(e.N.OuterStartIndex, 0); e.Editor.ScrollToCaret(); }
	}

	public class AnchorElement : GenericElement {
		internal AnchorElement(HtmlEditor editor, Hap.HtmlNode node) : base(editor, node) { }
		public string href { get { return Get("href"); } set { Set("href", value); } }
		public string name { get { return Get("name"); } }
	}

	public class ImageElement : GenericElement {
		internal ImageElement(HtmlEditor editor, Hap.HtmlNode node) : base(editor, node) { }
		public string src { get { return Get("src"); } }
		public ImageAlign align {
			get { ImageAlign a; return Enum.TryParse(Get("align"), true, out a) ? a : ImageAlign.NotSet; }
			set { Set("align", value == ImageAlign.NotSet ? null : value.ToString().ToLowerInvariant()); }
		}
		public int width { get { return Size("width"); } set { Set("width", value.ToString()); } }
		public int height { get { return Size("height"); } set { Set("height", value.ToString()); } }

		// The size set on the element, else the size of the picture file it shows.
		int Size(string name) {
			var m = Regex.Match(Get(name), @"^\s*(\d+)");
			if (!m.Success) m = Regex.Match(Get("style"), @"(^|;)\s*" + name + @"\s*:\s*(\d+)");
			if (m.Success) return int.Parse(m.Groups[m.Groups.Count - 1].Value);
			string file = Editor.Resolve(src);
			if (string.IsNullOrEmpty(file) || !File.Exists(file)) return 0;
			using (var image = System.Drawing.Image.FromFile(file)) return name == "width" ? image.Width : image.Height;
		}
	}

	public class TableElement : GenericElement {
		internal TableElement(HtmlEditor editor, Hap.HtmlNode node) : base(editor, node) { }
		public int cellPadding { get { return Int("cellpadding"); } set { Set("cellpadding", value.ToString()); } }
		public int cellSpacing { get { return Int("cellspacing"); } set { Set("cellspacing", value.ToString()); } }
		public Unit width {
			get { string w = Get("width"); return w == "" ? Unit.Empty : Unit.Parse(w, CultureInfo.InvariantCulture); }
			set { Set("width", value.IsEmpty ? null : value.ToString(CultureInfo.InvariantCulture)); }
		}
		public HorizontalAlign align {
			get { HorizontalAlign a; return Enum.TryParse(Get("align"), true, out a) ? a : HorizontalAlign.NotSet; }
			set { Set("align", value == HorizontalAlign.NotSet ? null : value.ToString().ToLowerInvariant()); }
		}
		int Int(string name) { int i; int.TryParse(Get(name), out i); return i; }
	}
}

namespace Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner {
	public delegate void TableEventBecomesActiveHandler(TableEventArgs e);
	public delegate void TableEventBecomesInactiveHandler(TableEventArgs e);
	public class TableEventArgs : EventArgs { }
	public class TableDesignerProperties {
		public Color CellSelectionColor { get; set; }
		public bool FastResizeMode { get; set; }
		public bool ProcessTABKey { get; set; }
		public bool SliderActivated { get; set; }
		public bool SliderAddMode { get; set; }
		public bool WithCellSelection { get; set; }
	}
	/// <summary>
	/// IsActivated is the only state of the table designer in this stub. No cell selection, slider
	/// or resizing follows from it.
	/// </summary>
	public class TableDesigner { public bool IsActivated { get; internal set; } }

	public class TableFormatter {
		readonly HtmlEditor ed;
		internal TableFormatter(HtmlEditor editor) { ed = editor; }

		internal Hap.HtmlNode TableNode() { return ed.Ancestor("table"); }
		Hap.HtmlNode Cell() { return ed.Ancestor("td", "th"); }
		static bool IsCell(Hap.HtmlNode n) { return n.Name == "td" || n.Name == "th"; }
		static List<Hap.HtmlNode> Cells(Hap.HtmlNode row) { return row.ChildNodes.Where(IsCell).ToList(); }
		static List<Hap.HtmlNode> Rows(Hap.HtmlNode cell) { return cell.ParentNode.ParentNode.ChildNodes.Where(n => n.Name == "tr").ToList(); }
		static int Span(Hap.HtmlNode cell, string name) { return Math.Max(1, cell.GetAttributeValue(name, 1)); }

		public TableElement Table { get { return ed.Wrap(TableNode()) as TableElement; } }
		public IElement CurrentCell { get { return ed.Wrap(Cell()); } }
		public bool CanInsertTableRow { get { return Cell() != null; } }
		public bool CanInsertTableColumn { get { return Cell() != null; } }
		public bool CanDeleteTableColumn { get { return Cell() != null; } }
		public bool CanMergeLeft { get { return Neighbour(-1, 0) != null; } }
		public bool CanMergeRight { get { return Neighbour(1, 0) != null; } }
		public bool CanMergeUp { get { return Neighbour(0, -1) != null; } }
		public bool CanMergeDown { get { return Neighbour(0, 1) != null; } }

		Hap.HtmlNode Neighbour(int dx, int dy) {
			var cell = Cell();
			if (cell == null) return null;
			var row = cell.ParentNode;
			int x = Cells(row).IndexOf(cell);
			if (dx != 0) return Cells(row).ElementAtOrDefault(x + dx);
			var rows = Rows(cell);
			var other = rows.ElementAtOrDefault(rows.IndexOf(row) + (dy > 0 ? Span(cell, "rowspan") : -1));
			return other == null ? null : Cells(other).ElementAtOrDefault(x);
		}

		Hap.HtmlNode NewCell() { var td = ed.Dom().CreateElement("td"); td.InnerHtml = "&nbsp;"; return td; }

		public void InsertTableRow(bool after) {
			var cell = Cell();
			if (cell == null) return;
			var row = cell.ParentNode;
			var tr = ed.Dom().CreateElement("tr");
			for (int i = Cells(row).Sum(c => Span(c, "colspan")); i > 0; i--) tr.AppendChild(NewCell());
			ed.Edit(TableNode(), true, () => { if (after) row.ParentNode.InsertAfter(tr, row); else row.ParentNode.InsertBefore(tr, row); }, tr.FirstChild);
		}

		public void DeleteTableRow() {
			var cell = Cell();
			if (cell == null) return;
			var row = cell.ParentNode;
			var table = TableNode();
			if (Rows(cell).Count == 1) ed.Edit(table, true, () => table.Remove());
			else ed.Edit(table, true, () => row.Remove());
		}

		public void InsertTableColumn(bool after) {
			var cell = Cell();
			if (cell == null) return;
			int x = Cells(cell.ParentNode).IndexOf(cell);
			ed.Edit(TableNode(), true, () => {
				foreach (var row in Rows(cell)) {
					var at = Cells(row).ElementAtOrDefault(x);
					if (at == null) row.AppendChild(NewCell());
					else if (after) row.InsertAfter(NewCell(), at);
					else row.InsertBefore(NewCell(), at);
				}
			}, cell);
		}

		public void DeleteTableColumn() {
			var cell = Cell();
			if (cell == null) return;
			int x = Cells(cell.ParentNode).IndexOf(cell);
			var rows = Rows(cell);
			ed.Edit(TableNode(), true, () => { foreach (var row in rows) { var at = Cells(row).ElementAtOrDefault(x); if (at != null) at.Remove(); } });
		}

		public void MergeLeft() { Merge(-1, 0); }
		public void MergeRight() { Merge(1, 0); }
		public void MergeUp() { Merge(0, -1); }
		public void MergeDown() { Merge(0, 1); }

		// The two cells become the upper or left one, holding both contents and spanning both.
		void Merge(int dx, int dy) {
			var cell = Cell();
			var other = Neighbour(dx, dy);
			if (other == null) return;
			var keep = dx + dy < 0 ? other : cell;
			var gone = keep == cell ? other : cell;
			string span = dx != 0 ? "colspan" : "rowspan";
			ed.Edit(TableNode(), true, () => {
				keep.InnerHtml = keep.InnerHtml + gone.InnerHtml;
				keep.SetAttributeValue(span, (Span(keep, span) + Span(gone, span)).ToString());
				gone.Remove();
			}, keep);
		}
	}
}
