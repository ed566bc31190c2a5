/*
 * Declares access to selectable values grouped by category name, with bulk initialization,
 * clearing of one or all categories, and a per-category info lookup.
 */
using System.Collections.Generic;
namespace Ixlazo.SelectableValues
{
    public interface ISelectableValuesInfoManager
    {
        IEnumerable<string> CategoryNames { get; }

        IList<SelectableValue> GetSelectableValues(string categoryName);
        void InitializeAll();
        void ClearAll();
        void Clear(string categoryName);

        SelectableValuesInfo GetSelectableValuesInfo(string categoryName);
    }
}
