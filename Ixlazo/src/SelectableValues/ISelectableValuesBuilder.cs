/*
 * Declares building of a list of selectable values.
 */
using System.Collections.Generic;
namespace Ixlazo.SelectableValues
{
    public interface ISelectableValuesBuilder
    {
        IList<SelectableValue> CreateSelectableValues();
    }
}
