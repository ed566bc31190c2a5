/*
 * Declares a single test of whether a type counts as simple.
 */
using System;
namespace Ixlazo.DataCopy
{
    public interface IDataTypeManager

    {
        bool IsSimpleType(Type type);
    }
}
