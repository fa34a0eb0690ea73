/*
 * Declares a factory that builds the order-types presentation object shown in an order's details,
 * from the market and the order's OrderV2Type.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Orders.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces
{
    public interface IOrderDetailsOrderTypesPOFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IOrderDetailsOrderTypesPO Create(IMarket market, OrderV2Type orderType);
    }
}
