using System;
using System.Collections.Generic;
using Ixlazo.Collections;
using Ixlazo.Properties;

namespace Ixlazo.DataCopy
{
	/// <summary>
	/// <see cref="IDataAccessor"/>のデフォルト実装を定義します。
	/// </summary>
	/// <typeparam name="T"><see cref="Target"/>の型。</typeparam>
	public abstract class DataAccessorBase<T> : IDataAccessor
	{
		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		/// <param name="target">対象となるオブジェクト。</param>
		/// <exception cref="ArgumentException"><paramref name="target"/>の型が無効です。</exception>
		protected DataAccessorBase(object target)
		{
			// A null target is accepted here and only rejected by derived constructors that call
			// ArgumentChecker afterwards; a non-null target must already be a T because the cast
			// below would otherwise throw InvalidCastException instead of ArgumentException.
			if (target != null && !(target is T))
			{
				var message = MessageResources.ErrorInvalidArgumentNotSupportedType.GetMessage("target", typeof(T), target.GetType(), target);
				throw new ArgumentException(message, "target");
			}
			// With a null target and a value-type T this unboxing cast would throw, so a null
			// target only works for reference types.
			InternalTarget = (T)target;
		}

		/// <summary>
		/// 対象となるオブジェクトを取得します。
		/// </summary>
		/// <value>対象となるオブジェクト。</value>
		public object Target
		{
			get { return InternalTarget; }
		}

		/// <summary>
		/// キーの種類を取得します。
		/// </summary>
		/// <value>
		/// 複合型の場合は<see cref="DataAccessKeyType.Name"/>、
		/// 主キー値がある配列の場合は<see cref="DataAccessKeyType.PrimaryKeyValues"/>、
		/// 主キー値がない配列の場合は<see cref="DataAccessKeyType.Index"/>、
		/// それ以外の場合は<see cref="DataAccessKeyType.None"/>。
		/// </value>
		public virtual DataAccessKeyType KeyType
		{
			get
			{
				// The key type follows DataType unless a derived class overrides this, as both row
				// and set accessors do.
				switch (DataType)
				{
				case DataAccessDataType.Complex:
					return DataAccessKeyType.Name;
				case DataAccessDataType.Collection:
					// A collection with at least one primary key value is keyed by those values;
					// an empty key list drops back to positional indexes.
					if (HasPrimaryKeys)
						return DataAccessKeyType.PrimaryKeyValues;
					return DataAccessKeyType.Index;
				default:
					return DataAccessKeyType.None;
				}
			}
		}

		/// <summary>
		/// 値の個数を取得します。
		/// </summary>
		/// <value>値の個数。</value>
		/// <remarks>
		/// 本クラスの実装では<see cref="Keys">Keys</see>を列挙しています。
		/// </remarks>
		public virtual int Count
		{
			// Enumerates every key on each call, so this is O(n) unless a derived class overrides
			// it.
			get { return Keys.Count(); }
		}

		/// <summary>
		/// 主キーの値のリストを取得します。
		/// </summary>
		/// <value>
		/// 主キーの値のリスト。
		/// キー付き配列の場合のみ値を持ち、
		/// それ以外の場合は空のリスト。
		/// </value>
		public virtual IList<object> PrimaryKeys
		{
			// The shared read-only empty list means callers cannot add to it and all instances see
			// the same object.
			get { return EmptyList; }
		}

		/// <summary>
		/// 指定されたキーに関連付けられた値が取得できるかどうか判定します。
		/// </summary>
		/// <param name="key">判定するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値が取得できる場合は<c>true</c>、
		/// それ以外の場合は<c>false</c>。
		/// </returns>
		public virtual bool ContainsKey(object key)
		{
			// The validity check runs first so InternalContainsKey never sees a key of the wrong
			// shape.
			return IsValidKey(key) && InternalContainsKey(key);
		}

		/// <summary>
		/// 指定されたキーに関連付けられた値を取得します。
		/// </summary>
		/// <param name="key">取得するキー</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値。
		/// 指定されたキーがない場合や、
		/// 指定されたキーに関連付けられた値を<c>null</c>の場合のみ<c>null</c>。
		/// </returns>
		/// <exception cref="ArgumentException">
		/// <list type="bullet">
		/// <item>動的にキーを追加可能な場合、<paramref name="key"/>が無効なキーです。</item>
		/// <item>動的にキーを追加可能でない場合、<paramref name="key"/>に関連付けられた値が存在しません。</item>
		/// </list>
		/// </exception>
		public virtual object GetValue(object key)
		{
			// With dynamic keys only the key's form is checked, so a missing key can reach
			// InternalGetValue, which may create the entry; otherwise the key must already exist.
			if (SupportsDynamicKey)
				CheckValidKey(key);
			else
				CheckContaingKey(key);

			return InternalGetValue(key);
		}

