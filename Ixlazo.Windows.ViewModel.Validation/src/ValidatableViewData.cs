using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ixlazo.TreeModel;
using Ixlazo.Unity;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [モデル] 入力チェック機能を備えたビューデータの基底クラスです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="ValidatableViewDataManager.CreateViewData{T}"/>でコンテナから生成したインスタンスは、
    /// 派生クラスの「public virtual」なプロパティの設定時に既定のルールセットで検証され、
    /// 検証エラーをプロパティごとに保持します。
    /// </para>
    /// <para>
    /// プロパティの型は<see cref="string"/>、<see cref="ValidatableNestedViewData"/>の派生クラス、
    /// <see cref="ValidatableNestedViewDataList{T}"/>のいずれかです。
    /// </para>
    /// </remarks>
    [SetDefaultInterceptor(typeof(VirtualMethodInterceptor))]
    public abstract class ValidatableViewData : ViewDataBase, IValidatableViewDataTreeNode, INotifyPropertyChanged {
        private readonly DataTreeNodeHolder<IValidatableViewDataTreeNode> _treeNodeHolder;

        /// <summary>
        /// プロパティごとの検証エラー。
        /// </summary>
        private readonly List<ValidationErrorInfo> _validationErrors = new List<ValidationErrorInfo>();

        /// <summary>
        /// ビューデータの既定のコンストラクタです。
        /// </summary>
        protected ValidatableViewData() {
            // The holder makes this view data a node of the view data tree.
            _treeNodeHolder = new DataTreeNodeHolder<IValidatableViewDataTreeNode>(this);
        }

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
        /// プロパティの値が変更されたときに発生します。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// このビューデータ自身が検証エラーを持っているかどうかを取得します。
        /// </summary>
        /// <remarks>
        /// 子孫のビューデータを含める場合は<see cref="ValidatableViewDataUtility.HasError"/>を使用します。
        /// </remarks>
        [Browsable(false)]
        public bool HasError {
            get { return _validationErrors.Count != 0; }
        }

        /// <summary>
        /// このビューデータ自身の検証エラーを取得します。
        /// </summary>
        [Browsable(false)]
        public IEnumerable<ValidationErrorInfo> ValidationErrors {
            get {
                // An iterator, not a read-only list: DataCopy between view data finds no properties on it to copy,
                // whereas it would try to rebuild a read-only list on the target and fail.
                foreach (var error in _validationErrors) {
                    yield return error;
                }
            }
        }

        /// <summary>
        /// このビューデータ自身の検証エラーを全て消去します。
        /// </summary>
        public void ClearAllValidationErrors() {
            _validationErrors.Clear();
        }

        /// <summary>
        /// プロパティの検証結果で、そのプロパティの検証エラーを置き換えます。
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <param name="validationResults">検証結果</param>
        internal void SetValidationErrors(string propertyName, IEnumerable<ValidationResult> validationResults) {
            _validationErrors.RemoveAll(error => error.PropertyName == propertyName);
            foreach (var result in validationResults) {
                _validationErrors.Add(new ValidationErrorInfo(propertyName, result));
            }
        }

        /// <summary>
        /// プロパティの変更を通知し、親のビューデータがあれば親にも自身のプロパティの変更として通知します。
        /// </summary>
        /// <param name="propertyName">変更されたプロパティ名</param>
        public void ReportPropertyChanged(string propertyName) {
            var handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }

            // A list element's parent is the list, which raises ListChanged for its items itself.
            var parent = _treeNodeHolder.Parent;
            if (parent != null) {
                var parentViewData = parent.Target as ValidatableViewData;
                if (parentViewData != null) {
                    parentViewData.ReportPropertyChanged(_treeNodeHolder.PropertyNameOnParent);
                }
            }
        }

        /// <summary>
        /// 既定のルートのルールセットで、このビューデータと子孫のビューデータを検証します。
        /// </summary>
        public void ValidateAll() {
            var root = this as ValidatableRootViewData;
            if (root != null) {
                this.ViewDataValidator.ValidateAllByDefaultRuleset(root);
            } else {
                this.ViewDataValidator.ValidateDescendantsByDefaultRuleset(this as ValidatableNestedViewData);
            }
        }

        /// <summary>
        /// 指定したルートのルールセットで、このビューデータと子孫のビューデータを検証します。
        /// </summary>
        /// <param name="rootRuleset">ルートのルールセット</param>
        /// <remarks>
        /// ネストしたビューデータのルールセットは<see cref="RulesetMappingAttribute"/>から解決します。
        /// </remarks>
        public void ValidateAll(string rootRuleset) {
            var root = this as ValidatableRootViewData;
            if (root != null) {
                this.ViewDataValidator.ValidateAll(root, rootRuleset);
            } else {
                this.ViewDataValidator.ValidateDescendants(this as ValidatableNestedViewData, rootRuleset);
            }
        }

        /// <summary>
        /// このビューデータの型のアセンブリのアプリケーションコンテナにある検証クラス。
        /// </summary>
        private IValidatableViewDataValidator ViewDataValidator {
            get { return ValidatableViewDataManager.GetManager(this).Validator; }
        }
    }
}
