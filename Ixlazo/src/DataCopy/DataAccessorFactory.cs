using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using Microsoft.Practices.Unity;
using Ixlazo.Reflection;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// 値に応じた <see cref="IDataAccessor"/> を作成する <see cref="IDataAccessorFactory"/> の実装です。
    /// </summary>
    /// <remarks>
    /// <list type="table">
    ///  <listheader>
    ///   <term>値</term>
    ///   <description>アクセッサ</description>
    ///  </listheader>
    ///  <item><term>単一データ型の値、または単一データ型の null</term><description><see cref="SimpleDataAccessor"/></description></item>
    ///  <item><term>それ以外の null</term><description><see cref="AmbiguousDataAccessor"/></description></item>
    ///  <item><term><see cref="DataSet"/></term><description><see cref="DataSetDataAccessor"/>（型付きデータセットは <see cref="FixedDataSetDataAccessor"/>）</description></item>
    ///  <item><term><see cref="DataTable"/></term><description><see cref="DataTableDataAccessor"/></description></item>
    ///  <item><term><see cref="DataRow"/></term><description><see cref="DataRowDataAccessor"/>（型付きの行は <see cref="FixedDataRowDataAccessor"/>）</description></item>
    ///  <item><term><see cref="IBindingList"/></term><description><see cref="BindingListDataAccessor"/></description></item>
    ///  <item><term>要素が <see cref="Nullable{T}"/> の <see cref="IList"/></term><description><see cref="NullableElementListDataAccessor"/></description></item>
    ///  <item><term><see cref="IList"/></term><description><see cref="ListDataAccessor"/></description></item>
    ///  <item><term><see cref="DataContractAttribute"/> 属性付きオブジェクト</term><description><see cref="WcfDataObjectDataAccessor"/></description></item>
    ///  <item><term>その他のオブジェクト</term><description><see cref="ObjectDataAccessor"/></description></item>
    /// </list>
    /// </remarks>
    public class DataAccessorFactory : IDataAccessorFactory
    {
        /// <summary>
        /// 単一データ型を判定する <see cref="IDataTypeManager"/> を取得または設定します。
        /// </summary>
        [Dependency]
        public IDataTypeManager TypeManager { get; set; }

        /// <summary>
        /// 値にアクセスする <see cref="IDataAccessor"/> を作成します。
        /// </summary>
        /// <param name="holderType">値を保持する型。</param>
        /// <param name="value">値。</param>
        /// <returns>作成した <see cref="IDataAccessor"/>。</returns>
        public virtual IDataAccessor CreateDataAccessor(Type holderType, object value)
        {
            ArgumentChecker.CheckNotNull("holderType", holderType);

            // A null value is judged by its holder type, anything else by its runtime type (an
            // object property holding an int is simple).
            Type valueType = (value == null) ? holderType : value.GetType();
            if (this.TypeManager.IsSimpleType(valueType))
            {
                return new SimpleDataAccessor(value);
            }
            if (value == null)
            {
                return new AmbiguousDataAccessor(value);
            }

            // Typed DataSets and their rows have a fixed set of tables and columns.
            if (value is DataSet)
            {
                return valueType == typeof(DataSet)
                    ? new DataSetDataAccessor(value)
                    : new FixedDataSetDataAccessor(value);
            }
            if (value is DataTable)
            {
                return new DataTableDataAccessor(value);
            }
            if (value is DataRow)
            {
                return valueType == typeof(DataRow)
                    ? new DataRowDataAccessor(value)
                    : new FixedDataRowDataAccessor(value);
            }

            if (value is IBindingList)
            {
                return new BindingListDataAccessor(value);
            }
            if (value is IList)
            {
                Type elementType = ReflectionUtility.GetListElementType(valueType);
                if (ReflectionUtility.IsSameIgnoreGenericParameter(typeof(Nullable<>), elementType))
                {
                    return new NullableElementListDataAccessor(value);
                }
                return new ListDataAccessor(value);
            }

            if (valueType.IsDefined(typeof(DataContractAttribute), false))
            {
                return new WcfDataObjectDataAccessor(value);
            }
            return new ObjectDataAccessor(value);
        }
    }
}
