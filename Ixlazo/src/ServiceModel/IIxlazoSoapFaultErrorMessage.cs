/*
 * Declares one fault error message with an identifier, arguments and text, all typed as strings.
 */
namespace Ixlazo.ServiceModel
{
    public interface IIxlazoSoapFaultErrorMessage
    {
        string ErrorId { get; }
        string Arguments { get; }
        string Message { get; }
    }
}
