/*
 * Widens the order-type contract for cash-equity tickets with a settable quantity, a settable
 * simulation transaction id and a readable quantity hint.
 */
using FenvaRex.Mobile.Core.Enums;
using System;
using MvvmCross.ViewModels;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public partial interface ITradeTicketCashEquityOrderTypePOBase : ITradeTicketOrderTypePOBase
    {
        decimal? Quantity { set; }

        string QuantityHint { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Guid? SimulationTransactionId { set; }
    }
}
