/*
 * Declares a dialog whose only member is a readable and writable Message string.
 */
namespace Ixlazo.Windows.Forms.MessageNotification
{
    public interface IMessageDialog
    {
        string Message { get; set; }

    }
}
