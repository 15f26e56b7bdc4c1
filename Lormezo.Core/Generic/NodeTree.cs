/*
 * Implements an ordered tree in which each node links to its parent, its first child and its
 * previous and next siblings, and the tree object is itself a dataless root. Nodes are created
 * only through NewTree and AddChild. Adding, cutting, moving and removing all come down to three
 * link edits: Append, InsertBefore and Detach. Each traversal builds a fresh list in depth-first
 * pre-order and wraps it in Pair, which exposes either the nodes or their data. Each move first
 * checks its CanMove property and throws InvalidOperationException when that is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lormezo.Core.Generic
{
	/// <summary>
	/// A node of an ordered tree: first child, previous and next sibling, parent. The root has no
	/// data and depth 0.
	/// </summary>
	public interface INode<T>
	{
		T Data { get; set; }
		INode<T> Parent { get; }
		INode<T> Child { get; }
		INode<T> Next { get; }
		INode<T> Previous { get; }
		INode<T> Root { get; }
		bool IsRoot { get; }
		bool HasChild { get; }
		bool IsLast { get; }
		int Depth { get; }
		int DirectChildCount { get; }
		IEnumerableCollectionPair<T> All { get; }
		IEnumerableCollectionPair<T> AllChildren { get; }
		IEnumerableCollectionPair<T> DirectChildren { get; }
		INode<T> AddChild(T data);
		void AddChild(ITree<T> tree);
		ITree<T> Cut();
		ITree<T> Copy();
		void Remove();
		bool CanMoveToParent { get; }
		bool CanMoveToPrevious { get; }
		bool CanMoveToNext { get; }
		bool CanMoveToChild { get; }
		bool CanMoveToFirst { get; }
		void MoveToParent();
		void MoveToPrevious();
		void MoveToNext();
		void MoveToChild();
		void MoveToFirst();
	}

	/// <summary>
	/// A tree is its own root node.
	/// </summary>
	public interface ITree<T> : INode<T>
	{
		void Clear();
	}

	[Serializable]
	public class NodeTree<T> : ITree<T>
	{
		private T _data;
		private NodeTree<T> _parent, _child, _next, _previous;

		protected NodeTree() { }

		public static ITree<T> NewTree()
		{
			return new NodeTree<T>();
		}

		public T Data { get { return _data; } set { _data = value; } }
		public INode<T> Parent { get { return _parent; } }
		public INode<T> Child { get { return _child; } }
		public INode<T> Next { get { return _next; } }
		public INode<T> Previous { get { return _previous; } }
		/// <summary>
		/// Walks parent links recursively, so the cost grows with depth.
		/// </summary>
		public INode<T> Root { get { return _parent == null ? this : _parent.Root; } }
		public bool IsRoot { get { return _parent == null; } }
		public bool HasChild { get { return _child != null; } }
		public bool IsLast { get { return _next == null; } }
		/// <summary>
		/// Counts parent links: the root is 0, its children 1 and their children 2.
		/// </summary>
		public int Depth { get { return _parent == null ? 0 : _parent.Depth + 1; } }
		/// <summary>
		/// Builds the whole child list on every call, so the cost grows with the number of
		/// children.
		/// </summary>
		public int DirectChildCount { get { return Children(false).Count; } }

		/// <summary>
		/// Puts this node first, then every descendant; AllChildren and DirectChildren leave this
		/// node out.
		/// </summary>
		public IEnumerableCollectionPair<T> All { get { return new Pair(Children(true), this); } }
		public IEnumerableCollectionPair<T> AllChildren { get { return new Pair(Children(true), null); } }
		public IEnumerableCollectionPair<T> DirectChildren { get { return new Pair(Children(false), null); } }

		/// <summary>
		/// Lists nodes in pre-order: a root with children A (holding A1) and B gives [A, A1, B]
		/// when deep and [A, B] when not.
		/// </summary>
		private List<INode<T>> Children(bool deep)
		{
			List<INode<T>> list = new List<INode<T>>();
			for (NodeTree<T> n = _child; n != null; n = n._next)
			{
				list.Add(n);
				if (deep)
					list.AddRange(n.Children(true));
			}
			return list;
		}

		private NodeTree<T> LastChild
		{
			get
			{
				NodeTree<T> n = _child;
				while (n != null && n._next != null)
					n = n._next;
				return n;
			}
		}

		/// <summary>
		/// Links the node after the last child; it leaves node._next as it is, so the node must be
		/// new or detached.
		/// </summary>
		private void Append(NodeTree<T> node)
		{
			node._parent = this;
			NodeTree<T> last = LastChild;
			if (last == null)
				_child = node;
			else
			{
				last._next = node;
				node._previous = last;
			}
		}

		/// <summary>
		/// Makes node the previous sibling of this one; when this is the first child, the parent's
		/// first-child link is moved to node.
		/// </summary>
		private void InsertBefore(NodeTree<T> node)
		{
			node._parent = _parent;
			node._next = this;
			node._previous = _previous;
			if (_previous != null)
				_previous._next = node;
			else
				_parent._child = node;
			_previous = node;
		}

		/// <summary>
		/// Children stay attached, so the whole subtree travels with the node; clearing its own
		/// links lets Append or InsertBefore reuse it.
		/// </summary>
		private void Detach()
		{
			if (_previous != null)
				_previous._next = _next;
			else if (_parent != null)
				_parent._child = _next;
			if (_next != null)
				_next._previous = _previous;
			_parent = _previous = _next = null;
		}

		public INode<T> AddChild(T data)
		{
			NodeTree<T> node = new NodeTree<T>();
			node._data = data;
			Append(node);
			return node;
		}

		/// <summary>
		/// Moves the given tree's top nodes across one by one in their order, leaving that tree
		/// empty; the cast requires a NodeTree&lt;T&gt;.
		/// </summary>
		public void AddChild(ITree<T> tree)
		{
			NodeTree<T> root = (NodeTree<T>)tree;
			while (root._child != null)
			{
				NodeTree<T> node = root._child;
				node.Detach();
				Append(node);
			}
		}

		/// <summary>
		/// The detached subtree hangs under a new dataless root.
		/// </summary>
		public ITree<T> Cut()
		{
			NodeTree<T> tree = new NodeTree<T>();
			Detach();
			tree.Append(this);
			return tree;
		}

		/// <summary>
		/// A root copies only its children, while any other node copies itself as well; Data is
		/// assigned as is, so reference-type data is shared with the original.
		/// </summary>
		public ITree<T> Copy()
		{
			NodeTree<T> tree = new NodeTree<T>();
			if (IsRoot)
				CopyChildren(this, tree);
			else
				CopyChildren(this, (NodeTree<T>)tree.AddChild(_data));
			return tree;
		}

		private static void CopyChildren(NodeTree<T> from, NodeTree<T> to)
		{
			for (NodeTree<T> n = from._child; n != null; n = n._next)
				CopyChildren(n, (NodeTree<T>)to.AddChild(n._data));
		}

		public void Remove()
		{
			Detach();
		}

		public void Clear()
		{
			// Drops the first-child link only.
			_child = null;
		}

		/// <summary>
		/// Needs a grandparent, so nodes directly under the root cannot move up.
		/// </summary>
		public bool CanMoveToParent { get { return _parent != null && _parent._parent != null; } }
		public bool CanMoveToPrevious { get { return _previous != null; } }
		public bool CanMoveToNext { get { return _next != null; } }
		/// <summary>
		/// Both need a previous sibling: a first child is already first and has no sibling to move
		/// under.
		/// </summary>
		public bool CanMoveToChild { get { return _previous != null; } }
		public bool CanMoveToFirst { get { return _previous != null; } }

		/// <summary>
		/// Becomes the last child of its grandparent.
		/// </summary>
		public void MoveToParent()
		{
			if (!CanMoveToParent)
				throw new InvalidOperationException();
			NodeTree<T> grandParent = _parent._parent;
			Detach();
			grandParent.Append(this);
		}

		public void MoveToPrevious()
		{
			if (!CanMoveToPrevious)
				throw new InvalidOperationException();
			// Saved because Detach clears _previous; reinserting before it swaps the two nodes.
			NodeTree<T> previous = _previous;
			Detach();
			previous.InsertBefore(this);
		}

		public void MoveToNext()
		{
			if (!CanMoveToNext)
				throw new InvalidOperationException();
			// Moving down one place is done by moving the next sibling up one place.
			_next.MoveToPrevious();
		}

		/// <summary>
		/// Becomes the last child of its previous sibling.
		/// </summary>
		public void MoveToChild()
		{
			if (!CanMoveToChild)
				throw new InvalidOperationException();
			NodeTree<T> previous = _previous;
			Detach();
			previous.Append(this);
		}

		public void MoveToFirst()
		{
			if (!CanMoveToFirst)
				throw new InvalidOperationException();
			// Read before Detach; because this node has a previous sibling, first is never this
			// node.
			NodeTree<T> first = _parent._child;
			Detach();
			first.InsertBefore(this);
		}

		private class Collection<TItem> : IEnumerableCollection<TItem>
		{
			private readonly List<TItem> items;

			public Collection(List<TItem> items) { this.items = items; }
			public bool Contains(TItem item) { return items.Contains(item); }
			public int Count { get { return items.Count; } }
			public object SyncRoot { get { return items; } }
			public bool IsSynchronized { get { return false; } }
			public void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
			public IEnumerator<TItem> GetEnumerator() { return items.GetEnumerator(); }
			IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
		}

		private class Pair : IEnumerableCollectionPair<T>
		{
			private readonly List<INode<T>> nodes;

			public Pair(List<INode<T>> nodes, INode<T> self)
			{
				// Changes the list it is given, which is always a fresh one from Children.
				if (self != null)
					nodes.Insert(0, self);
				this.nodes = nodes;
			}

			public IEnumerableCollection<INode<T>> Nodes { get { return new Collection<INode<T>>(nodes); } }
			/// <summary>
			/// Reads each node's Data at the time of the call, so the values are a snapshot.
			/// </summary>
			public IEnumerableCollection<T> Values { get { return new Collection<T>(nodes.ConvertAll(n => n.Data)); } }
		}
	}
}
