/*
 * Declares a callback taking a current node and a match predicate, returning a boolean.
 */
using System;
namespace Ixlazo.TreeModel
{
    public delegate bool TreeNodeWalker<TNode>(TNode current, Predicate<TNode> match)
        where TNode : ITreeNode<TNode>;
}
