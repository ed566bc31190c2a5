using System;
using System.Collections.Generic;
using Ixlazo.BizLogic;

namespace Ixlazo.SelectableValues {
    /// <summary>
    /// <see cref="ISelectableValuesBuilder"/>の登録を受け付けるクラスです。
    /// </summary>
    public class SelectableValuesInfo {

        /// <summary>
        /// コードリスト
        /// </summary>
        private IList<SelectableValue> _selectableValues;

        /// <summary>
        /// 選択値のコレクション名
        /// </summary>
        public string CategoryName {
            get;
            private set;
        }

        /// <summary>
        /// <see cref="ISelectableValuesBuilder"/>
        /// </summary>
        public ISelectableValuesBuilder Builder {
            get;
            private set;
        }

        /// <summary>
        /// <see cref="SelectableValuesInfo"/> のインスタンスを初期化します。
        /// </summary>
        /// <param name="categoryName">
        /// <see cref="CategoryName"/> プロパティに設定する値。
        /// </param>
        /// <param name="builder">
        /// <see cref="Builder"/> プロパティに設定する値。
        /// </param>
        /// <exception cref="System.ArgumentNullException">引数<paramref name="categoryName"/>, <paramref name="builder"/> に
        /// null を指定した場合にスローされます。
        /// </exception>
        public SelectableValuesInfo(string categoryName, ISelectableValuesBuilder builder) {
            // Both arguments are required, so Builder is never null when the values are created.
            ArgumentChecker.CheckNotNull("categoryName", categoryName);
            ArgumentChecker.CheckNotNull("builder", builder);

            this.CategoryName = categoryName;
            this.Builder = builder;
        }

        /// <summary>
        /// <see cref="SelectableValue"/>コレクションを取得します。
        /// 初期化が行われていない場合はこのメソッド内で初期化が行われます。
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <see cref="BizLogicSelectableValuesBuilder"/> で予期できない戻り値が返された場合にスローされます。
        /// </exception>
        /// <seealso cref="Initialize"/>
        public virtual IList<SelectableValue> SelectableValues {
            get {
                // The first read triggers creation through the builder. Later reads return the
                // cached list.
                this.EnsureInitialize();
                return this._selectableValues;
            }
        }

        /// <summary>
        /// コードリストのキャッシュを初期化します。
        /// このメソッドが呼び出される前に <see cref="SelectableValues"/> プロパティが呼び出された場合は
        /// <see cref="SelectableValues"/> プロパティの初期化が行われます。
        /// </summary>
        public virtual void Initialize() {
            // Calling this early only pre-fills the cache; it never rebuilds an existing list.
            this.EnsureInitialize();
        }

        /// <summary>
        /// <see cref="SelectableValue"/>のコレクションを作成して返します。
        /// <see cref="Builder"/> プロパティに設定された <see cref="ISelectableValuesBuilder"/> に処理を委譲します。
        /// </summary>
        /// <returns><see cref="SelectableValue"/>のコレクション</returns>
        protected virtual IList<SelectableValue> CreateSelectableValues() {
            // Any exception from the builder propagates, and the cache stays empty, so the next
            // access tries again.
            IList<SelectableValue> selectableValues = this.Builder.CreateSelectableValues();
            return selectableValues;
        }

        /// <summary>
        /// コードリストの初期化を行います<br/>
        /// 2度目以降の呼び出しは、初回の値を返します。
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// <see cref="BizLogicSelectableValuesBuilder"/> で予期できない戻り値が返された場合にスローされます。
        /// </exception>
        protected virtual void EnsureInitialize() {
            // Only a null cache triggers creation, so a builder that returns null is called again
            // on every access. An empty list is cached.
            if (this._selectableValues == null) {
                this._selectableValues = this.CreateSelectableValues();
            }
        }
    }
}
