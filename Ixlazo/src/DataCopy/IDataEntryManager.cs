/*
 * Declares how the data entries of one context are registered, released and looked up by property
 * path, with a root entry built from a holder type and a value.
 */
namespace Ixlazo.DataCopy
{
    public interface IDataEntryManager
    {
        IDataContext Context { get; set; }
        DataEntry RootEntry { get; }
        void RegisterEntry(DataEntry entry);
        void ReleaseEntry(DataEntry entry);
        void RegisterRootEntry(System.Type holderType, object value);
        DataEntry GetDataEntry(string propertyPath);
        void SetValue(DataEntry entry, object newValue);
        object GetValue(DataEntry entry);
        IDataAccessor GetValueAccessor(DataEntry entry);
        IDataAccessor GetTargetAccessor(DataEntry entry);
    }
}
