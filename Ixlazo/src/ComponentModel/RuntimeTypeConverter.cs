using System;
using System.ComponentModel;
using System.Globalization;

namespace Ixlazo.ComponentModel
{
	/// <summary>
	/// <see cref="Type"/>の文字列による変換を提供します。
	/// </summary>
	public class RuntimeTypeConverter : TypeConverter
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
		/// <see cref="TypeConverter.ConvertFrom"/>をオーバライドして、<paramref name="value"/>を<see cref="String">System.String</see>型から<see cref="Type"/>型に変換します。
		/// </summary>
		/// <param name="context">
		/// 独自のメソッドを使用してコンテキスト情報にアクセスできるインターフェイス。
		/// このクラスを使用すると、オブジェクトを新規作成したり、コンテキストとして関連付けられた項目を調べたり、プロパティ 記述子を対応する Microsoft Silverlight または Windows Presentation Foundation プロパティにリンクを解除したり、Silverlight または WPF の変更通知サービスに通知したりすることもできます。
		/// 使用できる情報がない場合、<paramref name="context"/> は <c>null</c> になる可能性があります。
		/// </param>
		/// <param name="culture">変換に使用される <see cref="T:System.Globalization.CultureInfo" />。</param>
		/// <param name="value">変換しようとしている <see cref="Object"/>。</param>
		/// <returns>変換された値</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			var stringValue = value as string;
			if (stringValue != null)
			{
				// An unknown type name throws instead of returning null, because throwOnError is
				// true.
				return Type.GetType(stringValue, true);
			}
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// <see cref="TypeConverter.ConvertTo"/>をオーバライドして、<paramref name="value"/>を<see cref="Type"/>型から指定した型に変換します。
		/// </summary>
		/// <param name="context">
		/// 独自のメソッドを使用してコンテキスト情報にアクセスできるインターフェイス。
		/// このクラスを使用すると、オブジェクトを新規作成したり、コンテキストとして関連付けられた項目を調べたり、プロパティ 記述子を対応する Microsoft Silverlight または Windows Presentation Foundation プロパティにリンクを解除したり、Silverlight または WPF の変更通知サービスに通知したりすることもできます。
		/// 使用できる情報がない場合、<paramref name="context"/> は <c>null</c> になる可能性があります。
		/// </param>
		/// <param name="culture">変換に使用される <see cref="T:System.Globalization.CultureInfo" />。</param>
		/// <param name="value">変換しようとしている <see cref="Object" />。</param>
		/// <param name="destinationType"><paramref name="value"/> が変換される <see cref="Type" />。</param>
		/// <returns><paramref name="value"/> を変換した文字列表現</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
			Type destinationType)
		{
			var typeValue = value as Type;
			if (typeValue != null)
			{
				// Output is the full name plus the simple assembly name, without version or key,
				// so ConvertFrom only resolves it when that assembly can be loaded by simple name.
				var assemblyName = typeValue.Assembly.GetName().Name;
				return (typeValue.FullName + ", " + assemblyName);
			}
			// Non-Type values are left to the base converter.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
