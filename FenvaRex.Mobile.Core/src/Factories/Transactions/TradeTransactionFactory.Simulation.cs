/*
 * Pairs the simulated order's quantity, direction and market data with the server's simulation
 * response in one transaction.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    public partial class TradeTransactionFactory
    {
        public TradeSimulationTransaction CreateTradeSimulationTransaction(ISimulateTradeOrderResponse response, ITradeSimulationParams parameters) =>
            new TradeSimulationTransaction(parameters.OrderQuantity, parameters.Direction, parameters.MarketData, response);
    }
}