		/// <summary>
		/// 指定されたキーに関連する値を設定します。
		/// </summary>
		/// <param name="key">設定するキー。</param>
		/// <param name="value">設定する値。</param>
		/// <exception cref="ArgumentException">
		/// <list type="bullet">
		/// <item>動的にキーを追加可能な場合、<paramref name="key"/>が無効なキーです。</item>
		/// <item>動的にキーを追加可能でない場合、<paramref name="key"/>に関連付けられた値が存在しません。</item>
		/// <item><paramref name="value"/>が<paramref name="key"/>に関連付けられた値として設定できません。</item>
		/// </list>
		/// </exception>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="key"/>に関連付けられた値を設定できません。
		/// </exception>
		public virtual void SetValue(object key, object value)
		{
			// Same key rule as GetValue, and the write check runs only after the key has passed
			// it.
			if (SupportsDynamicKey)
				CheckValidKey(key);
			else
				CheckContaingKey(key);
			// CanWrite repeats the key check, so an invalid key never reaches InternalCanWrite.
			CheckCanWrite(key);

			InternalSetValue(key, value);
		}

		/// <summary>
		/// 指定されたキーに関連付けられた値を削除します。
		/// </summary>
		/// <param name="key">削除するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値を削除できた場合は<c>true</c>、
		/// 指定されたキーがない場合は<c>false</c>。
		/// </returns>
		/// <exception cref="InvalidOperationException">
		/// 動的にキーを追加不可能な場合は値を削除できません。
		/// </exception>
		public virtual bool RemoveValue(object key)
		{
			// Removal is refused outright on fixed-key accessors, even for a key that is absent.
			CheckCanRemove(key);

			// An absent key returns false without calling InternalRemoveValue.
			return ContainsKey(key) && InternalRemoveValue(key);
		}

