using System;
using Ixlazo.ComponentModel;

namespace Ixlazo.DataCopy
{
    /// <summary>
    ///  <see cref="Ixlazo.DataCopy.DesignTimeMappingInfo"/>用の型変換器です。
    /// </summary>
    /// <remarks>
    ///  デザイナが <see cref="Ixlazo.DataCopy.DesignTimeMappingInfo"/> を
    ///  <c>new DesignTimeMappingInfo(Mappings, SourceTargetPropertyPaths, SourceIgnorePropertyPaths,
    ///  DestinationTargetPropertyPaths, DestinationIgnorePropertyPaths)</c> としてシリアル化できるようにします。
    /// </remarks>
    public class DesignTimeMappingInfoTypeConverter : InstantiableConverter
    {
        /// <summary>宛先にできる変換先の型を取得します。</summary>
        /// <value>宛先にできる変換先の型。</value>
        protected override Type TargetType
        {
            get { return typeof(DesignTimeMappingInfo); }
        }

        /// <summary>
        /// The order of these names must match the constructor parameters below.
        /// </summary>
        protected override string[] CreatePropertyNames()
        {
            return new[]
            {
                "Mappings",
                "SourceTargetPropertyPaths", "SourceIgnorePropertyPaths",
                "DestinationTargetPropertyPaths", "DestinationIgnorePropertyPaths"
            };
        }

        /// <summary>
        /// The mappings go in as object[], the form the constructor takes so that items from
        /// another load of this assembly can be cloned.
        /// </summary>
        protected override Type[] CreateConstructorParameterTypes()
        {
            return new[]
            {
                typeof(object[]),
                typeof(string[]),
                typeof(string[]),
                typeof(string[]),
                typeof(string[])
            };
        }
    }
}
