/*
 * Static helpers that treat a validatable view data as a node of its tree through its
 * IValidatableViewDataTreeNode holder. Root lookups climb to the top node, path queries read the
 * node's own holder, and error clearing, checking and collection walk the node together with all
 * its descendants. Most methods return null or false for a null argument, while
 * CollectValidationErrors throws instead.
 */
using System;
using System.Collections.Generic;
using Ixlazo.Collections;
using Ixlazo.TreeModel;
using Ixlazo.Unity;
using Ixlazo.Utilities;
using Ixlazo.Windows.Forms;

namespace Ixlazo.Windows.ViewModel.Validation {
    /// <summary>
    /// [ワーカークラス] ツリー構造を操作するための補助となるメソッドを定義します。
    /// </summary>
    public static class ValidatableViewDataUtility {
        /// <summary>
        /// ルートのビューデータ (<see cref="ValidatableRootViewData"/>)取得を取得します。
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        /// <returns>ルートのビューデータ</returns>
        public static ValidatableRootViewData GetRootViewData(ValidatableViewData viewData) {
            if (viewData == null) {
                return null;
            }

            // The top node may be something other than a root view data, for example when the tree
            // has no root view data attached; the as-cast turns that case into null.
            return GetRoot(viewData) as ValidatableRootViewData;
        }

        /// <summary>
        /// ビューデータのツリー構造に属し、かつルートとなるビューデータが存在するかどうかを返します。
        /// </summary>
        /// <param name="viewData">ビューデータ。</param>
        /// <returns>ビューデータのツリー構造に属し、かつルートとなるビューデータが存在する場合はtrue、しない場合はfalse。</returns>
        public static bool HasRootViewData(ValidatableViewData viewData) {
            if (viewData == null) {
                return false;
            }
            // This is the same test as GetRootViewData, so for non-null input it is true exactly
            // when GetRootViewData returns an object.
            return GetRoot(viewData) is ValidatableRootViewData;
        }

        /// <summary>
        /// ルートのツリーノードを取得します。
        /// </summary>
        private static IValidatableViewDataTreeNode GetRoot(IValidatableViewDataTreeNode node) {
            // TreeNodeUtility.GetRoot climbs from this holder to the top holder, and Target gives
            // back the object that owns that holder.
            DataTreeNodeHolder<IValidatableViewDataTreeNode> holder = node.TreeNodeHolder;
            DataTreeNodeHolder<IValidatableViewDataTreeNode> root = TreeNodeUtility.GetRoot(holder);

            return root.Target;
        }

        /// <summary>
        /// プロパティパスを取得します。
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        /// <returns>プロパティパス</returns>
        public static string GetPropertyPath(ValidatableViewData viewData) {
            if (viewData == null) {
                return null;
            }
            var target = (IValidatableViewDataTreeNode)viewData;
            // CollectValidationErrors uses this path as the key for each node's errors.
            return target.TreeNodeHolder.PropertyPath;
        }

        /// <summary>
        /// プロパティパスを取得します。
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        /// <returns>プロパティパス。</returns>
        public static string GetAbstractPropertyPath(ValidatableViewData viewData) {
            if (viewData == null) {
                return null;
            }
            var target = (IValidatableViewDataTreeNode)viewData;
            // ValidationRulesetManager looks this path up in the ruleset mappings for nested view
            // data.
            return target.TreeNodeHolder.AbstractPropertyPath;
        }

        /// <summary>
        /// 自己および子孫の全てのビューデータに対して、検証エラーメッセージを消去します。 
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        public static void ClearAllDescendantsValidationErrors(ValidatableViewData viewData) {
            if (viewData == null) {
                return;
            }

            var target = (IValidatableViewDataTreeNode)viewData;
            // The walk visits this node first and then its descendants toward the leaves; nodes
            // whose target is not a view data, such as lists, are skipped.
            TreeNodeWalkers.WalkCurrentAndDescendantsCurrentToLeaf(target.TreeNodeHolder, node => {
                var nodeViewData = node.Target as ValidatableViewData;
                if (nodeViewData != null) {
                    nodeViewData.ClearAllValidationErrors();
                }
            });
        }

        /// <summary>
        /// 自己および子孫の全てのビューデータに対して、検証エラーメッセージを持っているかどうかを返します。 
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        /// <returns>自己および子孫の全てのビューデータに対して、検証エラーメッセージを持っている場合はtrue、しない場合はfalse。</returns>
        public static bool HasError(ValidatableViewData viewData) {
            if (viewData == null) {
                return false;
            }
            var target = (IValidatableViewDataTreeNode)viewData;
            // The predicate is true for a view data node that has errors and false for any other
            // node, such as a list; the walker's combined result is returned as is.
            return TreeNodeWalkers.WalkCurrentAndDescendantsCurrentToLeaf(target.TreeNodeHolder, node => {
                var hasError = false;
                var nodeViewData = node.Target as ValidatableViewData;
                if (nodeViewData != null) {
                    hasError = nodeViewData.HasError;
                }
                return hasError;
            });
        }

        /// <summary>
        /// オリジナルの型を取得します。
        /// </summary>
        /// <param name="viewData">ビューデータ</param>
        /// <returns>オリジナルの型</returns>
        public static Type GetViewDataType(ValidatableViewData viewData) {
            if (viewData == null) {
                return null;
            }
            // The instance may be of an intercepted proxy type; GetOriginalType maps it back to
            // the declared view data class, whose attributes the ruleset manager reads.
            return UnityInterceptionUtility.GetOriginalType(viewData.GetType());
        }

        /// <summary>
        /// ルート（<paramref name="rootViewData"/>）以下のビューデータ全てから、現在の検証エラーメッセージを集めます。
        /// </summary>
        /// <param name="rootViewData">ルートとしてのビューデータ</param>
        /// <returns>ルート（<paramref name="rootViewData"/>）以下のビューデータ全ての現在の検証エラーメッセージ</returns>
        /// <exception cref="ArgumentNullException"><paramref name="rootViewData"/> が <c>null</c> です。</exception>
        /// <remarks>データ構造の返却値はプロパティパスをキーにして、検証エラーメッセージの一覧を持つ <see cref="Dictionary{TKey,TValue}"/>。</remarks>
        public static Dictionary<string, List<ValidationErrorInfo>> CollectValidationErrors(ValidatableRootViewData rootViewData) {
            ArgumentChecker.CheckNotNull("rootViewData", rootViewData);

            var errors = new Dictionary<string, List<ValidationErrorInfo>>();
            var target = (IValidatableViewDataTreeNode)rootViewData;
            // Only nodes that have errors get an entry, so a tree without errors gives an empty
            // dictionary.
            TreeNodeWalkers.WalkCurrentAndDescendantsCurrentToLeaf(target.TreeNodeHolder, node => {
                var nodeViewData = node.Target as ValidatableViewData;
                if (nodeViewData != null && nodeViewData.HasError) {
                    var list = EnumerableUtility.ToList<ValidationErrorInfo>(nodeViewData.ValidationErrors);
                    var propertyPath = GetPropertyPath(nodeViewData);
                    // Dictionary.Add throws ArgumentException if two nodes report the same
                    // property path.
                    errors.Add(propertyPath, list);
                }
            });
            return errors;
        }
    }
}
