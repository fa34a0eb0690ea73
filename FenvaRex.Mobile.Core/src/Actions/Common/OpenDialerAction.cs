/*
 * Opens the phone dialer with a given number through Xamarin.Essentials when the guarded action
 * runs.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.Actions.Common
{
    public class OpenDialerAction : GuardedAction<string>, IOpenDialerAction
    {
        #region Overrides of GuardedAction<string?>

        protected override System.Threading.Tasks.Task Execute(string? parameter, System.Threading.CancellationToken cancellationToken = default)
        {
            // PhoneDialer.Open is synchronous, so the dialer is already requested before the
            // method returns.
            PhoneDialer.Open(parameter);
            // An already completed task satisfies the asynchronous override without an async state
            // machine.
            return System.Threading.Tasks.Task.CompletedTask;
        }

        #endregion
    }
}
