using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.Trade;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    /// <summary>
    /// Parameters for opening the V2 trade ticket on a market with a preset direction and quantity.
    /// </summary>
    public interface ITradeTicketV2ViewModelParams : IMarketHolder
    {
        Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Records which part of the app opened the ticket.
        /// </summary>
        TradeTicketV2Source TradeTicketSource { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        decimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Whether the ticket lets the user change the transaction (the order type) it opened on.
        /// </summary>
        bool AllowChangingTransaction { get; }

        /// <summary>
        /// The order type the ticket opens on, by its place in the list.
        /// </summary>
        int InitialSelectedItemIndex { get; }

        bool EditEnabled { get; }
    }
}
