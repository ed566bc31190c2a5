using System;
using System.ComponentModel;
using System.Globalization;

namespace Ixlazo.ComponentModel
{
	/// <summary>
	/// <see cref="Byte"/>の配列の文字列による変換を提供します。
	/// </summary>
	public class ByteArrayTypeConverter : TypeConverter
	{
		/// <summary>
		/// <see cref="TypeConverter.CanConvertFrom"/>をオーバライドして、<paramref name="sourceType"/>が<see cref="String">System.String</see>である場合に<c>true</c>を返します。
		/// </summary>
		/// <param name="context">
		/// 独自のメソッドを使用してコンテキスト情報にアクセスできるインターフェイス。
		/// このクラスを使用すると、オブジェクトを新規作成したり、コンテキストとして関連付けられた項目を調べたり、プロパティ 記述子を対応する Microsoft Silverlight または Windows Presentation Foundation プロパティにリンクを解除したり、Silverlight または WPF の変更通知サービスに通知したりすることもできます。
		/// 使用できる情報がない場合、<paramref name="context"/> は <c>null</c> になる可能性があります。
		/// </param>
		/// <param name="sourceType">変換しようとしている <see cref="Type" />。</param>
		/// <returns>このコンバータを使用して変換できる場合は <c>true</c>。それ以外の場合は <c>false</c>。</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// <see cref="TypeConverter.CanConvertTo"/>をオーバライドして、<paramref name="destinationType"/>が<see cref="String">System.String</see>である場合に<c>true</c>を返します。
		/// </summary>
		/// <param name="context">
		/// 独自のメソッドを使用してコンテキスト情報にアクセスできるインターフェイス。
		/// このクラスを使用すると、オブジェクトを新規作成したり、コンテキストとして関連付けられた項目を調べたり、プロパティ 記述子を対応する Microsoft Silverlight または Windows Presentation Foundation プロパティにリンクを解除したり、Silverlight または WPF の変更通知サービスに通知したりすることもできます。
		/// 使用できる情報がない場合、<paramref name="context"/> は <c>null</c> になる可能性があります。
		/// </param>
		/// <param name="destinationType">変換しようとしている<see cref="Type" />。</param>
		/// <returns>このコンバーターを使用して <paramref name="destinationType"/> に変換できる場合は <c>true</c>。それ以外の場合は <c>false</c>。</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// <see cref="TypeConverter.ConvertFrom"/>をオーバライドして、<paramref name="value"/>を<see cref="String">System.String</see>型から<see cref="Byte"/>の配列型に変換します。
		/// </summary>
		/// <param name="context">
		/// 独自のメソッドを使用してコンテキスト情報にアクセスできるインターフェイス。
		/// このクラスを使用すると、オブジェクトを新規作成したり、コンテキストとして関連付けられた項目を調べたり、プロパティ 記述子を対応する Microsoft Silverlight または Windows Presentation Foundation プロパティにリンクを解除したり、Silverlight または WPF の変更通知サービスに通知したりすることもできます。
		/// 使用できる情報がない場合、<paramref name="context"/> は <c>null</c> になる可能性があります。
		/// </param>
		/// <param name="culture">変換に使用される <see cref="T:System.Globalization.CultureInfo" />。</param>
		/// <param name="value">変換しようとしている <see cref="Object"/>。</param>
		/// <returns>Base64 文字列から復号した<see cref="Byte"/>の配列。</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			var stringValue = value as string;
			if (stringValue != null)
			{
				// Invalid Base64 text throws FormatException.
				return Convert.FromBase64String(stringValue);
			}
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// <see cref="TypeConverter.ConvertTo"/>をオーバライドして、<paramref name="value"/>を<see cref="Byte"/>の配列型から指定した型に変換します。
		/// </summary>
		/// <param name="context">
		/// 独自のメソッドを使用してコンテキスト情報にアクセスできるインターフェイス。
		/// このクラスを使用すると、オブジェクトを新規作成したり、コンテキストとして関連付けられた項目を調べたり、プロパティ 記述子を対応する Microsoft Silverlight または Windows Presentation Foundation プロパティにリンクを解除したり、Silverlight または WPF の変更通知サービスに通知したりすることもできます。
		/// 使用できる情報がない場合、<paramref name="context"/> は <c>null</c> になる可能性があります。
		/// </param>
		/// <param name="culture">変換に使用される <see cref="T:System.Globalization.CultureInfo" />。</param>
		/// <param name="value">変換しようとしている <see cref="Object" />。</param>
		/// <param name="destinationType"><paramref name="value"/> が変換される <see cref="Type" />。</param>
		/// <returns><paramref name="value"/> を Base64 で符号化した文字列表現</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
		Type destinationType)
		{
			byte[] byteValue = value as byte[];
			if (byteValue != null)
			{
				// An empty array converts to an empty string.
				return Convert.ToBase64String(byteValue);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
