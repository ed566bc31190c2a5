/*
 * Converts values to a requested type by trying converters in a fixed order. The order is: the
 * converter registered for the value's type, then the one registered for the target type, then the
 * one passed by the caller, then the framework's TypeDescriptor converter for the value's type,
 * and last IConvertible with the invariant culture. Converters for byte arrays and Type are
 * registered at construction. Subclasses can add or replace mapping entries through
 * RegisterTypeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Ixlazo.ComponentModel;
using Ixlazo.Properties;
using Ixlazo.Reflection;

namespace Ixlazo.DataCopy
{
    /// <summary>
    /// データ型の変換方式を提供するクラスです。
    /// </summary>
    public class DataTypeConversionStrategy : IDataTypeConversionStrategy
    {
        /// <summary>
        /// 変換アルゴリズムのマッピングです。
        /// </summary>
        private Dictionary<System.Type, TypeConverter> _converterMapping
            = new Dictionary<Type, TypeConverter>();

        /// <summary>
        /// パラメータの変換アルゴリズムのマッピングを取得します。
        /// </summary>
        protected IDictionary<System.Type, TypeConverter> ConverterMapping
        {
            get { return this._converterMapping; }
        }

        /// <summary>
        /// DataTypeConversionStrategy のインスタンスを初期化します。
        /// </summary>
        public DataTypeConversionStrategy()
        {
            this.RegisterTypeConverter(typeof(byte[]), new ByteArrayTypeConverter());
            this.RegisterTypeConverter(typeof(Type), new RuntimeTypeConverter());
        }

        /// <summary>
        /// 指定したデータ型の変換アルゴリズムを登録します。
        /// </summary>
        /// <param name="conversionType">データ型。</param>
        /// <param name="converter">変換アルゴリズム。</param>
        protected void RegisterTypeConverter(Type conversionType, TypeConverter converter)
        {
            // Assigning through the indexer replaces any converter already registered for the same
            // type instead of throwing.
            this.ConverterMapping[conversionType] = converter;
        }

        /// <summary>
        /// 指定したデータ型の値に変換します。
        /// </summary>
        /// <param name="value">値。</param>
        /// <param name="conversionType">変換先のデータ型。</param>
        /// <param name="converter">変換アルゴリズム。</param>
        /// <returns>変換された値。</returns>
        public object ChangeType(object value, Type conversionType, TypeConverter converter)
        {
            ArgumentChecker.CheckNotNull("conversionType", conversionType);

            // Null becomes the default of a value type (0 for int, false for bool) and null for a
            // reference type, so no converter ever receives null.
            if (value == null)
            {
                return conversionType.IsValueType
                    ? ReflectionUtility.GetDefaultValue(conversionType)
                    : null;
            }

            // A value that is already assignable, including an instance of a subtype, is returned
            // unchanged.
            if (conversionType.IsInstanceOfType(value))
                return value;

            // 変換アルゴリズムが登録されているかチェックする
            // value -> 指定の変換アルゴリズムを使用
            TypeConverter c;
            // Lookups use the exact runtime type, so an instance of a subclass of a registered
            // type does not match.
            if (this.ConverterMapping.TryGetValue(value.GetType(), out c))
                if (c.CanConvertTo(conversionType))
                    return c.ConvertTo(value, conversionType);

            // conversionType -> 指定の変換アルゴリズムを使用
            if (this.ConverterMapping.TryGetValue(conversionType, out c))
                if (c.CanConvertFrom(value.GetType()))
                    return c.ConvertFrom(value);

            // メソッドパラメータに指定された変換アルゴリズムを使用する
            if (converter != null)
                if (converter.CanConvertFrom(value.GetType()))
                    return converter.ConvertFrom(value);

            // value -> .Net Framework の変換アルゴリズムを使用
            TypeConverter framework = TypeDescriptor.GetConverter(value.GetType());
            if (framework != null)
                if (framework.CanConvertTo(conversionType))
                    return framework.ConvertTo(value, conversionType);

            // .Net Framework の変換アルゴリズムを使用
            IConvertible convertible = value as IConvertible;
            if (convertible != null)
            {
                // Example: the string "12" converted to int gives 12. ToType throws when it cannot
                // convert, so the InvalidCastException below is reached only for values that do
                // not implement IConvertible.
                return convertible.ToType(conversionType, CultureInfo.InvariantCulture);
            }

            // 変換に失敗しました。
            // sourceType={0}, targetType={1}, value={2}, converterType={3}
            throw new InvalidCastException(
                MessageResources.ErrorDataCopyInvalidCast.GetMessage(
                    value.GetType(), conversionType, value, (converter == null ? null : converter.GetType())));
        }
    }
}
