/*
 * Asks its refreshable data context to reload, and hands back the Refresh task itself as the
 * command's work.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation
{
    public class RefreshContextCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<IRefreshable>, IRefreshContextCommandBuilder
    {
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) => DataContext.Refresh();
    }
}
