/*
 * Decides whether a type counts as simple. Simple types are every value type and enum, DBNull,
 * string, byte[], Type and its subclasses, and Nullable of a simple value type. A null type is
 * never simple.
 */
using System;
using Ixlazo.Reflection;

namespace Ixlazo.DataCopy
{
    public class DataTypeManager : IDataTypeManager
    {
        public bool IsSimpleType(Type type)
        {
            return (type != null) && (this.IsSimpleValueType(type) ||
            type == typeof(DBNull) ||
            type == typeof(string) ||
            type == typeof(byte[]) ||
            typeof(Type).IsAssignableFrom(type) ||
            (ReflectionUtility.IsSameIgnoreGenericParameter(typeof(Nullable<>), type) &&
             this.IsSimpleValueType(type.GetGenericArguments()[0])));
        }

        protected virtual bool IsSimpleValueType(Type type)
        {
            // System.Enum itself is a class, not a value type. It still passes here because it is
            // assignable to Enum.
            return (type.IsValueType || typeof(Enum).IsAssignableFrom(type));
        }
    }
}
