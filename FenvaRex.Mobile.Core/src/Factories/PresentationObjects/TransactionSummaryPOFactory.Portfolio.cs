using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.PresentationObjects.Formatters;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects
{
    public partial class TransactionSummaryPOFactory
    {
        /// <summary>
        /// The summary of the position details screen, on a page of its own.
        /// </summary>
        public IPositionDetailsSummaryPO CreateForPositionDetails(IPositionsAggregate positionsAggregate, bool isNfaUser)
        {
            return new PositionDetailsSummaryPO(positionsAggregate, false);
        }

        /// <summary>
        /// The V2 summary: a crypto position valued by the crypto calculator, any other by the cash
        /// equity one, with its book cost.
        /// </summary>
        public IPositionDetailsSummaryPO CreateForV2PositionDetails(IPositionsAggregate positionsAggregate, bool isNfaUser)
        {
            if (positionsAggregate.Market.IsCryptoMarket())
            {
                return new CryptoPositionDetailsV2SummaryPO(positionsAggregate,
                    new HeldQuantityTotalValueCalculator(_cryptoTotalValueCalculator, positionsAggregate.Quantity.Value));
            }

            return new CashEquityPositionDetailsV2SummaryPO(positionsAggregate,
                new HeldQuantityTotalValueCalculator(_cashEquityTotalValueCalculator, positionsAggregate.Quantity.Value),
                _decimalToCurrencyStringConverter);
        }
    }
}
