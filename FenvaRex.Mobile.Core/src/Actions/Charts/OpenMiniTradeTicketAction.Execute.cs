using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Actions.Charts
{
    public partial class OpenMiniTradeTicketAction
    {
        /// <summary>
        /// Opens the chart's ticket on the segment asked for; the chart refuses it while its open
        /// ticket has a failed transaction or a quote in progress.
        /// </summary>
        protected override Task ExecuteAction(TransactionGeneralType parameter)
        {
            DataContext.CurrentTransactionType = parameter;
            return Task.CompletedTask;
        }
    }
}
