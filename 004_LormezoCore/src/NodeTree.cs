using System;
using Lormezo.Core.Generic;
using System.Resources;

namespace Lormezo.Core
{
	/// <summary>
	/// Where a node is placed relative to the target node when inserting into a node tree.
	/// </summary>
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

	/// <summary>
	/// Implementers return a copy that shares no mutable state with the original.
	/// </summary>
	public interface IDeepCopy
	{
		Object CreateDeepCopy();
	}

}
