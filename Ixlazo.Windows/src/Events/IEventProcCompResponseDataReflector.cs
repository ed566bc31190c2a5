/*
 * Declares the contract for writing a response object back into view data, given the event process
 * context.
 */
namespace Ixlazo.Windows.Forms.Events
{
    public interface IEventProcCompResponseDataReflector
    {
        void ReflectResponseData(EventProcessContext context, object responseData, object viewData);
    }
}
