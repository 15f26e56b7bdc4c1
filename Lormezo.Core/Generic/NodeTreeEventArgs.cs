using System;

namespace Lormezo.Core.Generic
{
    /// <summary>
    /// Immutable: the data is fixed in the constructor and exposed read-only.
    /// </summary>
    public class NodeTreeDataEventArgs<T> : EventArgs
    {
        public T Data
        {
            get { return _Data; }
        }

        private T _Data = default(T);

        public NodeTreeDataEventArgs(T data)
        {
            _Data = data;
        }
    }
    /// <summary>
    /// Carries the affected node, set once at construction.
    /// </summary>
    public class NodeTreeNodeEventArgs<T> : EventArgs
    {
        private INode<T> _Node;

        public INode<T> Node
        {
            get { return _Node; }
        }

        public NodeTreeNodeEventArgs(INode<T> node)
        {
            _Node = node;
        }
    }
    /// <summary>
    /// Pairs the node with the insert operation that placed it. Both are fixed at construction.
    /// </summary>
    public class NodeTreeInsertEventArgs<T> : EventArgs {
        private NodeTreeInsertOperation _Operation;
        private INode<T> _Node;

        public NodeTreeInsertOperation Operation {
            get { return _Operation; }
        }
        public INode<T> Node {
            get { return _Node; }
        }

        public NodeTreeInsertEventArgs(NodeTreeInsertOperation operation, INode<T> node) {
            _Operation = operation;
            _Node = node;
        }
    }
}
