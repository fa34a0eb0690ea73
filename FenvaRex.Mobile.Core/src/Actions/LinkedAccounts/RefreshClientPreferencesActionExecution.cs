/*
 * Runs RefreshClientPreferencesAction by handing its cancellation token straight to PrepareAction.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.LinkedAccounts
{
    public partial class RefreshClientPreferencesAction
    {
        protected override Task Execute(CancellationToken cancellationToken = default) => PrepareAction(cancellationToken);
    }
}
