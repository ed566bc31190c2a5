/*
 * Declares one execution step that turns a context plus view data into an EventProcessResult.
 */
namespace Ixlazo.Windows.Forms.Events
{
    public interface IEventProcess
    {
        EventProcessResult Execute(EventProcessContext context, object viewData);
    }
}
