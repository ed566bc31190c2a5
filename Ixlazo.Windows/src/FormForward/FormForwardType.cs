/*
 * Lists the ways a forwarded form is shown: modeless, as a child, two modal kinds, and
 * show-and-hide.
 */
namespace Ixlazo.Windows.Forms.FormForward
{
    public enum FormForwardType
    {
        ShowModeless,
        ShowAsChild,

        ShowWindowModal,
        ShowApplicationModal,

        ShowAndHide,
    }
}
