/*
 * Gives the RFQ order action its Execute, which forwards the parameters and cancellation token to
 * ApplyAsync and returns that task unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    public partial class PlaceRfqOrderV2Action
    {
        protected override Task<IPlaceOrderResponse> Execute(IPlaceRfqOrderV2ActionParams parameter, CancellationToken cancellationToken = default) =>
            ApplyAsync(parameter, cancellationToken);
    }
}
