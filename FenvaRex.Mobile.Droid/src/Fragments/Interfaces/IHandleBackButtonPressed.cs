/*
 * Lets a fragment report, as a bool, whether it handled a back press.
 */
namespace FenvaRex.Mobile.Droid.Fragments.Interfaces
{
    public interface IHandleBackButtonPressed
    {
        bool TryHandleBackButton();
    }
}
