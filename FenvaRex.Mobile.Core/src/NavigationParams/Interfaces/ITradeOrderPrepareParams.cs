using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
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

        /// <summary>
        /// The ticket the transaction screen is part of.
        /// </summary>
        ITradeTicketViewModelBase TradeTicket { get; }

        /// <summary>
        /// True when the screen takes its values (price, quantity) from the signal.
        /// </summary>
        bool ShouldFillDetailsFromSignal { get; }

        /// <summary>
        /// The quantity asked for, or the currency whose preferred quantity the screen starts at.
        /// </summary>
        TransactionMoney Money { get; }
    }
}
