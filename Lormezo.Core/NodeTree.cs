/*
 * A first-child/next-sibling tree in which each NodeTree object is both a node and a whole tree.
 * Each node keeps its children as a linked chain starting at _child, and the chain continues
 * through each child's _next. The AddChild and Add methods all go through Append, which attaches a
 * node or chain at the end of a chain. The ITree overloads splice in the other tree's own
 * top-level nodes rather than copies of them.
 */
using System;
using System.Collections;
using Lormezo.Core.Generic;
using System.Resources;

namespace Lormezo.Core
{
	public enum NodeTreeInsertOperation
	{
		Previous = 0,
		Next = 1,
		Child = 2,
		Tree = 3
	}

	public delegate void NodeTreeNodeEventHandler( Object sender, NodeTreeNodeEventArgs e );
	public delegate void NodeTreeInsertEventHandler( Object sender, NodeTreeInsertEventArgs e );
	public delegate void NodeTreeDataEventHandler( Object sender, NodeTreeDataEventArgs e );

	public interface IDeepCopy
	{
		Object CreateDeepCopy();
	}

	/// <summary>
	/// The untyped outline of older domains, read to convert it to the generic tree.
	/// </summary>
	public interface INode
	{
		object Data { get; }
		INode Child { get; }
		INode Next { get; }
		bool HasChild { get; }
		IEnumerable DirectChildren { get; }
		void AddChild(ITree tree);
		void Add(ITree tree);
	}

	public interface ITree
	{
		Type DataType { get; }
		INode Root { get; }
		IEnumerable Nodes { get; }
		void AddChild(object data);
		void AddChild(ITree tree);
	}

	[Serializable]
	public class NodeTree : INode, ITree
	{
		private object _data;
		/// <summary>
		/// Stays typeof(object) unless NewTree(Type) sets it; AddChild never checks data against
		/// it.
		/// </summary>
		private Type _dataType = typeof(object);
		private NodeTree _child, _next;

		public static ITree NewTree() { return new NodeTree(); }

		/// <summary>
		/// The object initializer can set the private field because it runs inside the class.
		/// </summary>
		public static ITree NewTree(Type dataType) { return new NodeTree { _dataType = dataType }; }

		public object Data { get { return _data; } }
		public INode Child { get { return _child; } }
		public INode Next { get { return _next; } }
		public bool HasChild { get { return _child != null; } }
		public Type DataType { get { return _dataType; } }
		/// <summary>
		/// The tree is its own root node, and a root made by NewTree holds null data.
		/// </summary>
		public INode Root { get { return this; } }
		public IEnumerable Nodes { get { return DirectChildren; } }

		public IEnumerable DirectChildren
		{
			get
			{
				// Builds a new list on each read with only the direct children, not grandchildren,
				// so later edits to the chain don't show in it.
				ArrayList list = new ArrayList();
				for (NodeTree n = _child; n != null; n = n._next)
					list.Add(n);
				return list;
			}
		}

		public void AddChild(object data)
		{
			Append(ref _child, new NodeTree { _data = data });
		}

		/// <summary>
		/// Takes the top nodes of the given tree as last children.
		/// </summary>
		public void AddChild(ITree tree)
		{
			// The given tree's root is dropped, and its child chain is linked in as is. Both trees
			// then share those nodes, and a non-NodeTree argument throws InvalidCastException.
			// Example: children A→B plus a tree holding X→Y gives A→B→X→Y.
			Append(ref _child, ((NodeTree)tree)._child);
		}

		/// <summary>
		/// Takes the top nodes of the given tree as last siblings.
		/// </summary>
		public void Add(ITree tree)
		{
			// Extends this node's sibling chain instead of its child chain.
			Append(ref _next, ((NodeTree)tree)._child);
		}

		/// <summary>
		/// Walks to the end of the chain, so each append costs the chain's length. A null node
		/// leaves the chain unchanged.
		/// </summary>
		private static void Append(ref NodeTree first, NodeTree node)
		{
			if (first == null)
				first = node;
			else
			{
				NodeTree last = first;
				while (last._next != null)
					last = last._next;
				last._next = node;
			}
		}
	}
}
