/*
 * Pairs a display name with any value, and both serialize as data members. StringValue gives the
 * value's ToString, or null when Value is null.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ixlazo.SelectableValues
{
    [DataContract]
    [DefaultProperty("Value")]
    public class SelectableValue
    {
        public SelectableValue(string displayName, object value)
        {
            DisplayName = displayName;
            Value = value;
        }

        [DataMember]
        public string DisplayName { get; private set; }

        [DataMember]
        public object Value { get; private set; }

        public string StringValue
        {
            get
            {
                if (Value == null) { return null; }
                return Value.ToString();
            }
        }
    }
}
