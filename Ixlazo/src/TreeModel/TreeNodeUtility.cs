/*
 * Runs searches over an ITreeNode tree through walker delegates that visit nodes and call back for
 * each one. GetRoot walks from the current node up through its ancestors and keeps the last node
 * visited. FindValue and Find hand the walker a callback that returns true on a hit and records
 * the hit in a captured variable. Which nodes are visited, and in what order, is decided by the
 * walker that is passed in.
 */
using System;

using Ixlazo.TreeModel;

namespace Ixlazo.TreeModel
{
    /// <summary>
    /// <see cref="ITreeNode{TNode}"/> の木構造を扱うユーティリティクラスです。
    /// </summary>
    public static class TreeNodeUtility
    {
        /// <summary>
        /// 現在のノードから親ノードを辿っていき、辿りつけた最上位の階層の ITreeNode を返す。
        /// </summary>
        /// <typeparam name="TNode">木構造のノードを定義しているモデルクラスの型。</typeparam>
        /// <param name="current">検索を開始する現在位置の木構造のノード。</param>
        /// <returns>辿りつけた最上位の階層の ITreeNode。</returns>
        public static TNode GetRoot<TNode>(TNode current) where TNode : class, ITreeNode<TNode>
        {
            TNode root = null;
            // Each visited node overwrites root, so the result is the last node reached. For
            // example, a walk over C, B, A returns A, and root stays null if the walk calls back
            // for no node.
            TreeNodeWalkers.WalkCurrentAndAncestorsToRoot<TNode>(current,
                node =>
                {
                    root = node;
                });
            return root;
        }

        /// <summary>
        /// ツリーを辿り、最初にヒットしたノードの値を取得する。
        /// </summary>
        /// <typeparam name="TNode">木構造のノードを定義しているモデルクラスの型。</typeparam>
        /// <typeparam name="TOutput">取得する値の型。</typeparam>
        /// <param name="current">検索を開始する現在位置の木構造のノード。</param>
        /// <param name="walker">検索方法を定義するデリゲートメソッドを差し込んだオブジェクト。</param>
        /// <param name="converter">マッチしたノードから欲しい値を取得する方法を定義するデリゲートメソッド。</param>
        /// <returns>ツリーを辿り最初にヒットしたノードの値。</returns>
        public static TOutput FindValue<TNode, TOutput>(TNode current, TreeNodeWalker<TNode> walker, Converter<TNode, TOutput> converter)
            where TNode : ITreeNode<TNode>
            where TOutput : class
        {
            ArgumentChecker.CheckNotNull("walker", walker);
            ArgumentChecker.CheckNotNull("converter", converter);

            // Starts as null; it stays null when no node gives a non-null value.
            TOutput value = default(TOutput);

            walker(current,
                node =>
                {
                    value = converter(node);
                    // The converter's non-null result counts as a hit. value holds the result for
                    // the last node visited, which is the hit if the walker stops on true.
                    return value != null;
                });

            return value;
        }

        /// <summary>
        /// ツリーを辿り、最初にヒットしたノードを返す。<br/>
        /// </summary>
        /// <typeparam name="TNode">木構造のノードを定義しているモデルクラスの型。</typeparam>
        /// <param name="current">検索を開始する現在位置の木構造のノード。</param>
        /// <param name="walker">検索方法を定義するデリゲートメソッドを差し込んだオブジェクト。</param>
        /// <param name="match">検索条件。</param>
        /// <returns>ツリーを辿り最初にヒットしたノート。</returns>
        public static TNode Find<TNode>(this TNode current, TreeNodeWalker<TNode> walker, Predicate<TNode> match)
            where TNode : ITreeNode<TNode>
        {
            ArgumentChecker.CheckNotNull("walker", walker);
            ArgumentChecker.CheckNotNull("match", match);

            TNode findNode = default(TNode);

            walker(current,
                node =>
                {
                    // findNode is set only on a match, so a walk with no match returns
                    // default(TNode).
                    if (match(node))
                    {
                        findNode = node;
                        return true;
                    }
                    return false;
                });

            return findNode;
        }

    }

}
