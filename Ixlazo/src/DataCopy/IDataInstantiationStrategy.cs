/*
 * Declares creation of destination values, either for a complex entry or for a list of a given
 * size.
 */
namespace Ixlazo.DataCopy
{
    public interface IDataInstantiationStrategy
    {
        object CreateDestinationComplexValue(DataEntry source, DataEntry destination);
        object CreateDestinationListValue(DataEntry source, DataEntry destination, int size);
    }
}
