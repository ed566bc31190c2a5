/*
 * Lists the FormForwardType values plus None, which is the default value because it is the first
 * member.
 */
namespace Ixlazo.Windows.Forms.FormForward
{
    public enum LastFormForwardType
    {
        None,

        ShowModeless,
        ShowAsChild,

        ShowWindowModal,
        ShowApplicationModal,

        ShowAndHide,
    }
}
