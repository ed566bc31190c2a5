/*
 * Holds one pair of property paths, source and destination, as plain text for the data copy
 * mapping, storing them as given with no checking. CreateClone builds a new item from any object
 * whose type DesignTimeUtility.EqualsType accepts as MappingItem, reading both paths by property
 * name rather than by a cast.
 */
using System;
using System.ComponentModel;
using Ixlazo.ComponentModel;
using Ixlazo.Configuration;
using Ixlazo.Properties;
using Ixlazo.Reflection;



namespace Ixlazo.DataCopy
{
	/// <summary>
	/// コピー元とコピー先のマッピング情報を保持するためのクラスです。
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(MappingItemTypeConverter))]
	public class MappingItem
	{
		/// <summary>
		/// コピー元のプロパティパスを設定/取得します。
		/// </summary>
		public string SourcePropertyPath{ get; set; }

		/// <summary>
		/// コピー先のプロパティパスを設定/取得します。
		/// </summary>
		public string DestinationPropertyPath{ get; set; }


		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public MappingItem()
		{
		}


		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="sourcePropertyPath">コピー元のプロパティパスです。</param>
		/// <param name="destinationPropertyPath">コピー先のプロパティパスです。</param>
		public MappingItem( string sourcePropertyPath, string destinationPropertyPath )
		{
			SourcePropertyPath = sourcePropertyPath;
			DestinationPropertyPath = destinationPropertyPath;
		}

		/// <summary>オブジェクトを表現する string を返します。</summary>
		/// <returns>オブジェクトを表現する文字列。</returns>
		public override string ToString()
		{
			// Null paths concatenate as empty text, so paths "A.B" and "C" give "[A.B]=>[C]",
			// while an item with no paths gives "[]=>[]".
			return "[" + SourcePropertyPath + "]=>[" + DestinationPropertyPath + "]";
		}

		/// <summary>
		/// <paramref name="value"/> で指定されるインスタンスを複製します。
		/// </summary>
		/// <param name="value">複製するインスタンスです。</param>
		/// <exception cref="ArgumentException"><paramref name="value"/> が、<see cref="MappingItem"/> の参照ではない場合</exception>
		/// <returns>新しいインスタンスです。</returns>
		public static MappingItem CreateClone(object value)
		{
			// A null value clones to null instead of throwing.
			if (value == null)
			{
				return null;
			}

			Type valueType = value.GetType();
			// Acceptance rests on this type test, not on a cast; the error carries both types and
			// their hash codes, so two types with the same name can be told apart.
			if (DesignTimeUtility.EqualsType(typeof (MappingItem), valueType) == false)
			{
				throw new ArgumentException(MessageResources.ErrorDesignDataConversionFailed.GetMessage(valueType, valueType.GetHashCode(), typeof(MappingItem), typeof(MappingItem).GetHashCode()), "value");
			}

			MappingItem clone = new MappingItem();
			// A path value that is not a string becomes null through the as cast.
			clone.SourcePropertyPath = ReflectionUtility.GetPropertyValue(value, "SourcePropertyPath") as string;
			clone.DestinationPropertyPath = ReflectionUtility.GetPropertyValue(value, "DestinationPropertyPath") as string;
			return clone;
		}

	}
}
