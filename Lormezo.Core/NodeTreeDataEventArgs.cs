/*
 * Defines three event argument classes for a node tree: one carries arbitrary data, one carries an
 * INode, and one carries an insert operation together with its node. Each stores its constructor
 * argument in a private field that only a getter exposes, so the values cannot change after
 * construction.
 */
using System;

namespace Lormezo.Core {

    public class NodeTreeDataEventArgs: EventArgs {
        private object _Data;

        public object Data {
            get { return _Data;}
        }

        public NodeTreeDataEventArgs(object data) {
            _Data=data;
        }
    }

    public class NodeTreeNodeEventArgs: EventArgs {
        private INode _Node;

        public INode Node {
            get { return _Node;}
        }

        public NodeTreeNodeEventArgs(INode node) {
            _Node=node;
        }
    }
    public class NodeTreeInsertEventArgs: EventArgs {
        private NodeTreeInsertOperation _Operation;
        private object _Node;

        public NodeTreeInsertOperation Operation {
            get { return _Operation;}
        }

        /// <summary>
        /// Typed as object rather than INode, so handlers must cast it to the node type they
        /// expect.
        /// </summary>
        public object Node {
            get { return _Node;}
        }

        public NodeTreeInsertEventArgs(NodeTreeInsertOperation operation,object node) {
            _Operation=operation;
            _Node=node;
        }
    }

}
