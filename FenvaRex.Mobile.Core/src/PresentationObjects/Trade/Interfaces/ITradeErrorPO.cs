using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces
{
    /// <summary>
    /// An error shown on a trade screen: a title, a message and what failed.
    /// </summary>
    public interface ITradeErrorPO : IPOBase
    {
        string Title { get; }

        string Message { get; }

        TradeErrorType ErrorType { get; }
    }
}
