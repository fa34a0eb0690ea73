using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What callers of PlaceTradeAction use of it.
    /// </summary>
    public interface IPlaceTradeAction : IGuardedResultAction<ITradeRequest, ITradeOrder>
    {
        /// <summary>
        /// Places the request; shouldReturnEarly when the placing failed and was already answered.
        /// </summary>
        System.Threading.Tasks.Task<(bool shouldReturnEarly, ITradeOrder tradeOrder)> Execute(ITradeParameters parameters, ITradeRequest request);

        /// <summary>
        /// The order the last Execute got back (null when the placing failed).
        /// </summary>
        ITradeOrder LastTradeOrder { get; }
    }
}
