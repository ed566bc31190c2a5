using System;
using System.Collections.Generic;

namespace Ixlazo.TreeModel
{
    /// <summary>
    /// <see cref="ITreeNode{TNode}"/> の木構造を辿る拡張メソッドを提供するクラスです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="Predicate{T}"/> を受け取る形式は、条件に一致したノードで辿るのを止め、
    /// 一致したノードがあったかどうかを返します (<see cref="TreeNodeWalker{TNode}"/> として利用できます)。
    /// <see cref="Action{T}"/> を受け取る形式は、すべてのノードを辿ります。
    /// </para>
    /// <para>
    /// 祖先は <see cref="ITreeNode{TNode}.Parent"/> を、子孫は <see cref="ITreeNode{TNode}.Nodes"/> を辿ります。
    /// 開始ノードが null の場合は、どのノードも辿りません。
    /// </para>
    /// </remarks>
    public static class TreeNodeWalkers
    {
        /// <summary>
        /// 現在のノードからルートに向かって、現在のノードと祖先を辿ります。
        /// </summary>
        /// <typeparam name="TNode">ノードの型。</typeparam>
        /// <param name="current">開始ノード。</param>
        /// <param name="match">各ノードに適用する条件。</param>
        /// <returns>条件に一致したノードがあった場合は true。</returns>
        public static bool WalkCurrentAndAncestorsToRoot<TNode>(this TNode current, Predicate<TNode> match)
            where TNode : ITreeNode<TNode>
        {
            ArgumentChecker.CheckNotNull("match", match);
            for (TNode node = current; node != null; node = node.Parent)
            {
                if (match(node))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 現在のノードからルートに向かって、現在のノードと祖先を辿ります。
        /// </summary>
        /// <typeparam name="TNode">ノードの型。</typeparam>
        /// <param name="current">開始ノード。</param>
        /// <param name="action">各ノードに対する処理。</param>
        public static void WalkCurrentAndAncestorsToRoot<TNode>(this TNode current, Action<TNode> action)
            where TNode : ITreeNode<TNode>
        {
            WalkCurrentAndAncestorsToRoot(current, ToPredicate(action));
        }

        /// <summary>
        /// ルートから現在のノードに向かって、祖先と現在のノードを辿ります。
        /// </summary>
        /// <typeparam name="TNode">ノードの型。</typeparam>
        /// <param name="current">開始ノード。</param>
        /// <param name="action">各ノードに対する処理。</param>
        public static void WalkCurrentAndAncestorsRootToCurrent<TNode>(this TNode current, Action<TNode> action)
            where TNode : ITreeNode<TNode>
        {
            ArgumentChecker.CheckNotNull("action", action);
            List<TNode> nodes = new List<TNode>();
            WalkCurrentAndAncestorsToRoot(current, node => nodes.Insert(0, node));
            foreach (TNode node in nodes)
            {
                action(node);
            }
        }

        /// <summary>
        /// 子孫を、葉から現在のノードに向かって (子を親より先に) 辿ります。現在のノードは含みません。
        /// </summary>
        /// <typeparam name="TNode">ノードの型。</typeparam>
        /// <param name="current">開始ノード。</param>
        /// <param name="match">各ノードに適用する条件。</param>
        /// <returns>条件に一致したノードがあった場合は true。</returns>
        public static bool WalkDescendantsLeafToCurrent<TNode>(this TNode current, Predicate<TNode> match)
            where TNode : ITreeNode<TNode>
        {
            ArgumentChecker.CheckNotNull("match", match);
            if (current == null)
            {
                return false;
            }
            foreach (TNode child in current.Nodes)
            {
                if (WalkDescendantsLeafToCurrent(child, match) || match(child))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 子孫を、現在のノードから葉に向かって (親を子より先に) 辿ります。現在のノードは含みません。
        /// </summary>
        /// <typeparam name="TNode">ノードの型。</typeparam>
        /// <param name="current">開始ノード。</param>
        /// <param name="match">各ノードに適用する条件。</param>
        /// <returns>条件に一致したノードがあった場合は true。</returns>
        public static bool WalkDescendantsCurrentToLeaf<TNode>(this TNode current, Predicate<TNode> match)
            where TNode : ITreeNode<TNode>
        {
            ArgumentChecker.CheckNotNull("match", match);
            if (current == null)
            {
                return false;
            }
            foreach (TNode child in current.Nodes)
            {
                if (WalkCurrentAndDescendantsCurrentToLeaf(child, match))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 現在のノードと子孫を、現在のノードから葉に向かって (親を子より先に) 辿ります。
        /// </summary>
        /// <typeparam name="TNode">ノードの型。</typeparam>
        /// <param name="current">開始ノード。</param>
        /// <param name="match">各ノードに適用する条件。</param>
        /// <returns>条件に一致したノードがあった場合は true。</returns>
        public static bool WalkCurrentAndDescendantsCurrentToLeaf<TNode>(this TNode current, Predicate<TNode> match)
            where TNode : ITreeNode<TNode>
        {
            ArgumentChecker.CheckNotNull("match", match);
            return current != null && (match(current) || WalkDescendantsCurrentToLeaf(current, match));
        }

        /// <summary>
        /// 現在のノードと子孫を、現在のノードから葉に向かって (親を子より先に) 辿ります。
        /// </summary>
        /// <typeparam name="TNode">ノードの型。</typeparam>
        /// <param name="current">開始ノード。</param>
        /// <param name="action">各ノードに対する処理。</param>
        public static void WalkCurrentAndDescendantsCurrentToLeaf<TNode>(this TNode current, Action<TNode> action)
            where TNode : ITreeNode<TNode>
        {
            WalkCurrentAndDescendantsCurrentToLeaf(current, ToPredicate(action));
        }

        /// <summary>
        /// 処理を行い常に false を返す (すべてのノードを辿る) 条件に変換します。
        /// </summary>
        private static Predicate<TNode> ToPredicate<TNode>(Action<TNode> action)
        {
            ArgumentChecker.CheckNotNull("action", action);
            return node =>
            {
                action(node);
                return false;
            };
        }
    }
}
