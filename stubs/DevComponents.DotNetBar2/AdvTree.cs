// Stand-in for the DevComponents DotNetBar2 library (AdvTree namespace), written from its callers in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
	public enum eExpandButtonType { Triangle }
	public enum eMultiSelectRule { AnyNode }
	public enum eNodeExpandVisibility { Auto, Hidden, Visible }
	public enum eSelectionStyle { FullRowSelect }
	public enum eSortDirection { Ascending }
	public enum eTreeAction { Code, Keyboard, Mouse }

	public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
	public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);
	public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);
	public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);
	public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);
	public delegate void TreeNodeCollectionEventHandler(object sender, TreeNodeCollectionEventArgs e);
	public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

	public class AdvTreeNodeEventArgs : EventArgs
	{
		public AdvTreeNodeEventArgs(eTreeAction action, Node node) { Action = action; Node = node; }
		public eTreeAction Action { get; }
		public Node Node { get; }
	}

	public class AdvTreeNodeCancelEventArgs : AdvTreeNodeEventArgs
	{
		public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node) : base(action, node) { }
		public bool Cancel { get; set; }
	}

	public class AdvTreeCellEventArgs : EventArgs
	{
		public AdvTreeCellEventArgs(eTreeAction action, Cell cell) { Action = action; Cell = cell; }
		public eTreeAction Action { get; }
		public Cell Cell { get; }
	}

	public class CellEditEventArgs : EventArgs
	{
		public CellEditEventArgs(Cell cell, string newText) { Cell = cell; NewText = newText; }
		public Cell Cell { get; }
		internal string NewText;
		public bool Cancel { get; set; }
	}

	public class TreeDragDropEventArgs : EventArgs
	{
		public TreeDragDropEventArgs(Node node, Node oldParent, Node newParent) { Node = node; OldParentNode = oldParent; NewParentNode = newParent; }
		public Node Node { get; }
		public Node OldParentNode { get; }
		public Node NewParentNode { get; }
		public bool Cancel { get; set; }
	}

	public class TreeNodeCollectionEventArgs : EventArgs
	{
		public TreeNodeCollectionEventArgs(Node node) { Node = node; }
		public Node Node { get; }
	}

	public class TreeNodeMouseEventArgs : MouseEventArgs
	{
		public TreeNodeMouseEventArgs(Node node, MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { Node = node; }
		public Node Node { get; }
	}

	public class NodeConnector
	{
		public Color LineColor { get; set; }
		public System.Drawing.Drawing2D.DashStyle DashStyle { get; set; }
	}

	public class ColumnWidth
	{
		public int Absolute { get; set; }
		public bool AutoSize { get; set; }
	}

	public class ColumnHeader : Component
	{
		public string Name { get; set; }
		public string Text { get; set; }
		public int MinimumWidth { get; set; }
		public eSortDirection SortDirection { get; set; }
		public bool SortingEnabled { get; set; }
		public bool StretchToFill { get; set; }
		public ColumnWidth Width { get; } = new ColumnWidth();
	}

	public class ColumnHeaderCollection : List<ColumnHeader> { }

	public class Cell
	{
		string text;
		public Cell() { }
		public Cell(string text) { this.text = text; }
		public string Name { get; set; }
		public ElementStyle StyleMouseOver { get; set; }
		public Node Parent { get; internal set; }
		/// <summary>
		/// Only the first cell's text reaches the view in this stub, so later cells are never
		/// shown; AdvTree shows them in the matching columns.
		/// </summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				if (Parent != null && Parent.Cells.IndexOf(this) == 0)
					Parent.View.Text = value;
			}
		}
	}

	public class CellCollection : IEnumerable
	{
		readonly Node owner;
		readonly List<Cell> list = new List<Cell>();
		internal CellCollection(Node owner) { this.owner = owner; }
		public Cell this[int index] => list[index];
		public int Count => list.Count;
		public int IndexOf(Cell cell) => list.IndexOf(cell);
		public void Add(Cell cell)
		{
			cell.Parent = owner;
			list.Add(cell);
		}
		public IEnumerator GetEnumerator() => list.GetEnumerator();
	}

	internal class NodeView : TreeNode
	{
		internal readonly Node Model;
		internal NodeView(Node model) { Model = model; }
	}

	public class Node
	{
		internal readonly NodeView View;
		bool visible = true, isChecked, expanded, checkBoxVisible;
		eNodeExpandVisibility expandVisibility = eNodeExpandVisibility.Auto;
		ElementStyle style;

		public Node()
		{
			View = new NodeView(this);
			Cells = new CellCollection(this);
			Cells.Add(new Cell());
			Nodes = new NodeCollection(this, null);
		}

		public Node(string text) : this() { Text = text; }

		public CellCollection Cells { get; }
		public NodeCollection Nodes { get; }
		internal NodeCollection Owner { get; set; }
		public Node Parent => Owner?.OwnerNode;
		internal AdvTree TreeControl => Owner?.Tree;
		public string Text { get { return Cells[0].Text; } set { Cells[0].Text = value; } }
		public string Name { get { return View.Name; } set { View.Name = value; } }
		public object Tag { get; set; }
		public object DataKey { get; set; }
		public string DataKeyString { get { return DataKey?.ToString(); } set { DataKey = value; } }
		public int Index => Owner == null ? -1 : Owner.IndexOf(this);
		public bool HasChildNodes => Nodes.Count > 0;
		public bool IsSelected => TreeControl != null && TreeControl.SelectedNodes.Contains(this);
		public bool Selectable { get; set; } = true;
		public bool CanSelect => Selectable && visible;
		public bool Editable { get; set; } = true;
		public bool FullRowBackground { get; set; }
		public bool CheckBoxThreeState { get; set; }
		public eCheckBoxStyle CheckBoxStyle { get; set; }
		/// <summary>
		/// The image is stored but never drawn in this stub, unlike AdvTree, which shows it beside
		/// the node text.
		/// </summary>
		public Image Image { get; set; }
		public ElementStyle StyleSelected { get; set; }

		public ElementStyle Style
		{
			get { return style; }
			set
			{
				style = value;
				// Of the style, this stub applies only the text color and font. It ignores
				// background, border and the selected and mouse-over styles, which AdvTree paints.
				View.ForeColor = value != null ? value.TextColor : Color.Empty;
				View.NodeFont = value?.Font;
			}
		}

		public bool CheckBoxVisible
		{
			get { return checkBoxVisible; }
			set { checkBoxVisible = value; if (value && TreeControl != null) TreeControl.CheckBoxes = true; }
		}

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				View.Checked = value;
				TreeControl?.RaiseAfterCheck(Cells[0], eTreeAction.Code);
			}
		}

		internal void SetCheckedByUser(bool value, eTreeAction action)
		{
			isChecked = value;
			TreeControl?.RaiseAfterCheck(Cells[0], action);
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				Owner?.Show(this);
			}
		}

		public eNodeExpandVisibility ExpandVisibility
		{
			get { return expandVisibility; }
			set { expandVisibility = value; Nodes.Sync(); }
		}

		public bool Expanded
		{
			get { return expanded; }
			set { if (value) Expand(); else Collapse(); }
		}

		internal void SetExpanded(bool value) { expanded = value; }

		public void Expand() { Expand(eTreeAction.Code); }

		public void Expand(eTreeAction action)
		{
			expanded = true;
			if (TreeControl != null)
				TreeControl.NextAction = action;
			View.Expand();
		}

		public void Collapse()
		{
			expanded = false;
			View.Collapse();
		}

		public void Remove() { Owner?.Remove(this); }

		public Node NextVisibleNode => (View.NextVisibleNode as NodeView)?.Model;
		public Node PrevVisibleNode => (View.PrevVisibleNode as NodeView)?.Model;

		internal IEnumerable<Node> Descendants()
		{
			foreach (Node n in Nodes.Items)
			{
				yield return n;
				foreach (Node d in n.Descendants())
					yield return d;
			}
		}
	}

	public class NodeCollection : IEnumerable
	{
		internal readonly Node OwnerNode;
		readonly AdvTree tree;
		internal readonly List<Node> Items = new List<Node>();

		internal NodeCollection(Node ownerNode, AdvTree tree) { OwnerNode = ownerNode; this.tree = tree; }

		internal AdvTree Tree => tree ?? OwnerNode?.TreeControl;
		TreeNodeCollection Views => OwnerNode != null ? OwnerNode.View.Nodes : tree.ViewNodes;

		public int Count => Items.Count;
		public Node this[int index] => Items[index];
		public int IndexOf(Node node) => Items.IndexOf(node);
		public bool Contains(Node node) => Items.Contains(node);
		public IEnumerator GetEnumerator() => Items.ToArray().GetEnumerator();

		public int Add(Node node)
		{
			Insert(Items.Count, node);
			return Items.Count - 1;
		}

		public void AddRange(Node[] nodes)
		{
			foreach (Node n in nodes)
				Add(n);
		}

		public void Insert(int index, Node node)
		{
			node.Owner?.Remove(node);
			AdvTree t = Tree;
			t?.RaiseNodeInsert(true, node);
			node.Owner = this;
			Items.Insert(index, node);
			if (index == Items.Count - 1 && node.Visible && (Views.Count == 0 || Views[Views.Count - 1] is NodeView))
				Place(Views, Views.Count, node.View);
			else
				Sync();
			if (t != null)
			{
				t.Attach(node);
				t.RaiseNodeInsert(false, node);
			}
		}

		public void Remove(Node node)
		{
			if (!Items.Contains(node))
				return;
			Tree?.RaiseNodeRemove(node);
			Items.Remove(node);
			node.Owner = null;
			node.View.Remove();
			Sync();
		}

		public void Clear()
		{
			foreach (Node n in Items)
				n.Owner = null;
			Items.Clear();
			Sync();
		}

		public void Sort()
		{
			Items.Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCulture));
			Sync();
		}

		public Node[] Find(string key, bool searchAllChildren)
		{
			var found = new List<Node>();
			foreach (Node n in Items)
			{
				if (n.Name == key)
					found.Add(n);
				if (searchAllChildren)
					found.AddRange(n.Nodes.Find(key, true));
			}
			return found.ToArray();
		}

		internal void Show(Node node)
		{
			if (!node.Visible)
			{
				node.View.Remove();
				if (Views.Count == 0)
					Sync();
			}
			else if (Views.Count == 1 && !(Views[0] is NodeView))
				Sync();
			else
				Place(Views, Items.TakeWhile(n => n != node).Count(n => n.Visible), node.View);
		}

		// Lays the visible model nodes into the tree view, in model order.
		internal void Sync()
		{
			TreeNodeCollection views = Views;
			TreeNode[] wanted = Items.Where(n => n.Visible).Select(n => (TreeNode)n.View).ToArray();
			if (wanted.Length == 0 && OwnerNode != null && OwnerNode.ExpandVisibility == eNodeExpandVisibility.Visible)
				wanted = views.Count == 1 && !(views[0] is NodeView) ? new[] { views[0] } : new[] { new TreeNode() };
			var keep = new HashSet<TreeNode>(wanted);
			for (int i = views.Count - 1; i >= 0; i--)
				if (!keep.Contains(views[i]))
					views.RemoveAt(i);
			for (int i = 0; i < wanted.Length; i++)
			{
				TreeNode v = wanted[i];
				if (i >= views.Count || views[i] != v)
					Place(views, i, v);
			}
		}

		static void Place(TreeNodeCollection views, int i, TreeNode v)
		{
			v.Remove();
			views.Insert(i, v);
			if (v is NodeView nv)
			{
				nv.Checked = nv.Model.Checked;
				if (nv.Model.Expanded)
					nv.Expand();
			}
		}
	}

	public class AdvTree : TreeView, ISupportInitialize
	{
		readonly List<Node> selectedNodes = new List<Node>();
		internal eTreeAction? NextAction;
		Node dragTarget;

		public AdvTree()
		{
			Nodes = new NodeCollection(null, this);
			HideSelection = false;
			AllowDrop = true;
		}

		public new NodeCollection Nodes { get; }
		internal TreeNodeCollection ViewNodes => base.Nodes;
		/// <summary>
		/// Columns and the column settings below are only stored in this stub: the underlying
		/// TreeView draws one label per node, while AdvTree lays nodes out in these columns, with
		/// headers when ColumnsVisible is set.
		/// </summary>
		public ColumnHeaderCollection Columns { get; } = new ColumnHeaderCollection();
		public bool MultiSelect { get; set; }
		public bool DragDropEnabled { get; set; } = true;
		/// <summary>
		/// Ignored in this stub: a drop always moves the node, whereas AdvTree can copy it when
		/// this is set.
		/// </summary>
		public bool DragDropNodeCopyEnabled { get; set; }
		/// <summary>
		/// Only the dragged node moves in this stub, even when several are selected, unlike
		/// AdvTree, which drags all selected nodes when this is set.
		/// </summary>
		public bool MultiNodeDragDropAllowed { get; set; }
		public bool MultiNodeDragCountVisible { get; set; }
		public bool DoubleClickTogglesNode { get; set; } = true;
		public bool AllowUserToResizeColumns { get; set; }
		public bool ColumnsVisible { get; set; }
		public int DropAsChildOffset { get; set; }
		public int ExpandWidth { get; set; }
		public int NodeSpacing { get; set; }
		public bool GridColumnLines { get; set; }
		public string LicenseKey { get; set; }
		/// <summary>
		/// The expand button type and the connector set below are stored but not drawn in this
		/// stub. The TreeView draws its own expand buttons and lines instead of AdvTree's triangle
		/// buttons and styled connectors.
		/// </summary>
		public eExpandButtonType ExpandButtonType { get; set; }
		public eMultiSelectRule MultiSelectRule { get; set; }
		public eSelectionStyle SelectionBoxStyle { get; set; }
		public NodeConnector NodesConnector { get; set; }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public ElementStyle ColumnsBackgroundStyle { get; set; }
		public ElementStyle NodeStyle { get; set; }
		public ElementStyle NodeStyleMouseOver { get; set; }
		public ElementStyle NodeStyleSelected { get; set; }
		public ElementStyleCollection Styles { get; } = new ElementStyleCollection();

		public event AdvTreeNodeEventHandler AfterNodeSelect;
		public event AdvTreeCellEventHandler AfterCheck;
		public new event AdvTreeNodeCancelEventHandler BeforeExpand;
		public event CellEditEventHandler BeforeCellEdit;
		public event CellEditEventHandler AfterCellEdit;
		public event TreeDragDropEventHandler BeforeNodeDrop;
		public event TreeDragDropEventHandler AfterNodeDrop;
		public event TreeNodeCollectionEventHandler BeforeNodeInsert;
		public event TreeNodeCollectionEventHandler AfterNodeInsert;
		public event TreeNodeCollectionEventHandler BeforeNodeRemove;
		public event TreeNodeMouseEventHandler NodeMouseDown;
		public event TreeNodeMouseEventHandler NodeDoubleClick;
		public event EventHandler SelectionChanged;

		public void BeginInit() { }
		public void EndInit() { }

		public new Node SelectedNode
		{
			get { return (base.SelectedNode as NodeView)?.Model; }
			set { SelectNode(value, eTreeAction.Code); }
		}

		public List<Node> SelectedNodes => selectedNodes;

		public void SelectNode(Node node, eTreeAction action)
		{
			if (node == null)
			{
				bool had = selectedNodes.Count > 0 || base.SelectedNode != null;
				selectedNodes.Clear();
				base.SelectedNode = null;
				if (had)
					OnNodeSelected(null, action);
				return;
			}
			if (node.View.TreeView != this)
				return;
			if (base.SelectedNode == node.View)
			{
				if (!selectedNodes.Contains(node))
				{
					selectedNodes.Clear();
					selectedNodes.Add(node);
				}
				return;
			}
			NextAction = action;
			base.SelectedNode = node.View;
		}

		public Node FindNodeByDataKey(object key)
		{
			foreach (Node n in Nodes.Items)
			{
				if (Equals(n.DataKey, key) || (n.DataKey != null && key != null && n.DataKey.ToString() == key.ToString()))
					return n;
				Node d = n.Descendants().FirstOrDefault(x => x.DataKey != null && key != null && x.DataKey.ToString() == key.ToString());
				if (d != null)
					return d;
			}
			return null;
		}

		public Node GetNodeAt(int x, int y, bool b) { return (base.GetNodeAt(x, y) as NodeView)?.Model; }

		eTreeAction TakeAction(TreeViewAction a)
		{
			eTreeAction action = a == TreeViewAction.ByMouse ? eTreeAction.Mouse : a == TreeViewAction.ByKeyboard ? eTreeAction.Keyboard : NextAction ?? eTreeAction.Code;
			NextAction = null;
			return action;
		}

		void OnNodeSelected(Node node, eTreeAction action)
		{
			AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs(action, node));
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			var node = (e.Node as NodeView)?.Model;
			if (node == null || !node.Selectable)
				e.Cancel = true;
			base.OnBeforeSelect(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			var node = (e.Node as NodeView)?.Model;
			if (!(MultiSelect && (ModifierKeys & Keys.Control) != 0 && e.Action == TreeViewAction.ByMouse))
				selectedNodes.Clear();
			if (node != null && !selectedNodes.Contains(node))
				selectedNodes.Add(node);
			OnNodeSelected(node, TakeAction(e.Action));
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand(e);
			var node = (e.Node as NodeView)?.Model;
			if (node == null)
				return;
			var args = new AdvTreeNodeCancelEventArgs(TakeAction(e.Action), node);
			BeforeExpand?.Invoke(this, args);
			e.Cancel = args.Cancel;
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			(e.Node as NodeView)?.Model.SetExpanded(true);
			base.OnAfterExpand(e);
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			(e.Node as NodeView)?.Model.SetExpanded(false);
			base.OnAfterCollapse(e);
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			var node = (e.Node as NodeView)?.Model;
			if (node != null && node.Checked != e.Node.Checked)
				node.SetCheckedByUser(e.Node.Checked, e.Action == TreeViewAction.ByKeyboard ? eTreeAction.Keyboard : eTreeAction.Mouse);
		}

		internal void RaiseAfterCheck(Cell cell, eTreeAction action) { AfterCheck?.Invoke(this, new AdvTreeCellEventArgs(action, cell)); }

		internal void RaiseNodeInsert(bool before, Node node)
		{
			(before ? BeforeNodeInsert : AfterNodeInsert)?.Invoke(this, new TreeNodeCollectionEventArgs(node));
		}

		internal void RaiseNodeRemove(Node node) { BeforeNodeRemove?.Invoke(this, new TreeNodeCollectionEventArgs(node)); }

		internal void Attach(Node node)
		{
			if (node.CheckBoxVisible || node.Descendants().Any(n => n.CheckBoxVisible))
				CheckBoxes = true;
		}

		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnBeforeLabelEdit(e);
			var node = (e.Node as NodeView)?.Model;
			var args = new CellEditEventArgs(node?.Cells[0], node?.Text);
			if (node == null || !node.Editable)
				args.Cancel = true;
			else
				BeforeCellEdit?.Invoke(this, args);
			e.CancelEdit = args.Cancel;
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			var node = (e.Node as NodeView)?.Model;
			if (node == null || e.Label == null)
				return;
			var args = new CellEditEventArgs(node.Cells[0], e.Label);
			AfterCellEdit?.Invoke(this, args);
			e.CancelEdit = true;
			if (!args.Cancel)
				node.Text = args.NewText;
		}

		// A right click selects the node under the mouse as a left click does: the menu then acts on it.
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Node node = e.Button == MouseButtons.Right ? GetNodeAt(e.X, e.Y, true) : null;
			if (node != null)
				SelectNode(node, eTreeAction.Mouse);
			base.OnMouseDown(e);
		}

		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseClick(e);
			var node = (e.Node as NodeView)?.Model;
			if (node != null)
				NodeMouseDown?.Invoke(this, new TreeNodeMouseEventArgs(node, e));
		}

		protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
		{
			base.OnNodeMouseDoubleClick(e);
			var node = (e.Node as NodeView)?.Model;
			if (node != null)
				NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e));
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			var node = (e.Item as NodeView)?.Model;
			if (DragDropEnabled && node != null)
				DoDragDrop(node, DragDropEffects.Move);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			if (DragDropEnabled && e.Data.GetDataPresent(typeof(Node)))
				e.Effect = DragDropEffects.Move;
			base.OnDragOver(e);
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			var node = e.Data.GetData(typeof(Node)) as Node;
			if (!DragDropEnabled || node == null || node.TreeControl != this)
				return;
			Point p = PointToClient(new Point(e.X, e.Y));
			dragTarget = GetNodeAt(p.X, p.Y, true);
			if (dragTarget == node || (dragTarget != null && node.Descendants().Contains(dragTarget)))
				return;
			NodeCollection target;
			int index;
			if (dragTarget == null)
			{
				target = Nodes;
				index = Nodes.Count;
			}
			else
			{
				Rectangle b = dragTarget.View.Bounds;
				if (p.Y < b.Top + b.Height / 4 || p.Y > b.Bottom - b.Height / 4)
				{
					target = dragTarget.Owner;
					index = target.IndexOf(dragTarget) + (p.Y > b.Bottom - b.Height / 4 ? 1 : 0);
				}
				else
				{
					target = dragTarget.Nodes;
					index = target.Count;
				}
			}
			Node oldParent = node.Parent;
			var before = new TreeDragDropEventArgs(node, oldParent, target.OwnerNode);
			BeforeNodeDrop?.Invoke(this, before);
			if (before.Cancel)
				return;
			if (node.Owner == target && target.IndexOf(node) < index)
				index--;
			node.Owner.Remove(node);
			target.Insert(index, node);
			SelectNode(node, eTreeAction.Mouse);
			AfterNodeDrop?.Invoke(this, new TreeDragDropEventArgs(node, oldParent, target.OwnerNode));
		}
	}
}
