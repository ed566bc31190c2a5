/*
 * Declares a holder that exposes one target value of the given data type.
 */
namespace Ixlazo.TreeModel
{
    public interface ITreeNodeHolder<TData>
    {
        TData Target { get; }
    }
}
