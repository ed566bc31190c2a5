using System;
using System.Collections.Generic;
using System.Data;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// <see cref="DataTable"/> の行にアクセスするためのクラスです。
    /// </summary>
    /// <remarks>
    /// <para>
    /// 主キーを持つテーブルでは、行を主キーの値（<see cref="PrimaryKeyValues"/>）で指定します。
    /// 主キーを持たないテーブルでは、行をインデックスで指定します。
    /// </para>
    /// <para>
    /// 存在しない行を取得すると、その行が追加されます（主キーの場合は主キー列に値を設定した行）。
    /// </para>
    /// </remarks>
    /// <seealso cref="DataSetDataAccessor"/>
    /// <seealso cref="DataRowDataAccessor"/>
    public class DataTableDataAccessor : DataAccessorBase<DataTable>
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="target">対象となる <see cref="DataTable"/>。</param>
        public DataTableDataAccessor(object target)
            : base(target)
        {
            ArgumentChecker.CheckNotNull("target", target);
        }

        /// <summary>
        /// データ型を取得します。
        /// </summary>
        /// <remarks>常に <see cref="DataAccessDataType.Collection"/>。</remarks>
        public override DataAccessDataType DataType
        {
            get { return DataAccessDataType.Collection; }
        }

        /// <summary>
        /// 主キー列の名前の一覧を取得します。
        /// </summary>
        /// <value>主キー列の名前のリスト。主キーがない場合は空のリスト。</value>
        public override IList<object> PrimaryKeys
        {
            get
            {
                var result = new List<object>();
                foreach (DataColumn column in InternalTarget.PrimaryKey)
                {
                    result.Add(column.ColumnName);
                }
                return result;
            }
        }

        /// <summary>
        /// キーの一覧を取得します。
        /// </summary>
        /// <remarks>
        /// 主キーがある場合は削除済みでない各行の <see cref="PrimaryKeyValues"/>、ない場合は行のインデックス。
        /// </remarks>
        public override IEnumerable<object> Keys
        {
            get
            {
                if (HasPrimaryKeys)
                {
                    foreach (DataRow row in InternalTarget.Rows)
                    {
                        // Deleted rows cannot be read and are left to the data adapter.
                        if (row.RowState != DataRowState.Deleted)
                        {
                            yield return CreatePrimaryKeyValues(row);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < InternalTarget.Rows.Count; i++)
                    {
                        yield return i;
                    }
                }
            }
        }

        /// <summary>
        /// 動的なキーをサポートしているかを示す値を取得します。
        /// </summary>
        /// <remarks>常に <c>true</c>（行を追加できます）。</remarks>
        public override bool SupportsDynamicKey
        {
            get { return true; }
        }

        /// <summary>
        /// キーが有効かどうかを取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>主キーがある場合は <see cref="PrimaryKeyValues"/>、ない場合は 0 以上の <see cref="int"/> であれば <c>true</c>。</returns>
        protected override bool IsValidKey(object key)
        {
            if (HasPrimaryKeys)
            {
                return key is PrimaryKeyValues;
            }
            return (key is int) && ((int)key >= 0);
        }

        /// <summary>
        /// キーの行が存在するかどうかを取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>行が存在する場合は <c>true</c>。</returns>
        protected override bool InternalContainsKey(object key)
        {
            if (HasPrimaryKeys)
            {
                return FindRow((PrimaryKeyValues)key) != null;
            }
            return (int)key < InternalTarget.Rows.Count;
        }

        /// <summary>
        /// キーの値の型を取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>常に <see cref="DataRow"/>。</returns>
        protected override Type InternalGetHolderType(object key)
        {
            return typeof(DataRow);
        }

        /// <summary>
        /// キーの値を書き換えられるかどうかを取得します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>常に <c>false</c>（行そのものは置き換えず、行の列に値を設定します）。</returns>
        protected override bool InternalCanWrite(object key)
        {
            return false;
        }

        /// <summary>
        /// キーの行を取得します。行がない場合は追加します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>キーの行。</returns>
        protected override object InternalGetValue(object key)
        {
            if (HasPrimaryKeys)
            {
                var primaryKey = (PrimaryKeyValues)key;
                DataRow row = FindRow(primaryKey);
                if (row == null)
                {
                    // The new row gets its key columns first, so it can be found by the same key.
                    row = InternalTarget.NewRow();
                    foreach (PrimaryKeyValue keyValue in primaryKey.KeyValues)
                    {
                        row[(string)keyValue.Key] = keyValue.Value;
                    }
                    InternalTarget.Rows.Add(row);
                }
                return row;
            }

            // Reading past the end appends empty rows up to the index, as ListDataAccessor does
            // for lists.
            int index = (int)key;
            while (InternalTarget.Rows.Count <= index)
            {
                InternalTarget.Rows.Add(InternalTarget.NewRow());
            }
            return InternalTarget.Rows[index];
        }

        /// <summary>
        /// キーの値を設定します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <param name="value">値。</param>
        protected override void InternalSetValue(object key, object value)
        {
            // Unreachable through SetValue because InternalCanWrite is always false.
            throw new NotSupportedException();
        }

        /// <summary>
        /// キーの行を削除します。
        /// </summary>
        /// <param name="key">キー。</param>
        /// <returns>常に <c>true</c>。</returns>
        protected override bool InternalRemoveValue(object key)
        {
            if (HasPrimaryKeys)
            {
                InternalTarget.Rows.Remove(FindRow((PrimaryKeyValues)key));
            }
            else
            {
                InternalTarget.Rows.RemoveAt((int)key);
            }
            return true;
        }

        /// <summary>
        /// すべての行を削除します。
        /// </summary>
        protected override void InternalRemoveAllValues()
        {
            InternalTarget.Rows.Clear();
        }

        /// <summary>
        /// 行の主キーの値を作成します。
        /// </summary>
        /// <param name="row">行。</param>
        /// <returns>主キー列の順に並べた主キーの値。</returns>
        protected virtual PrimaryKeyValues CreatePrimaryKeyValues(DataRow row)
        {
            var keyValues = new List<PrimaryKeyValue>();
            foreach (DataColumn column in InternalTarget.PrimaryKey)
            {
                keyValues.Add(new PrimaryKeyValue(column.ColumnName, row[column]));
            }
            return new PrimaryKeyValues(keyValues);
        }

        /// <summary>
        /// 主キーの値で行を検索します。
        /// </summary>
        /// <param name="key">主キーの値。</param>
        /// <returns>見つかった行。見つからない場合は null。</returns>
        protected virtual DataRow FindRow(PrimaryKeyValues key)
        {
            // DataRowCollection.Find takes the values in the order of the primary key columns.
            var values = new List<object>();
            foreach (DataColumn column in InternalTarget.PrimaryKey)
            {
                object value = null;
                foreach (PrimaryKeyValue keyValue in key.KeyValues)
                {
                    if (string.Equals(keyValue.Key as string, column.ColumnName))
                    {
                        value = keyValue.Value;
                    }
                }
                if (value == null)
                {
                    return null;
                }
                values.Add(value);
            }
            return InternalTarget.Rows.Find(values.ToArray());
        }
    }
}
