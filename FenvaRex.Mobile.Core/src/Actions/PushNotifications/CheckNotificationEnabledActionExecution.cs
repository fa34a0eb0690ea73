/*
 * Routes the guarded Execute entry of CheckNotificationEnabledAction to its ExecuteAsync method,
 * unchanged.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.PushNotifications
{
    public partial class CheckNotificationEnabledAction
    {
        protected override Task Execute(CancellationToken cancellationToken = default) => ExecuteAsync();
    }
}
