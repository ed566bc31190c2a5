/*
 * Declares a single operation that copies one data entry into another.
 */
namespace Ixlazo.DataCopy
{
    public interface IDataCopyStrategy
    {
        void Copy(DataEntry source, DataEntry destination);
    }
}
