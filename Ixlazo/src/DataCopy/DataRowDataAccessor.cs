using System;
using System.Collections.Generic;
using System.Data;
using Ixlazo.Properties;

namespace Ixlazo.DataCopy
{
	/// <summary>
	/// <see cref="DataRow"/>に対するデータアクセスの動作を定義します。
	/// </summary>
	public class DataRowDataAccessor : DataAccessorBase<DataRow>
	{
		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="target"><see cref="DataRow"/>のインスタンス。</param>
		/// <exception cref="ArgumentNullException"><paramref name="target"/>が<c>null</c>です。</exception>
		public DataRowDataAccessor(object target)
			: base(target)
		{
			// Runs after the base constructor, so a null target has already passed the type check
			// and is rejected only here.
			ArgumentChecker.CheckNotNull("target", target);

			// The column collection is cached, so columns added or removed through the table are
			// visible through this reference.
			_columns = InternalTarget.Table.Columns;
		}

		/// <summary>
		/// サポートする<see cref="DataRow"/>の列挙可能オブジェクトに基づいた列挙可能オブジェクトを取得します。
		/// </summary>
		/// <value><see cref="DataRow"/>で定義されている<see cref="DataColumn"/>の列挙可能オブジェクト。</value>
		public override IEnumerable<object> Keys
		{
			get
			{
				foreach (DataColumn column in _columns)
				{
					yield return column.ColumnName;
				}
			}
		}

		/// <summary>
		/// データアクセス対象は複合型です。
		/// </summary>
		/// <value><see cref="DataAccessDataType.Complex"/>です。</value>
		public override DataAccessDataType DataType
		{
			get { return DataAccessDataType.Complex; }
		}

		/// <summary>
		/// キーの種類は名前(<see cref="string"/>オブジェクト)です。
		/// </summary>
		/// <value><see cref="DataAccessKeyType.Name"/>です。</value>
		public override DataAccessKeyType KeyType
		{
			get { return DataAccessKeyType.Name; }
		}

		/// <summary>
		/// 動的にキーを追加可能であることを示す値を取得します。
		/// </summary>
		/// <value>常に<c>true</c>。</value>
		/// <remarks>
		/// <c>false</c>を返したい場合は、<see cref="FixedDataRowDataAccessor"/>または
		/// 本クラスを継承し<see cref="SupportsDynamicKey"/>を書き換えたクラスを使用してください。
		/// </remarks>
		public override bool SupportsDynamicKey
		{
			get { return true; }
		}

		/// <summary>
		/// 値の個数を取得します。
		/// </summary>
		/// <value>値の個数。</value>
		public override int Count
		{
			// Reads the column count directly instead of enumerating Keys.
			get { return _columns.Count; }
		}

		/// <summary>
		/// <see cref="ContainsKey"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">判定するキー。</param>
		/// <returns><paramref name="key"/>で指定した列名が存在する場合は<c>true</c>。それ以外は<c>false</c>。</returns>
		protected override bool InternalContainsKey(object key)
		{
			// A non-string key becomes null, which Contains reports as absent.
			return _columns.Contains(key as string);
		}

		/// <summary>
		/// 指定されたキーに対応する値を保持するための型を取得します。
		/// </summary>
		/// <param name="key">取得したい値に対応するキー。</param>
		/// <returns><paramref name="key"/>で指定した列の<see cref="DataColumn.DataType"/>。</returns>
		protected override Type InternalGetHolderType(object key)
		{
			DataColumn column = _columns[key as string];

			return column.DataType;
		}

		/// <summary>
		/// 指定されたキーに関連付けられた値を変更可能かどうか判定します。
		/// </summary>
		/// <param name="key">判定するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値を変更できる場合は<c>true</c>、
		/// それ以外の場合は<c>false</c>。
		/// </returns>
		protected override bool InternalCanWrite(object key)
		{
			DataColumn column = _columns[key as string];

			// A missing column counts as writable because SetValue will add it as an object
			// column.
			return column == null || !column.ReadOnly;
		}

