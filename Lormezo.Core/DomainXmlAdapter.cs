/*
 * TreeXmlAdapter and NodeXmlAdapter copy an ITree into plain public fields, a data type name plus
 * first-child and next-sibling links, so that it can be serialized; CreateTree rebuilds a tree
 * from the copy.
 */
using System;

namespace Lormezo.Core
{
	/// <summary>
	/// Summary description for DomainXmlAdapter.
	/// </summary>
	[Serializable]
	public class TreeXmlAdapter
	{
		public string DataTypeName;
		public NodeXmlAdapter Child;

		public TreeXmlAdapter()
		{
		}

		public TreeXmlAdapter(ITree t)
		{
			DataTypeName=t.DataType.FullName;
			if (t.Root.Child!=null) Child=new NodeXmlAdapter(t.Root.Child);
		}

		public ITree CreateTree()
		{
			ITree ret = NodeTree.NewTree(Type.GetType(DataTypeName));
			if (this.Child!=null) ret.AddChild(this.Child.CreateTree());
			return ret;
		}			
	}
	[Serializable]
	public class NodeXmlAdapter
	{
		public Element Data;
		public NodeXmlAdapter Child;
		public NodeXmlAdapter Next;

		public NodeXmlAdapter()
		{
		}

		public NodeXmlAdapter(INode n)
		{
			if (n!=null)
			{
				// Data that is not an Element becomes null in the copy.
				if (n.Data!=null) this.Data=n.Data as Element;
				if (n.Child!=null) this.Child=new NodeXmlAdapter(n.Child);
				if (n.Next!=null) this.Next=new NodeXmlAdapter(n.Next);
			}
		}

		/// <summary>
		/// Rebuilds one node with its child subtree and following siblings, recursing through both
		/// links.
		/// </summary>
		public ITree CreateTree()
		{
			ITree ret = NodeTree.NewTree();
			ret.AddChild(Data);
			if (Child!=null) ret.Root.Child.AddChild(Child.CreateTree());
			if (Next!=null) ret.Root.Child.Add(Next.CreateTree());
			return ret;
		}

	}
}
