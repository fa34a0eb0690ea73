/*
 * An order that can be simulated. RequestV2Simulation asks for a simulation for a market and
 * direction, and CalculateOrderSummary takes an OrderSimulatedV2Change for a market.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public interface ISimulatableOrder
    {
        /// <summary>
        /// forceRequest defaults to false, so callers opt in to forcing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderResponse> RequestV2Simulation(IMarket market, Direction direction, bool forceRequest = false);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task CalculateOrderSummary(IMarket market, OrderSimulatedV2Change data);
    }
}