		/// <summary>
		/// <see cref="GetValue"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">値を取得するキー。</param>
		/// <returns>指定したキーに対応する値。</returns>
		protected override object InternalGetValue(object key)
		{
			// IsValidKey has already ensured a string key, so this cast yields a non-null name.
			string columnName = key as string;

			// 列がなければ追加
			if (!_columns.Contains(columnName))
				AddColumn(columnName);

			// Reading a missing column adds it to the whole table as a side effect, not only to
			// this row.
			return GetRowValue(columnName);
		}

		/// <summary>
		/// <see cref="SetValue"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">設定するキー。</param>
		/// <param name="value">設定する値。</param>
		protected override void InternalSetValue(object key, object value)
		{
			string columnName = key as string;

			// 列がなければ追加
			if (!_columns.Contains(columnName))
				AddColumn(columnName);

			SetRowValue(columnName, value);
		}


		/// <summary>
		/// <see cref="GetValue"/>で列の値を取得する時に呼ばれます。
		/// </summary>
		/// <param name="columnName">列名。</param>
		/// <returns>取得した値。</returns>
		protected virtual object GetRowValue(string columnName)
		{
			// A newly added column holds DBNull for existing rows, which GetRowValue returns as
			// null.
			object value = InternalTarget[columnName];

			// DBNull.Valueは null に変換して値を返す
			if (Convert.IsDBNull(value))
				return null;

			return value;
		}

		/// <summary>
		/// <see cref="SetValue"/>で列の値を設定する時に呼ばれます。
		/// </summary>
		/// <param name="columnName">列名。</param>
		/// <param name="value">設定する値。</param>
		protected virtual void SetRowValue(string columnName, object value)
		{
			// DataRow does not accept null, so null is stored as DBNull.Value; GetRowValue maps it
			// back, making null round-trip.
			object setValue = (value == null) ? DBNull.Value : value;

			InternalTarget[columnName] = setValue;
		}


		/// <summary>
		/// 列が存在していない場合に自動的に列を追加する時に呼ばれます。
		/// </summary>
		/// <param name="columnName">追加する列名。</param>
		protected virtual void AddColumn(string columnName)
		{
			// Added columns are typed object so any value can be stored without conversion.
			_columns.Add(columnName, typeof(object));
		}

		/// <summary>
		/// <see cref="RemoveValue"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">削除するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値を削除できた場合は<c>true</c>。
		/// </returns>
		protected override bool InternalRemoveValue(object key)
		{
			_columns.Remove(key as string);

			// Reports success unconditionally; ContainsKey in RemoveValue already filtered out
			// missing columns.
			return true;
		}

		/// <summary>
		/// 判定対象のキーが<see cref="DataRow"/>の列名になっているか
		/// </summary>
		/// <param name="key">判定対象のキーです。</param>
		/// <returns>判定対象のキーが<see cref="DataRow"/>の列名になっている場合は<c>true</c>。</returns>
		protected override bool IsValidKey(object key)
		{
			var name = key as string;
			// Any non-null string is valid, even an empty one, because missing columns are created
			// on demand.
			return (name != null);
		}

		/// <summary>
		/// <see cref="DataRow"/>の<see cref="DataColumnCollection"/> インスタンス。
		/// </summary>
		private DataColumnCollection _columns;
	}

	/// <summary>
	/// <see cref="DataRow"/>に対するデータアクセスの動作を定義し、<see cref="DataRow"/>の列を増やしません。
	/// </summary>
	public class FixedDataRowDataAccessor : DataRowDataAccessor
	{
		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="target"><see cref="DataRow"/>のインスタンス。</param>
		/// <exception cref="ArgumentNullException"><paramref name="target"/>が<c>null</c>です。</exception>
		public FixedDataRowDataAccessor(object target)
			: base(target)
		{
		}

		/// <summary>
		/// 動的にキーを追加不能であることを示す値を取得します。
		/// </summary>
		/// <value>常に<c>false</c>。</value>
		public override bool SupportsDynamicKey
		{
			// With fixed keys, GetValue and SetValue require the column to exist and removal
			// always throws.
			get { return false; }
		}
	}
}
