/*
 * Sets up a transient action that turns a GetEstimatedQuantityActionParam into a nullable decimal
 * quantity. It is given repositories for currencies, FX conversion and interesting items, plus a
 * calculator that derives a quantity from a notional value.
 */
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Calculators;
using FenvaRex.Domain.Extensions;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using DryIoc;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    [Reuse(ReuseType.Transient)]
    public partial class GetEstimatedQuantityAction : GuardedResultAction<GetEstimatedQuantityActionParam, decimal?>, IGetEstimatedQuantityAction
    {
        private readonly ICurrencyRepository _currencyRepository;
        private readonly IFxConversionRepository _fxConversionRepository;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly QuantityFromNotionalValueCalculator _quantityFromNotionalValueCalculator;

        /// <summary>
        /// Static and fixed at zero, so every instance shares the same buffer value.
        /// </summary>
        private static readonly decimal DefaultNotionalBuffer = 0;

        /// <summary>
        /// Stores each injected dependency as given; nothing is checked for null here.
        /// </summary>
        public GetEstimatedQuantityAction(ICurrencyRepository currencyRepository, IFxConversionRepository fxConversionRepository, IInterestingItemsRepository interestingItemsRepository, QuantityFromNotionalValueCalculator quantityFromNotionalValueCalculator)
        {
            _currencyRepository = currencyRepository;
            _fxConversionRepository = fxConversionRepository;
            _interestingItemsRepository = interestingItemsRepository;
            _quantityFromNotionalValueCalculator = quantityFromNotionalValueCalculator;
        }

    }

}
