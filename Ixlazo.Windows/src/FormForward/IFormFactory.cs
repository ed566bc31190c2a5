/*
 * Creates a Windows Forms Form from a screen identifier string.
 */
using System.Windows.Forms;

namespace Ixlazo.Windows.Forms.FormForward
{
    public interface IFormFactory
    {
        Form CreateForm(string screenId);
    }
}
