using System;
using System.Collections.Generic;
using System.Data;

namespace Ixlazo.DataCopy
{
	/// <summary>
	/// <see cref="DataSet"/>に対するデータアクセスの動作を定義します。
	/// </summary>
	public class DataSetDataAccessor : DataAccessorBase<DataSet>
	{
		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="target"><see cref="DataSet"/>のインスタンス。</param>
		/// <exception cref="ArgumentNullException"><paramref name="target"/>が<c>null</c>です。</exception>
		public DataSetDataAccessor(object target)
			: base(target)
		{
			// Throws after the base type check, so a null target fails here and a wrong type fails
			// in the base.
			ArgumentChecker.CheckNotNull("target", target);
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
		/// サポートする<see cref="DataSet"/>の列挙可能オブジェクトに基づいた列挙可能オブジェクトを取得します。
		/// </summary>
		/// <value><see cref="DataSet"/>で定義されている<see cref="DataTable"/>の列挙可能オブジェクト。</value>
		public override IEnumerable<object> Keys
		{
			get
			{
				foreach (DataTable table in InternalTarget.Tables)
				{
					yield return table.TableName;
				}
			}
		}

		/// <summary>
		/// 動的にキーを追加可能であることを示す値を取得します。
		/// </summary>
		/// <value>常に<c>true</c>。</value>
		/// <remarks>
		/// <c>false</c>を返したい場合は、本クラスを継承し<see cref="SupportsDynamicKey"/>を書き換えたクラスを使用してください。
		/// </remarks>
		public override bool SupportsDynamicKey
		{
			get { return true; }
		}

		/// <summary>
		/// <see cref="ContainsKey"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">判定するキー。</param>
		/// <returns><paramref name="key"/>で指定したテーブル名が存在する場合は<c>true</c>。それ以外は<c>false</c>。</returns>
		protected override bool InternalContainsKey(object key)
		{
			// A non-string key becomes null and is reported as absent.
			return InternalTarget.Tables.Contains(key as string);
		}

		/// <summary>
		/// 指定されたキーに対応する値を保持するための型を取得します。
		/// </summary>
		/// <param name="key">取得したい値に対応するキー。</param>
		/// <returns>指定されたキーに対応する値を保持するための型。</returns>
		protected override Type InternalGetHolderType(object key)
		{
			return typeof(DataTable);
		}

		/// <summary>
		/// 指定されたキーに関連付けられた値を変更可能かどうか判定します。
		/// </summary>
		/// <param name="key">判定するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値を変更できる場合は<c>true</c>、
		/// それ以外の場合は<c>false</c>。
		/// </returns>
		/// <remarks>
		/// 本クラスでは常に<c>false</c>を返します。
		/// </remarks>
		protected override bool InternalCanWrite(object key)
		{
			// Tables cannot be replaced, so SetValue always throws InvalidOperationException
			// before InternalSetValue is reached.
			return false;
		}

		/// <summary>
		/// <see cref="GetValue"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">取得するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値。
		/// 指定されたキーがない場合や、
		/// 指定されたキーに関連付けられた値を<c>null</c>の場合のみ<c>null</c>。
		/// </returns>
		/// <remarks>
		/// 本クラスでは<paramref name="key"/>で指定された名前の<see cref="DataTable"/>がなければ、
		/// その名前の<see cref="DataTable"/>を追加して返します。
		/// それ以外の場合は<paramref name="key"/>で指定された名前の<see cref="DataTable"/>を取得して返します。
		/// </remarks>
		protected override object InternalGetValue(object key)
		{
			var name = key as string;
			// Reading a missing table name adds an empty table with that name, so GetValue mutates
			// the DataSet.
			if (InternalContainsKey(key))
			{
				return InternalTarget.Tables[name];
			}
			else
			{
				return InternalTarget.Tables.Add(name);
			}
		}

		/// <summary>
		/// <see cref="SetValue"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">設定するキー。</param>
		/// <param name="value">設定する値。</param>
		protected override void InternalSetValue(object key, object value)
		{
			// Unreachable through SetValue because InternalCanWrite is always false.
			throw new NotSupportedException();
		}

		/// <summary>
		/// <see cref="RemoveValue"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">削除するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値を削除できた場合は<c>true</c>、
		/// 指定されたキーがない場合は<c>false</c>。
		/// </returns>
		protected override bool InternalRemoveValue(object key)
		{
			var name = key as string;
			// Existence was checked by RemoveValue, so the named table is present when removed.
			InternalTarget.Tables.Remove(name);

			return true;
		}
		
		/// <summary>
		/// 判定対象のキーが<see cref="DataSet"/>の<see cref="DataTable"/>名になっているか
		/// </summary>
		/// <param name="key">判定対象のキーです。</param>
		/// <returns>判定対象のキーが<see cref="DataSet"/>の<see cref="DataTable"/>名になっている場合は<c>true</c>。</returns>
		protected override bool IsValidKey(object key)
		{
			var name = key as string;
			// Any non-null string is valid, including an empty one.
			return (name != null);
		}
	}
}
