/*
 * Insertion positions relative to a node in a tree: previous, next, child, or tree.
 */
namespace Lormezo.Core.Generic
{
    public enum NodeTreeInsertOperation
    {
        Previous,
        Next,
        Child,
        Tree
    }
}
