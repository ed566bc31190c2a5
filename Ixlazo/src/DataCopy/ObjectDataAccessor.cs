using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ixlazo.Collections;
using Ixlazo.Reflection;



namespace Ixlazo.DataCopy
{

	/// <summary>
	/// 汎用オブジェクトの <see cref="IDataAccessor"/> と <see cref="IDataAccessor{TKey}"/> の実装です。
	/// </summary>
	public class ObjectDataAccessor : DataAccessorBase<object>
	{

		/// <summary>
		/// <see cref="Target"/> に関連付けられている
		///	<see cref="PropertyDescriptorCollection"/> を取得します
		/// </summary>
		protected PropertyDescriptorCollection Properties { get; private set; }

		/// <summary>
		/// <c>ObjectDataAccessor</c> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="target">対象データです。</param>
		/// <exception cref="ArgumentNullException"><paramref name="target"/> が <c>null</c> の場合</exception>
		public ObjectDataAccessor( object target )
			: base( target )
		{
			ArgumentChecker.CheckNotNull( "target", target );

			// The descriptors are taken once from the runtime type, so properties that
			// TypeDescriptor offers later are not seen by this accessor.
			Properties = TypeDescriptor.GetProperties( target.GetType() );
		}

		/// <summary>
		/// 値のデータ型を取得します。
		/// </summary>
		public override DataAccessDataType DataType
		{
			get { return DataAccessDataType.Complex; }
		}


		/// <summary>
		/// キーのデータ型を取得します。
		/// </summary>
		public override DataAccessKeyType KeyType
		{
			get { return DataAccessKeyType.Name; }
		}


		/// <summary>
		/// <see cref="object"/> に含まれるキーを取得します。
		/// </summary>
		public override IEnumerable<object> Keys
		{
			get
			{
				foreach ( PropertyDescriptor property in Properties )
				{
					// Every descriptor is a key, read-only properties included; writability is
					// reported separately by InternalCanWrite.
					yield return property.Name;
				}
			}
		}


		/// <summary>
		/// <see cref="object"/> に含まれるオブジェクトの数を取得します。
		/// </summary>
		public override int Count
		{
			get { return Properties.Count; }
		}


		/// <summary>
		/// 動的なキーをサポートしているか判断する値を取得します。
		/// </summary>
		/// <remarks>
		/// 常に <c>false</c> を返却します。
		/// </remarks>
		public override bool SupportsDynamicKey
		{
			get { return false; }
		}


		/// <summary>
		/// キーがコレクションに含まれるか調べます。
		/// </summary>
		/// <param name="key">
		///	キーまたはインデックスです。
		/// </param>
		/// <returns>
		/// 指定された <paramref name="key"/> または インデックスに一致する要素が <see cref="object"/> 内に存在する場合は <c>true</c>。
		/// それ以外の場合は <c>false</c>。
		/// </returns>
		protected override bool InternalContainsKey( object key )
		{
			// A key that is not a string becomes null here, which finds no property, so the result
			// is false.
			return ( Properties[ key as string ] != null );
		}


		/// <summary>
		/// 対象オブジェクトのプロパティの <c>TypeConverter</c> を取得します。
		/// </summary>
		/// <param name="key">プロパティ名です。</param>
		/// <returns>
		/// 対象オブジェクトのプロパティの <c>TypeConverter</c> です。
		/// </returns>
		protected override TypeConverter InternalGetTypeConverter( object key )
		{
			// The internal members below assume the key was already checked; an unknown name makes
			// the indexer return null and throws NullReferenceException.
			return Properties[ key as string ].Converter;
		}


		/// <summary>
		/// 取得した値を保持するために必要な型を取得します。
		/// </summary>
		/// <param name="key">プロパティ名です。</param>
		/// <returns>
		/// <paramref name="key"/> で指定された値を保持するために必要な型です。
		/// </returns>
		protected override Type InternalGetHolderType( object key )
		{
			return Properties[ key as string ].PropertyType;
		}


		/// <summary>
		/// 特定のキーから値への設定が可能かを取得します。
		/// </summary>
		/// <param name="key">プロパティ名です。</param>
		/// <returns>
		/// プロパティに値の設定が可能な場合は <c>true</c>。
		/// プロパティが読み取り専用の場合は <c>false</c>。
		/// </returns>
		protected override bool InternalCanWrite( object key )
		{
			return ( !Properties[ key as string ].IsReadOnly );
		}


		/// <summary>
		/// キーに対応する値を取得します。
		/// </summary>
		/// <param name="key">プロパティ名です。</param>
		/// <returns>
		///	プロパティの値です。
		/// </returns>
		protected override object InternalGetValue( object key )
		{
			return Properties[ key as string ].GetValue( Target );
		}


		/// <summary>
		/// 値を設定します。
		/// </summary>
		/// <param name="key">プロパティ名です。</param>
		/// <param name="value">プロパティに設定する値です。</param>
		protected override void InternalSetValue( object key, object value )
		{
			Properties[ key as string ].SetValue( Target, value );
		}

		/// <summary>
		/// 特定のキーに対する要素を削除します。
		/// </summary>
		/// <param name="key">プロパティ名です。</param>
		/// <returns>オブジェクトの削除に成功した場合は <c>true</c>。それ以外の場合は <c>false</c>。</returns>
		/// <exception cref="NotSupportedException">
		/// <c>ObjectDataAccessor</c> では <c>InternalRemove</c> をサポートしない。
		/// <c>Object</c> に動的に属性を追加しない
		/// </exception>
		protected override bool InternalRemoveValue( object key )
		{
			// Properties are fixed by the type, so removal cannot be done; SupportsDynamicKey
			// false reports the same limit.
			throw new NotSupportedException();
		}


		/// <summary>
		/// プロパティ名の型が <see cref="String"/> であることを確認します。
		/// </summary>
		/// <param name="key">プロパティ名です。</param>
		/// <returns>
		/// プロパティ名の型が <see cref="String"/> の場合は <c>true</c>、
		///　それ以外は <c>false</c>。
		/// </returns>
		protected override bool IsValidKey( object key )
		{
			String keyString = key as String;
			return ( keyString != null );
		}
	}
}
