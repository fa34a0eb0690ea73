/*
 * Opens a URL string in the device's browser through Xamarin.Essentials whenever the guarded
 * action runs its Execute step.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.Actions.Common
{
    public class OpenBrowserAction : GuardedAction<string>, IOpenBrowserAction
    {
        #region Overrides of GuardedAction<string>

        protected override async Task Execute(string parameter, System.Threading.CancellationToken cancellationToken = default)
        {
            // Awaiting keeps the returned task pending until the browser call finishes, so its
            // exceptions propagate to the caller.
            await Browser.OpenAsync(parameter);
        }

        #endregion
    }
}
