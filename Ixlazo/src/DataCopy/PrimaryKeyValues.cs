/*
 * Wraps an ordered list of PrimaryKeyValue items as a composite key. Equality compares counts and
 * then items position by position. The hash combines every item in order, and ToString joins the
 * items with ", ". Keys and Values lazily project each item's Key and Value. The list is held by
 * reference, so later changes to it change equality and hash.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ixlazo.ObjectModel;

namespace Ixlazo.DataCopy
{
    public class PrimaryKeyValues
    {
        public IList<PrimaryKeyValue> KeyValues { get; private set; }

        public PrimaryKeyValues(IList<PrimaryKeyValue> keyValues)
        {
            ArgumentChecker.CheckNotNull("keyValues", keyValues);
            KeyValues = keyValues;
        }

        public IEnumerable<object> Keys
        {
            get { foreach (var pk in KeyValues) { yield return pk.Key; } }
        }

        public IEnumerable<object> Values
        {
            get { foreach (var pk in KeyValues) { yield return pk.Value; } }
        }

        public override bool Equals(object obj)
        {
            EqualsBuilder builder = new EqualsBuilder(this, obj);
            if (!builder.IsEqual) { return false; }

            PrimaryKeyValues rhs = obj as PrimaryKeyValues;

            // Counts are compared first, so the indexed loop below never reads past the end of
            // rhs.KeyValues.
            builder.Append(this.KeyValues.Count, rhs.KeyValues.Count);
            if (!builder.IsEqual) { return false; }

            // Order matters. [a, b] and [b, a] are not equal, and they generally hash differently.
            for (var i = 0; i < this.KeyValues.Count; i++)
            {
                builder.Append(this.KeyValues[i], rhs.KeyValues[i]);
            }

            return builder.IsEqual;
        }

        public override int GetHashCode()
        {
            HashCodeBuilder builder = new HashCodeBuilder();

            foreach (var pk in KeyValues)
            {
                builder.Append(pk);
            }

            return builder.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (var pk in KeyValues)
            {
                builder.Append(pk);
                builder.Append(", ");
            }

            if (builder.Length > 0)
            {
                // Removes the trailing separator. For example, "a, b, " becomes "a, b", and an
                // empty list gives "".
                builder.Length -= ", ".Length;
            }

            return builder.ToString();
        }
    }
}
