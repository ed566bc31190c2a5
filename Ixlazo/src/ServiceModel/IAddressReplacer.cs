/*
 * Declares an ordered replacer that reports whether it applies to an address and replaces it.
 */
namespace Ixlazo.ServiceModel
{
    public interface IAddressReplacer
    {
        int Order { get; set; }
        bool CanReplace(System.Uri address);
        System.Uri Replace(System.Uri address);
    }
}
