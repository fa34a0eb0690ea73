/*
 * Extends the shared dialog service so it can close the dialogs of a given activity.
 */
using Android.App;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Droid.Services.UI.Interfaces
{
    public interface IDroidDialogService : IDialogService
    {
        void CloseDialogs(Activity activity);
    }
}
