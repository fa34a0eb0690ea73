/*
 * Tone of a snackbar message: positive, negative or neutral.
 */
namespace FenvaRex.Mobile.Core.Models.Common
{
    public enum SnackbarType
    {
        Positive,
        Negative,
        Neutral
    }
}
