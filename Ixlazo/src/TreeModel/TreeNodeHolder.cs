using System;
using System.Collections.Generic;

namespace Ixlazo.TreeModel {
    /// <summary>
    /// ノードを表す汎用的な <see cref="ITreeNode{T}"/> の実装クラスです。
    /// </summary>
    /// <typeparam name="TData">ノードの実体となるデータの型。</typeparam>
    /// <seealso cref="ITreeNode{T}" />
    /// <seealso cref="ITreeNodeHolder{T}"/>
    public class TreeNodeHolder<TData> : ITreeNode<TreeNodeHolder<TData>>, ITreeNodeHolder<TData> {

        /// <summary>
        /// 子ノードを保持するためのインスタンス。
        /// キーは <see cref="ITreeNode{T}.Name"/> を示す名前で、値はそのノード。
        /// </summary>
        private Dictionary<string, TreeNodeHolder<TData>> _nodes
            = new Dictionary<string, TreeNodeHolder<TData>>();

        /// <summary>
        /// 指定したデータを保持する
        /// <see cref="TreeNodeHolder{T}"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="target">
        /// <see cref="ITreeNodeHolder{T}.Target"/> での実体となるデータ。
        /// </param>
        public TreeNodeHolder(TData target) {
            // A new node has no Name and no Parent until it is bound to a parent through SetNode.
            this.Target = target;
        }


        #region ITreeNodeHolder<TData> メンバ

        /// <summary>
        /// ノードの実体となるデータを取得する。
        /// </summary>
        public TData Target {
            get;
            private set;
        }

        /// <summary>
        /// このノードに子ノードを指定した名前で設定します。
        /// </summary>
        /// <param name="nodeName">
        /// <paramref name="node"/> の <see cref="Name"/>。</param>
        /// <param name="node">
        /// このノードに子ノードとして設定する <see cref="TreeNodeHolder{TData}"/> 。</param>
        /// <exception cref="ArgumentException">
        /// <para><paramref name="node"/> の値が、このメソッドの呼び出し元となるノードと
        /// 異なる別のノードに設定済みの場合にスローされます。
        /// </para>
        /// <para>
        /// <paramref name="node"/> の値が、
        /// <paramref name="nodeName"/> とは異なる値に設定されている場合にスローされます。
        /// </para>
        /// </exception>
        public void SetNode(string nodeName, TreeNodeHolder<TData> node) {
            // Only the name must be non-null; a null node removes the child with that name.
            ArgumentChecker.CheckNotNull("nodeName", nodeName);

            // node情報のチェック

            if (node != null) {
                // A node can have only one parent. Setting it again on the same parent is allowed.
                if (node.Parent != null && !object.ReferenceEquals(node.Parent, this)) {
                    throw new ArgumentException(
                        Properties.MessageResources.ErrorTreeModelNodeParentAlreadySet.GetMessage(),
                        "node");
                }
                // A node already bound under a different name is rejected. An unbound node, with a
                // null Name, takes the given name.
                if (node != null && node.Name != null && !string.Equals(node.Name, nodeName)) {
                    throw new System.ArgumentException(
                        Properties.MessageResources.ErrorTreeModelNodeNameAlreadySet.GetMessage(
                            nodeName, node.Name),
                        "node");
                }
            }

            // 交換を行うノードを探す

            TreeNodeHolder<TData> oldNode = null;
            // A missing name leaves oldNode null, so nothing is unbound later.
            if (!_nodes.TryGetValue(nodeName, out oldNode)) {
                oldNode = null;
            }

            // ノードの交換

            SwapNode(nodeName, node, oldNode);
        }

        /// <summary>
        /// このノードに設定されている子ノードを指定した名前で取得します。
        /// </summary>
        /// <param name="nodeName">
        /// 設定されている子ノードの <see cref="Name"/> 。</param>
        /// <returns>
        /// <see cref="SetNode"/> メソッドで設定した
        /// <see cref="TreeNodeHolder{TData}"/> 。
        /// 設定されていない場合は null 。
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// 引数の値が null だった場合にスローされます。
        /// </exception>
        public TreeNodeHolder<TData> GetNode(string nodeName) {
            ArgumentChecker.CheckNotNull("nodeName", nodeName);

            TreeNodeHolder<TData> node = null;
            // A missing name returns null rather than throwing.
            if (!_nodes.TryGetValue(nodeName, out node)) {
                node = null;
            }

            return node;
        }

        /// <summary>
        /// このノードに設定されている子ノードをすべて削除します。
        /// </summary>
        public void ClearNodes() {
            // Children are detached before the map is cleared, so removed nodes can be re-added
            // elsewhere.
            foreach (TreeNodeHolder<TData> node in _nodes.Values) {
                Unbind(node);
            }

            _nodes.Clear();
        }

        #endregion

        #region ITreeNode<TreeNodeHolder<TData>> メンバ

        /// <summary>
        /// ノードの名前を取得する。
        /// </summary>
        public string Name {
            get;
            private set;
        }

        /// <summary>
        /// 親ノードを取得する。
        /// </summary>
        public TreeNodeHolder<TData> Parent {
            get;
            private set;
        }

        /// <summary>
        /// 子ノード一覧を取得する。
        /// </summary>
        public IEnumerable<TreeNodeHolder<TData>> Nodes {
            get {
                // Children are enumerated lazily from the live map. Changing the children during
                // enumeration makes the dictionary throw.
                foreach (TreeNodeHolder<TData> node in _nodes.Values) {
                    yield return node;
                }
            }
        }

        #endregion

        /// <summary>
        /// 子ノードを交換します。<c>newNode</c> が null の場合は、指定した <c>nodeName</c>
        /// のノードを削除します。
        /// </summary>
        /// <param name="nodeName">交換先の子ノード名。</param>
        /// <param name="newNode">交換する <see cref="TreeNodeHolder{T}"/>。</param>
        /// <param name="oldNode">交換元の<see cref="TreeNodeHolder{T}"/>。れば null を指定。</param>
        private void SwapNode(string nodeName, TreeNodeHolder<TData> newNode, TreeNodeHolder<TData> oldNode) {
            // ノードのバインド

            if (newNode == null) {
                // Removing a name that is not present does nothing.
                _nodes.Remove(nodeName);
            } else {
                // The new node is bound before it is stored, so it carries this parent and name
                // once visible.
                Bind(nodeName, newNode);
                _nodes[nodeName] = newNode;
            }

            // 交換元のバインドを解除
            if (oldNode != null && !object.ReferenceEquals(newNode, oldNode)) {
                Unbind(oldNode);
            }
        }

        /// <summary>
        /// 指定したノードを子ノードとして設定する。
        /// </summary>
        /// <param name="nodeName">子ノードの名前。</param>
        /// <param name="newNode">
        /// 子ノードとして設定する <see cref="TreeNodeHolder{T}"/> 。</param>
        private void Bind(string nodeName, TreeNodeHolder<TData> newNode) {
            // Bind overwrites Parent and Name. SetNode validates these beforehand.
            newNode.Parent = this;
            newNode.Name = nodeName;
        }

        /// <summary>
        /// 指定したノードを子ノードから削除する。
        /// </summary>
        /// <param name="oldNode">削除する <see cref="TreeNodeHolder{T}"/> </param>
        private void Unbind(TreeNodeHolder<TData> oldNode) {
            // Clearing both fields lets the node pass SetNode's checks for another parent.
            oldNode.Parent = null;
            oldNode.Name = null;
        }
    }
}
