using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Domain.Models;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    /// <summary>
    /// Adds a trigger price and an expiry option to the cash-equity order contract.
    /// </summary>
    public partial interface ITradeTicketCashEquityStopLimitOrderPOBase : ITradeTicketCashEquityOrderTypePOBase
    {
    }
}
