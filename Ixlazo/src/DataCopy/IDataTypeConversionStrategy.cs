/*
 * Declares conversion of a value to a target type, given a TypeConverter.
 */
using System;
using System.ComponentModel;
namespace Ixlazo.DataCopy
{
    public interface IDataTypeConversionStrategy
    {
        object ChangeType(object value, Type conversionType, TypeConverter converter);
    }
}
