using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    /// <summary>
    /// A trade error as shown to the user; the title may be null.
    /// </summary>
    public class TradeErrorPO : POBase, ITradeErrorPO
    {
        public TradeErrorPO(string title, string message, TradeErrorType errorType)
        {
            Title = title;
            Message = message;
            ErrorType = errorType;
        }

        public string Title { get; }

        public string Message { get; }

        public TradeErrorType ErrorType { get; }
    }
}
