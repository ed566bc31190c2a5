/*
 * Declares a named tree node whose parent and children are of the node's own type.
 */
using System.Collections.Generic;
namespace Ixlazo.TreeModel
{
    public interface ITreeNode<TNode>
        where TNode : ITreeNode<TNode>
    {
        string Name { get; }
        TNode Parent { get; }
        IEnumerable<TNode> Nodes { get; }
    }
}
