using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    /// <summary>
    /// Trade ticket parameters, adding the market presentation object and ticket type to the shared
    /// transaction parameters.
    /// </summary>
    public interface ITradeOrderPrepareParams : ITransactionPrepareParams
    {
        IMarketPO MarketPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        TradeTicketType TicketType { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
