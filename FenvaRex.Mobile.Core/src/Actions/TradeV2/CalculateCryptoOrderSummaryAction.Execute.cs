/*
 * Supplies the crypto summary action's origin property and its Execute entry.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    public partial class CalculateCryptoOrderSummaryAction
    {
        /// <summary>
        /// The component the action was started from.
        /// </summary>
        private string ActionOrigin { get; set; }

        /// <summary>
        /// Returns PerformAction's task unchanged; only the parameter is passed on, not the
        /// cancellation token.
        /// </summary>
        protected override Task<ICryptoOrderSummaryV2> Execute(ICalculateCryptoOrderSummaryV2ActionParameter parameter, CancellationToken cancellationToken = default) =>
            PerformAction(parameter);
    }
}
