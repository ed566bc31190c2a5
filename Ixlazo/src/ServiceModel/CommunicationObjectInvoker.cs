/*
 * Declares a parameterless callback that returns an object.
 */
namespace Ixlazo.ServiceModel
{
    public delegate object CommunicationObjectInvoker();
}
