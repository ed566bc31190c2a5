/*
 * Declares mapping one service address URI to a replacement URI.
 */
namespace Ixlazo.ServiceModel
{
    public interface IAddressReplaceManager
    {
        System.Uri Replace(System.Uri address);
    }
}
