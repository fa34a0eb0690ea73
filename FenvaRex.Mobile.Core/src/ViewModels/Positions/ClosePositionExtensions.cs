using System.Collections.Generic;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Market.Enums;
using FormattedTextModel = FenvaRex.Mobile.Core.Models.FormattedText.FormattedText;

namespace FenvaRex.Mobile.Core.ViewModels.Positions
{
    /// <summary>
    /// What the close-position screen reads of the position, its market, its quote and its texts.
    /// </summary>
    public static class ClosePositionExtensions
    {
        extension(IMarket market)
        {
            public bool IsOpenForTrading => market.MarketState is MarketState.Tradable or MarketState.TradableAndFast;

            public decimal BidValue => market.MarketPrice?.SellPrice ?? 0m;

            public decimal OfferValue => market.MarketPrice?.BuyPrice ?? 0m;
        }

        extension(IPosition position)
        {
            public bool TradeStopLimitIndicator => position.StopOrder != null || position.LimitOrder != null;

            /// <summary>
            /// A held position is an opened trade.
            /// </summary>
            public TradeType TradeType => TradeType.Open;
        }

        extension(IPositionsAggregate positionsAggregate)
        {
            public IList<IPosition> Source => positionsAggregate.Positions;
        }

        extension(QuoteChange quote)
        {
            public int Id => quote.QuoteId;
        }

        extension(FormattedTextModel)
        {
            public static FormattedTextModel CreateInstance(string text) =>
                new FormattedTextModel(text, LabelStyle.ClosePositionTradeInfoNormal);
        }

        extension(FormattedTextModel formattedText)
        {
            /// <summary>
            /// The text with the given text in bold put in at the index of its runs.
            /// </summary>
            public FormattedTextModel Bold(int index, string text)
            {
                var runs = new List<IStyledTextBase>(formattedText.StyledTexts);
                runs.Insert(index, new FormattedTextModel(text, LabelStyle.ClosePositionTradeInfoFormatted).StyledTexts[0]);
                return new FormattedTextModel(runs.ToArray());
            }

            /// <summary>
            /// The text as the owner's property holds it.
            /// </summary>
            public FormattedTextModel ToBindedInstance(object owner, string propertyName) => formattedText;
        }
    }
}
