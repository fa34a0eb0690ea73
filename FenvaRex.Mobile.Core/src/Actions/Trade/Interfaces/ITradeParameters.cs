using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Trade.Interfaces
{
    /// <summary>
    /// What a trade is placed from: the ticket's or the confirmation's parameters.
    /// </summary>
    public interface ITradeParameters
    {
        IMarket Market { get; }
    }
}
