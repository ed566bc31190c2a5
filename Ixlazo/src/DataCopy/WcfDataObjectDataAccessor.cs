using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ixlazo.Collections;
using Ixlazo.Reflection;


namespace Ixlazo.DataCopy
{
	/// <summary>
	/// WCF の DataContractAttribute 属性付きオブジェクトの <see cref="IDataAccessor"/> と <see cref="IDataAccessor{TKey}"/> の実装です。
	/// </summary>
	/// <remarks>
	/// <see cref="Target"/> のプロパティに対応する Specified プロパティが存在する場合は、
	/// nullable な型にします。
	/// </remarks>
	public class WcfDataObjectDataAccessor : ObjectDataAccessor
	{
		/// <summary>
		/// プロパティデータ削除を表す属性名
		/// </summary>
		private const String SpecifiedPropertySuffix = "Specified";

		/// <summary>
		/// <see cref="SpecifiedPropertySuffix"/> の文字数
		/// </summary>
		private static readonly int SpecifiedPropertySuffixLengh = SpecifiedPropertySuffix.Length;

		/// <summary>
		/// <c>WcfDataObjectDataAccessor</c> の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="target">対象データです。</param>
		/// <exception cref="ArgumentNullException"><paramref name="target"/> が <c>null</c> の場合</exception>
		public WcfDataObjectDataAccessor( object target )
			: base( target )
		{
		}

		/// <summary>
		/// <see cref="Target"/> に含まれるキーを取得します。
		/// </summary>
		/// <remarks>
		/// Specified プロパティは含まれません。
		/// </remarks>
		public override IEnumerable<object> Keys
		{
			get
			{
				foreach ( PropertyDescriptor property in Properties )
				{
					// A Specified flag is hidden only when it pairs with a value-type property;
					// any other property ending in "Specified" stays a key.
					if ( IsSpecifiedProperty( property.Name ) == false )
					{
						yield return property.Name;
					}
				}
			}
		}

		/// <summary>
		/// キー名一致判定
		/// </summary>
		/// <param name="key">
		/// キー名を取得します。
		/// </param>
		/// <returns>
		/// キーが含まれ、かつ Specified プロパティでない場合は <c>true</c>
		/// </returns>
		protected override bool InternalContainsKey( object key )
		{
			return ( base.InternalContainsKey( key ) && ( IsSpecifiedProperty( key as string ) == false ) );
		}


		/// <summary>
		/// <see cref="Target"/> に含まれるオブジェクトの数を取得します。
		/// </summary>
		public override int Count
		{
			// Counted by enumerating the keys on each call so the hidden flags are left out; this
			// is linear in the number of properties.
			get { return EnumerableUtility.Count( Keys ); }
		}


		/// <summary>
		/// 値を取得します。
		/// </summary>
		/// <param name="key">キー名</param>
		/// <returns>値</returns>
		protected override object InternalGetValue( object key )
		{
			PropertyDescriptor property = Properties[ key as string ];
			PropertyDescriptor specifiedProperty = GetSpecifiedProperty( property.Name );

			if ( specifiedProperty != null )
			{
				// With the flag false the value reads as null even when the field holds data, so
				// an unset contract member is told apart from a real zero.
				bool isSpecified = ( bool )specifiedProperty.GetValue( Target );
				if ( isSpecified )
				{
					return property.GetValue( Target );
				}
				else
				{
					return null;
				}
			}
			else
			{
				return property.GetValue( Target );
			}
		}


		/// <summary>
		/// 値を設定します。
		/// </summary>
		/// <param name="key">キー名</param>
		/// <param name="value">値</param>
		/// <remarks>
		/// 値を null にした場合、プロパティのデフォルト値を設定します。
		/// </remarks>
		protected override void InternalSetValue( object key, object value )
		{
			PropertyDescriptor property = Properties[ key as string ];
			PropertyDescriptor specifiedProperty = GetSpecifiedProperty( property.Name );

			if ( value == null )
			{
				// 値が null の場合、プロパティのデフォルト値を設定する
				object defaultValue = ReflectionUtility.GetDefaultValue( property.PropertyType );

				// For value types the default value is their zero value, and the flag is cleared
				// so the member reads back as null.
				property.SetValue( Target, defaultValue );
				if ( specifiedProperty != null )
				{
					specifiedProperty.SetValue( Target, false );
				}
			}
			else
			{
				property.SetValue( Target, value );
				if ( specifiedProperty != null )
				{
					// Setting any non-null value marks the member as specified, even when it
					// equals the default value.
					specifiedProperty.SetValue( Target, true );
				}
			}
		}

