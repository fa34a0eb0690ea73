using System;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications
{
    public partial class RegisterPushTokenAction
    {
        /// <summary>
        /// A new token's registration is tried again after the same delay as the first call.
        /// </summary>
        private static TimeSpan TryAgainDefaultSettings => DelayBetweenCalls;

        protected override Task Execute(CancellationToken cancellationToken = default) => ExecuteAsync();
    }
}