		/// <summary>
		/// 値をすべて削除します。
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// 動的にキーを追加不可能な場合は値を削除できません。
		/// </exception>
		/// <remarks>
		/// 本クラスの実装では、<see cref="Keys"/>を逆順に列挙して<see cref="RemoveValue"/>を呼び出しています。
		/// </remarks>
		public virtual void RemoveAllValues()
		{
			// Fixed-key accessors throw here before any value is touched.
			CheckCanRemoveAll();

			InternalRemoveAllValues();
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
		/// 本クラスの実装では<see cref="InternalCanWrite"/>を呼び出しています。
		/// </remarks>
		public bool CanWrite(object key)
		{
			// Dynamic-key accessors report writability for keys that do not exist yet; fixed-key
			// accessors report false for them.
			if (SupportsDynamicKey)
				return IsValidKey(key) && InternalCanWrite(key);
			else
				return ContainsKey(key) && InternalCanWrite(key);
		}

		/// <summary>
		/// 指定されたキーに関連付けられた値の型を取得します。
		/// </summary>
		/// <param name="key">取得したいキー。</param>
		/// <returns>指定されたキーに関連付けられた値の型。</returns>
		/// <exception cref="ArgumentException">
		/// <paramref name="key"/>に関連付けられた値が存在しません。
		/// </exception>
		public virtual Type GetHolderType(object key)
		{
			// Types are only reported for existing keys, even on dynamic-key accessors.
			CheckContaingKey(key);

			return InternalGetHolderType(key);
		}

		/// <summary>
		/// 指定されたキーに関連付けられた値の型変換方法を取得します。
		/// </summary>
		/// <param name="key">取得したいキー。</param>
		/// <returns>指定されたキーに関連付けられた値の型変換方法を表す<see cref="TypeConverter"/></returns>
		/// <exception cref="ArgumentException">
		/// <paramref name="key"/>に関連付けられた値が存在しません。
		/// </exception>
		public virtual System.ComponentModel.TypeConverter GetTypeConverter(object key)
		{
			CheckContaingKey(key);

			return InternalGetTypeConverter(key);
		}

		/// <summary>
		/// 対象となるオブジェクトを取得します。(内部処理用)
		/// </summary>
		/// <value>対象となるオブジェクト。</value>
		protected T InternalTarget
		{
			get;
			private set;
		}

		/// <summary>
		/// <see cref="ContainsKey"/>の内部処理<see cref="IDataAccessor.ContainsKey"/>を実行します。
		/// </summary>
		/// <param name="key">判定するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値が取得できる場合は<c>true</c>、
		/// それ以外の場合は<c>false</c>。
		/// </returns>
		/// <remarks>
		/// 本クラスの実装では<see cref="Keys">Keys</see>に、<paramref name="key"/>が存在するか判定しています。
		/// </remarks>
		protected virtual bool InternalContainsKey(object key)
		{
			return Keys.Contains(key);
		}

		/// <summary>
		/// <see cref="GetTypeConverter"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">取得したいキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値の型変換方法を表す<see cref="TypeConverter"/>。
		/// </returns>
		/// <remarks>
		/// 本クラスの実装では<see cref="InternalGetHolderType"/>で得られた型から<see cref="TypeConverter"/>を取得して返します。
		/// </remarks>
		protected virtual System.ComponentModel.TypeConverter InternalGetTypeConverter(object key)
		{
			// The converter is looked up from the holder type, so keys with the same type share
			// converter behaviour.
			return System.ComponentModel.TypeDescriptor.GetConverter(InternalGetHolderType(key));
		}

		/// <summary>
		/// <see cref="RemoveAllValues"/>の内部処理を実行します。
		/// </summary>
		/// <remarks>
		/// 本クラスの実装では、<see cref="Keys"/>を逆順に列挙して<see cref="IDataAccessor.RemoveValue">RemoveValue</see>を呼び出しています。
		/// </remarks>
		protected virtual void InternalRemoveAllValues()
		{
			// The keys are copied first because removing while enumerating the live Keys sequence
			// would change it mid-loop.
			var keys = new List<object>(Keys);
			// Removing from the end keeps index-based keys of the remaining items valid; with
			// indexes 0,1,2, deleting 2 then 1 then 0 never shifts a pending index.
			keys.Reverse();
			foreach (var key in keys)
			{
				// Goes through the public RemoveValue so the per-key removal check and ContainsKey
				// test still apply.
				RemoveValue(key);
			}
		}

		/// <summary>
		/// <paramref name="key"/>が有効なキーであるか検証します。
		/// </summary>
		/// <param name="key">検証するキー。</param>
		/// <exception cref="ArgumentException">
		/// <paramref name="key"/>が無効なキーです。
		/// </exception>
		protected virtual void CheckValidKey(object key)
		{
			if (!IsValidKey(key))
			{
				var message = MessageResources.ErrorDataCopyInvalidKey.GetMessage(key);
				throw new ArgumentException(message, "key");
			}
		}

		/// <summary>
		/// <paramref name="key"/>に関連付けられた値が存在するか検証します。
		/// </summary>
		/// <param name="key">検証するキー。</param>
		/// <exception cref="ArgumentException">
		/// <paramref name="key"/>に関連付けられた値が存在しません。
		/// </exception>
		protected virtual void CheckContaingKey(object key)
		{
			if (!ContainsKey(key))
			{
				var message = MessageResources.ErrorDataCopyKeyNotFound.GetMessage(key);
				throw new ArgumentException(message, "key");
			}
		}

		/// <summary>
		/// <paramref name="key"/>に関連付けられた値を変更可能であるか検証します。
		/// </summary>
		/// <param name="key">検証するキー。</param>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="key"/>に関連付けられた値を変更できません。
		/// </exception>
		protected virtual void CheckCanWrite(object key)
		{
			if (!CanWrite(key))
			{
				var message = MessageResources.ErrorDataCopyCannotWrite.GetMessage(key);
				throw new InvalidOperationException(message);
			}
		}

		/// <summary>
		/// <paramref name="key"/>に関連付けられた値を削除可能であるか検証します。
		/// </summary>
		/// <param name="key">検証するキー。</param>
		/// <exception cref="InvalidOperationException">
		/// <paramref name="key"/>に関連付けられた値を削除できません。
		/// </exception>
		protected virtual void CheckCanRemove(object key)
		{
			if (!SupportsDynamicKey)
			{
				var message = MessageResources.ErrorDataCopyCannotRemove.GetMessage(key);
				throw new InvalidOperationException(message);
			}
		}

		/// <summary>
		/// 値をすべて削除可能であるか検証します。
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// 値をすべて削除できません。
		/// </exception>
		protected virtual void CheckCanRemoveAll()
		{
			if (!SupportsDynamicKey)
			{
				var message = MessageResources.ErrorDataCopyCannotRemoveAll.GetMessage();
				throw new InvalidOperationException(message);
			}
		}

		/// <summary>
		/// 主キーの値があるかどうかを判定します。
		/// </summary>
		/// <value>
		/// 主キーの値がある場合は<c>true</c>、
		/// それ以外の場合は<c>false</c>。
		/// </value>
		protected virtual bool HasPrimaryKeys
		{
			// True only when PrimaryKeys has at least one element.
			get { return PrimaryKeys.Count != 0; }
		}

		/// <summary>
		/// 空のリストを取得します。
		/// </summary>
		private static IList<object> EmptyList = new List<object>(0).AsReadOnly();


		#region IDataAccessor メンバ

		/// <summary>
		/// データアクセス対象の対象データ型を取得します。
		/// </summary>
		/// <value>データアクセス対象の対象データ型。</value>
		public abstract DataAccessDataType DataType
		{
			get;
		}

		/// <summary>
		/// 指定されたキーに対応する値を保持するための型を取得します。
		/// </summary>
		/// <param name="key">取得したい値に対応するキー。</param>
		/// <returns>指定されたキーに対応する値を保持するための型。</returns>
		/// <exception cref="ArgumentException">
		/// <paramref name="key"/>が無効なキーです。
		/// </exception>
		/// <exception cref="NotSupportedException">
		/// 指定されたキーに対応する値を保持するための型が取得できません。
		/// </exception>
		/// <remarks>
		/// <para>
		/// <see cref="DataAccessKeyType.Name"/>、<see cref="DataAccessKeyType.None"/>の場合は、
		/// <paramref name="key"/>によって指示される値の型を返します。
		/// </para>
		/// <para>
		/// <see cref="DataAccessKeyType.Index"/>、<see cref="DataAccessKeyType.PrimaryKeyValues"/>の場合は、
		/// <paramref name="key"/>によって指示される値を保持する配列の要素の型を返します。
		/// </para>
		/// </remarks>
		protected abstract Type InternalGetHolderType(object key);

		/// <summary>
		/// 指定されたキーに関連付けられた値を変更可能かどうか判定します。
		/// </summary>
		/// <param name="key">判定するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値を変更できる場合は<c>true</c>、
		/// それ以外の場合は<c>false</c>。
		/// </returns>
		protected abstract bool InternalCanWrite(object key);

		/// <summary>
		/// <see cref="GetValue"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">取得するキー。</param>
		/// <returns>
		/// 指定されたキーに関連付けられた値。
		/// 指定されたキーがない場合や、
		/// 指定されたキーに関連付けられた値を<c>null</c>の場合のみ<c>null</c>。
		/// </returns>
		protected abstract object InternalGetValue(object key);

		/// <summary>
		/// <see cref="SetValue"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">設定するキー。</param>
		/// <param name="value">設定する値。</param>
		protected abstract void InternalSetValue(object key, object value);

		/// <summary>
		/// <see cref="RemoveValue"/>の内部処理を実行します。
		/// </summary>
		/// <param name="key">削除するキー。</param>
		/// <returns>指定されたキーに関連付けられた値を削除できた場合は<c>true</c>、指定されたキーがない場合は<c>false</c>。
		/// </returns>
		protected abstract bool InternalRemoveValue(object key);

		/// <summary>
		/// <paramref name="key"/>が有効なキーであるかどうか取得します。
		/// </summary>
		/// <param name="key">判定するキー。</param>
		/// <returns><paramref name="key"/>が有効なキーである場合は<c>true</c>、それ以外の場合は<c>false</c>。</returns>
		protected abstract bool IsValidKey(object key);



		/// <summary>
		/// 動的にキーを追加可能であるかどうかを示す値を取得します。
		/// </summary>
		/// <value>
		/// 動的にキーを追加可能である場合は<c>true</c>、
		/// それ以外の場合<c>false</c>。
		/// </value>
		public abstract bool SupportsDynamicKey { get; }

		/// <summary>
		/// サポートするキーの列挙可能オブジェクトを取得します。
		/// </summary>
		public abstract IEnumerable<object> Keys { get; }

		#endregion
	}
}
