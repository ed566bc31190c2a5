using System;
using Ixlazo.ComponentModel;

namespace Ixlazo.DataCopy
{
    /// <summary>
    ///  <see cref="Ixlazo.DataCopy.MappingItem"/>用の型変換器です。
    /// </summary>
    /// <remarks>
    ///  デザイナが <see cref="Ixlazo.DataCopy.MappingItem"/> を
    ///  <c>new MappingItem(SourcePropertyPath, DestinationPropertyPath)</c> としてシリアル化できるようにします。
    /// </remarks>
    public class MappingItemTypeConverter : InstantiableConverter
    {
        /// <summary>宛先にできる変換先の型を取得します。</summary>
        /// <value>宛先にできる変換先の型。</value>
        protected override Type TargetType
        {
            get { return typeof(MappingItem); }
        }

        /// <summary>
        /// The order of these names must match the constructor parameters below.
        /// </summary>
        protected override string[] CreatePropertyNames()
        {
            return new[]
            {
                "SourcePropertyPath", "DestinationPropertyPath"
            };
        }

        /// <summary>
        /// This must line up one-to-one with the property names.
        /// </summary>
        protected override Type[] CreateConstructorParameterTypes()
        {
            return new[]
            {
                typeof(string),
                typeof(string)
            };
        }
    }
}
