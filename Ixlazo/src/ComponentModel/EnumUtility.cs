/*
 * Maps enum values to display names, taken from the first EnumDisplayNameAttribute on the enum
 * member or else from the value's ToString. For each enum type, an EnumInfo is built on first
 * request and cached in a static dictionary. That EnumInfo precomputes the name of every defined
 * value, so later lookups are plain dictionary reads. A value that is not a defined member, such
 * as a cast number, yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ixlazo.ComponentModel
{
    public static class EnumUtility
    {
        /// <summary>
        /// Shared by every caller in the process. Entries are added per enum type and never
        /// removed.
        /// </summary>
        private static Dictionary<Type, EnumInfo> _enumInfoMapping = new Dictionary<Type, EnumInfo>();

        public static string GetDisplayName(Enum value)
        {
            ArgumentChecker.CheckNotNull("value", value);
            var enumType = value.GetType();
            var enumInfo = GetEnumInfo(enumType);
            return enumInfo.GetDisplayName(value);
        }

        private static EnumInfo GetEnumInfo(Type enumType)
        {
            EnumInfo enumInfo = null;

            // The first call for a type builds that type's whole name table. Every later call for
            // the same type reuses it.
            if (!_enumInfoMapping.TryGetValue(enumType, out enumInfo))
            {
                enumInfo = new EnumInfo(enumType);
                _enumInfoMapping.Add(enumType, enumInfo);
            }

            return enumInfo;
        }

        private class EnumInfo
        {
            private Dictionary<Enum, string> _displayNameMapping = new Dictionary<Enum, string>();

            public Type EnumType { get; private set; }

            public EnumInfo(Type enumType)
            {
                EnumType = enumType;
                BuildDisplayNameMapping();
            }

            public string GetDisplayName(Enum value)
            {
                string valueToReturn = null;
                // A value absent from the table gets an empty string rather than an exception. For
                // example, (SomeEnum)99 has no member of that number, so it returns "".
                if (!_displayNameMapping.TryGetValue(value, out valueToReturn))
                {
                    valueToReturn = string.Empty;
                }

                return valueToReturn;
            }

            private void BuildDisplayNameMapping()
            {
                // Enum.GetValues returns aliases (members sharing one number) as duplicates; they
                // share one entry.
                foreach (Enum value in Enum.GetValues(EnumType))
                {
                    // The indexer is used rather than Add, so a value that appears twice
                    // overwrites its entry instead of throwing.
                    _displayNameMapping[value] = InternalGetDisplayName(value);
                }
            }

            private string InternalGetDisplayName(Enum value)
            {
                // The member name leads to the public static field that carries the attribute.
                var name = Enum.GetName(EnumType, value);
                var field = EnumType.GetField(name);

                var attribrutes =
                    field.GetCustomAttributes(typeof(EnumDisplayNameAttribute), false) as EnumDisplayNameAttribute[];
                // Only the first attribute is used. With none, ToString gives the member name.
                if ((attribrutes != null) && (attribrutes.Length > 0))
                {
                    return attribrutes[0].DisplayName;
                }
                else
                {
                    return value.ToString();
                }
            }
        }
    }
}
