/*
 * Declares a single start hook that receives only the event process context.
 */
namespace Ixlazo.Windows.Forms.Events
{
    public interface IEventProcCompStartHandler
    {
        void HandleStart(EventProcessContext context);
    }
}
