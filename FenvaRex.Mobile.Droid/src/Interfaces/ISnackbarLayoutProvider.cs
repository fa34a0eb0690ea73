/*
 * Supplies the snackbar container, snackbar view and root view ids.
 */
namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface ISnackbarLayoutProvider
    {
        int SnackbarContainerId { get; }
        int SnackbarViewId { get; }
        int RootViewId { get; }
    }
}