		/// <summary>
		/// 取得した値を保持するために必要な型を取得します。
		/// </summary>
		/// <param name="key">キー名</param>
		/// <returns>
		/// <paramref name="key"/> で指定されて値を保持するために必要な型です。
		/// </returns>
		/// <remarks>
		/// Specified フラグを持つ場合は、null 許容にする。
		/// Specified フラグを持たない場合味は、そのままのデータ型。
		/// </remarks>
		protected override Type InternalGetHolderType( object key )
		{
			Type result = base.InternalGetHolderType( key );

			if ( GetSpecifiedProperty( key as string ) != null && Nullable.GetUnderlyingType( result ) == null )
			{
				// int with an "intSpecified" flag reports int?, matching the null that
				// InternalGetValue returns when the flag is false.
				result = typeof ( Nullable<> ).MakeGenericType( new Type[] { result } );
			}

			return result;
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
			Type holderType = InternalGetHolderType( key );

			if ( GetSpecifiedProperty( key as string ) != null )
			{
				// The converter must match the nullable holder type; the plain property's
				// converter would not accept null.
				return new NullableConverter( holderType );
			}
			else
			{
				return base.InternalGetTypeConverter( key );
			}
		}

		#region メソッド

		/// <summary>
		/// Specified プロパティを取得します。
		/// </summary>
		/// <param name="propertyName">プロパティ名</param>
		/// <returns>プロパティ。なければnull。</returns>
		protected virtual PropertyDescriptor GetSpecifiedProperty( string propertyName )
		{
			String specifiedPropertyName = propertyName + SpecifiedPropertySuffix;

			PropertyDescriptor targetProperty = Properties[ propertyName ];
			PropertyDescriptor specifiedProperty = Properties[ specifiedPropertyName ];

			if ( IsValidSpecifiedProperty( targetProperty, specifiedProperty ) )
			{
				return specifiedProperty;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Specified プロパティか否か。
		/// </summary>
		/// <param name="propertyName">プロパティ名</param>
		/// <returns>Specified プロパティならtrue。それ以外はfalse。</returns>
		protected virtual bool IsSpecifiedProperty( string propertyName )
		{
			if ( propertyName.EndsWith( SpecifiedPropertySuffix, StringComparison.Ordinal ) == false )
			{
				return false;
			}

			// For "AmountSpecified" the length is 15 - 9 = 6, giving the target name "Amount".
			int length = propertyName.Length - SpecifiedPropertySuffixLengh;
			string targetPropertyName = propertyName.Substring( 0, length );

			PropertyDescriptor targetProperty = Properties[ targetPropertyName ];
			PropertyDescriptor specifiedProperty = Properties[ propertyName ];

			return IsValidSpecifiedProperty( targetProperty, specifiedProperty );
		}

		/// <summary>
		/// 存在しているプロパティが Specified プロパティとして有効か否かを判定します。
		/// </summary>
		/// <param name="targetProperty">対象プロパティ。</param>
		/// <param name="specifiedProperty">Specified プロパティ。</param>
		/// <returns>Specified プロパティとして有効であれば、<c>true</c> を、それ以外は <c>false</c> を返却します。</returns>
		protected virtual bool IsValidSpecifiedProperty( PropertyDescriptor targetProperty, PropertyDescriptor specifiedProperty )
		{
			// Only value types pair with a flag, since reference types can already hold null; the
			// flag must be exactly bool.
			return targetProperty != null &&
				targetProperty.PropertyType.IsValueType &&
				specifiedProperty != null &&
				specifiedProperty.PropertyType == typeof ( bool );
		}
		#endregion
	}
}
