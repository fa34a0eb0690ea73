using System.Collections.Generic;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.Actions.Common
{
    public class OpenDialerAction : GuardedAction<string>, IOpenDialerAction
    {
        #region Overrides of GuardedAction<string?>

        /// <summary>
        /// Runs through the GuardedAction base; the number, possibly null, goes straight to
        /// Xamarin.Essentials PhoneDialer, which opens the dialer rather than placing a call.
        /// </summary>
        public override void UnsafeExecute(string? parameter, IDictionary<string, object?>? context = null)
        {
            PhoneDialer.Open(parameter);
        }

        #endregion
    }
}
