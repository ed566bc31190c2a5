using System.Data;

namespace Ixlazo.DataCopy {
    /// <summary>
    /// 変更不可の <see cref="DataSet"/> にアクセスするためのクラスです。
    /// </summary>
    /// <remarks>
    /// <see cref="SupportsDynamicKey"/> は常に <c>false</c> となり、変更されません。
    /// </remarks>
    /// <seealso cref="IDataAccessorFactory"/>
    /// <seealso cref="DataSetDataAccessor"/>
    /// <seealso cref="DataAccessWithSupportsDynamicKeyAccessorDecorator"/>
    /// <seealso cref="DataTableDataAccessor"/>
    /// <seealso cref="DataRowDataAccessor"/>
    /// <seealso cref="FixedPropertyAccessorFactory"/>
    /// <seealso cref="FixedPropertyDataAccessor"/>
    /// <seealso cref="ListDataAccessor"/>
    public class FixedDataSetDataAccessor : DataSetDataAccessor {

        /// <summary>
        /// 指定したデータを管理する <see cref="FixedDataSetDataAccessor"/> の
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="target">対象となるデータ。</param>
        public FixedDataSetDataAccessor(object target)
            : base(target) {
        }

        /// <summary>
        /// 動的なキーをサポートしているかを示す値を取得します。
        /// </summary>
        /// <remarks>
        /// 常に <c>false</c> が返ります。
        /// </remarks>
        public override bool SupportsDynamicKey {
            // The override pins this to false regardless of the base class, so keys can never be
            // added to the wrapped DataSet.
            get { return false; }
        }
    }
}
