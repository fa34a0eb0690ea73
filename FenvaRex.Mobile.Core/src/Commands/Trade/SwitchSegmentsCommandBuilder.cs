/*
 * Switches a trade ticket between segments: the command's parameter, a TransactionGeneralType, is
 * written straight into the ticket's TransactionGeneralType.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    public class SwitchSegmentsCommandBuilder : AsyncGuardedDataContextCommandBuilder<ITradeTicketViewModelBase, TransactionGeneralType>, ISwitchSegmentsCommandBuilder
    {
        public SwitchSegmentsCommandBuilder()
        {
        }

        /// <summary>
        /// The ticket shows the segment asked for.
        /// </summary>
        protected override Task ExecuteCommandAction(TransactionGeneralType parameter, CancellationToken cancellationToken = default)
        {
            // The value is not compared with the current one, so choosing the segment already
            // shown sets the same value again; the work is synchronous, hence the completed task.
            DataContext.TransactionGeneralType = parameter;
            return Task.CompletedTask;
        }
    }
}
