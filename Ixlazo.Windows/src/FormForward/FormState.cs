/*
 * Lists the states a form can be in; Unknown is the first member, so it is the default value.
 */
namespace Ixlazo.Windows.Forms.FormForward
{
    public enum FormState
    {
        Unknown,
        ShowingModeless,
        ShowingAsChild,
        ShowingWindowModal,
        ShowingApplicationModal,

        Closed,
        Hidden,

    }
}
