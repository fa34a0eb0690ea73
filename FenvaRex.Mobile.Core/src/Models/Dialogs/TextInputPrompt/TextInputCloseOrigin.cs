/*
 * The two ways a text prompt closes. CancelOrDismiss is 0, so it is also the default value.
 */
namespace FenvaRex.Mobile.Core.Models.Dialogs.TextInputPrompt
{
    public enum TextInputCloseOrigin
    {
        CancelOrDismiss,
        Submit,
    }
}
