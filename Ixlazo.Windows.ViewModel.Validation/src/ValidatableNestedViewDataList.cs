/*
 * A binding list of nested view data that is also a node in the view data tree. Every change to
 * its contents (clear, set, insert, remove) first runs the base operation and then rebuilds the
 * child nodes of its tree holder from scratch, so each element's node is registered under its
 * current index. Rows added through the binding machinery are created by
 * ValidatableViewDataManager rather than by constructing T directly.
 */
using System.ComponentModel;
using Ixlazo.TreeModel;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [モデル] ネストした検証可能なビューデータのリストの汎用クラス。
    /// </summary>
    /// <remarks>
    /// <alert class="danger">
    /// [ネストしたビューデータ伸長クラス]
    /// </alert>
    /// </remarks>
    public class ValidatableNestedViewDataList<T> : BindingList<T>, IValidatableViewDataTreeNode where T : ValidatableNestedViewData {
        /// <summary>
        /// Created in the constructor with this list as its target; it holds the list's place in
        /// the tree and the child nodes of its elements.
        /// </summary>
        private DataTreeNodeHolder<IValidatableViewDataTreeNode> _treeNodeHolder;

        /// <summary>
        /// <see cref="TreeNodeHolder"/>
        /// </summary>
        DataTreeNodeHolder<IValidatableViewDataTreeNode> IValidatableViewDataTreeNode.TreeNodeHolder {
            get { return this.TreeNodeHolder; }
        }

        /// <summary>
        /// [ツリー構造をつかさどるクラスのインスタンス]
        /// </summary>
        protected DataTreeNodeHolder<IValidatableViewDataTreeNode> TreeNodeHolder {
            get { return _treeNodeHolder; }
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <remarks>
        /// <para>
        /// 新規追加を可能とします。
        /// </para>
        /// </remarks>
        public ValidatableNestedViewDataList() {
            // The holder has to exist before any item is added, because every list change calls
            // ResetListElementIndexes, which uses it.
            _treeNodeHolder = new DataTreeNodeHolder<IValidatableViewDataTreeNode>(this);

            // Subscribed before AllowNew is turned on, so AddNew always gets its object from the
            // handler.
            AddingNew += NestedViewDataList_AddingNew;
            // 新規追加を許可します。
            AllowNew = true;
        }

        #region IBindingList members

        /// <summary>
        /// Setting NewObject makes BindingList add this instance instead of constructing T itself.
        /// </summary>
        private void NestedViewDataList_AddingNew(object sender, AddingNewEventArgs e) {
            // [新規追加に対してとる動作を制定]
            e.NewObject = ValidatableViewDataManager.CreateViewData<T>();
        }
        #endregion

        #region BindingList<T> virtual members

        /// <summary>
        /// <see cref="ResetListElementIndexes"/>
        /// </summary>
        protected override void ClearItems() {
            base.ClearItems();
            // The rebuild runs after the base call, so the child nodes match the list's final
            // contents.
            this.ResetListElementIndexes();
        }

        /// <summary>
        /// <see cref="ResetListElementIndexes"/>
        /// </summary>
        protected override void SetItem(int index, T item) {
            base.SetItem(index, item);
            this.ResetListElementIndexes();
        }

        /// <summary>
        /// <see cref="ResetListElementIndexes"/>
        /// </summary>
        protected override void InsertItem(int index, T item) {
            base.InsertItem(index, item);
            this.ResetListElementIndexes();
        }

        /// <summary>
        /// <see cref="ResetListElementIndexes"/>
        /// </summary>
        protected override void RemoveItem(int index) {
            base.RemoveItem(index);
            this.ResetListElementIndexes();
        }

        #endregion

        /// <summary>
        /// 要素のインデックスに合わせて、子のツリーノードを設定し直します。
        /// </summary>
        private void ResetListElementIndexes() {
            // All child nodes are cleared and added again because an insert or removal shifts
            // later indexes; for example, removing index 0 from three items moves the element that
            // was at index 2 to index 1.
            _treeNodeHolder.ClearNodes();
            for (var index = 0; index < this.Count; index++) {
                var item = this[index];
                // A null element gets no child node, but the loop index still counts it, so later
                // elements keep their real positions.
                if (item != null) {
                    var target = (IValidatableViewDataTreeNode)item;
                    var node = target.TreeNodeHolder;
                    _treeNodeHolder.SetListElementNode(index, node);
                }
            }
        }
    }
}
