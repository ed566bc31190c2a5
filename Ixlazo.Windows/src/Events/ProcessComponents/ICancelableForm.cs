/*
 * Lets a form be handed an EventProcessContext through a single setter method.
 */
namespace Ixlazo.Windows.Forms.Events.ProcessComponents
{
    public interface ICancelableForm
    {
        void SetContext(EventProcessContext context);
    }
}
