/*
 * Builds and selects the knockout levels shown for a market, then hands the result to the action
 * that loads the next portion of levels. GuardedInvokeAsync fetches the market's minimum knockout
 * distance, computes raw levels with the calculator and wraps each in a presentation object. It
 * then picks a selected level through the attached IKnockoutLevelsListHolder data context: first
 * by the quote's per-direction price per point, then by the caller's price per point, and last by
 * the quote's updated level. The chosen level is passed to the load-next action. Initialize is
 * separate: it returns a one-item, preselected list and does not use the data context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Models.Knockouts;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Libs.Miscellaneous.CollectionManipulation;

namespace FenvaRex.Mobile.Core.Actions.Trade
{
    public class InitializeKnockoutLevelsListAction : GuardedDataContextAction<IKnockoutLevelsListHolder,
            KnockoutLevelsShouldSelectDefaultParam>,
        IInitializeKnockoutLevelsListAction
    {
        private const int DefaultSelectedKnockoutLevelIndex = 2;

        private readonly IKnockoutLevelCalculator _knockoutLevelCalculator;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly IKnockoutMinDistancePool _knockoutMinDistancePool;
        private readonly ILoadNextKnockoutLevelsAction _loadNextKnockoutLevelsAction;

        public InitializeKnockoutLevelsListAction(IKnockoutLevelCalculator knockoutLevelCalculator,
            IFormattedDecimalFactory formattedDecimalFactory,
            IKnockoutMinDistancePool knockoutMinDistancePool,
            ILoadNextKnockoutLevelsAction loadNextKnockoutLevelsAction)
        {
            _knockoutLevelCalculator = knockoutLevelCalculator ?? throw new ArgumentNullException(nameof(knockoutLevelCalculator));
            _formattedDecimalFactory = formattedDecimalFactory ?? throw new ArgumentNullException(nameof(formattedDecimalFactory));
            _knockoutMinDistancePool = knockoutMinDistancePool ?? throw new ArgumentNullException(nameof(knockoutMinDistancePool));
            _loadNextKnockoutLevelsAction = loadNextKnockoutLevelsAction ?? throw new ArgumentNullException(nameof(loadNextKnockoutLevelsAction));
        }

        /// <summary>
        /// A Subject does not replay, so each attached data context reaches only the subscribers
        /// present at that moment.
        /// </summary>
        private readonly Subject<IKnockoutLevelsListHolder> _loadMoreItemsObservables = new Subject<IKnockoutLevelsListHolder>();

        public IObservable<IKnockoutLevelsListHolder> LoadMoreItemsObservables => _loadMoreItemsObservables;

        protected override void OnDataContextAttached(IKnockoutLevelsListHolder dataContext) =>
            _loadMoreItemsObservables.OnNext(dataContext);

        /// <summary>
        /// Builds one valid, already selected level whose value is priceDividerFormatted.Value
        /// formatted to priceRound decimal places, wrapped in a new collection.
        /// </summary>
        public ICiObservableCollection<IKnockoutLevelPO> Initialize(IFormattedDecimal priceDividerFormatted, int priceRound, string symbol)
        {
            var level = ActivateInstance<IKnockoutLevelPO>();
            level.FormattedValue = _formattedDecimalFactory.Create(priceDividerFormatted.Value, priceRound);
            level.PriceRound = priceRound;
            level.Symbol = symbol;
            level.IsValid = true;
            level.IsSelected = true;
            return new CiObservableCollection<IKnockoutLevelPO>(new[] { level });
        }

        protected override async Task GuardedInvokeAsync(KnockoutLevelsShouldSelectDefaultParam parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            var market = parameter.Market;

            // The minimum distance is awaited before the levels are computed because the
            // non-spread-bettable branch takes it as an argument; both calls share the action's
            // CancellationToken.
            var knockoutMinDistance = await _knockoutMinDistancePool.GetAsync(market, cancellationToken: CancellationToken);

            // Spread-bettable markets get buffer levels from the current ask price; other markets
            // get levels from the ask price and the minimum distance, with no pivot item.
            var levels = parameter.IsSpreadBettable
                ? await _knockoutLevelCalculator.CalculateBufferLevelsAsync(market.CurrentAskPrice, CancellationToken)
                : await _knockoutLevelCalculator.CalculateMarketKnockoutLevelsAsync(market.CurrentAskPrice, knockoutMinDistance, pivotItem: null, CancellationToken);

            var knockoutLevelPOs = levels
                .Select(level =>
                {
                    var formattedLevel = _formattedDecimalFactory.Create(level.Value, market.DecimalPlaces);

                    // The presentation object type follows each calculated level's own flag rather
                    // than the parameter's, and every value is formatted to the market's decimal
                    // places.
                    var knockoutLevelPO = level.IsSpreadBettable
                        ? ActivateInstance<ISpreadBettableKnockoutLevelPO>()
                        : ActivateInstance<IKnockoutLevelPO>();

                    return knockoutLevelPO.Initialize(market, formattedLevel, level.IsInitialLevel);
                })
                .ToList();

            // Only the selected level is used below. When no levels were calculated the tuple is
            // default, so the load-next action receives a null selected level.
            var nextKnockoutLevels = await SelectLevelByInitialyOrDefaultAsync(knockoutLevelPOs,
                (parameter.PricePerPoint, parameter.Direction),
                parameter.MarketKnockoutQuote);

            var param = new LoadNextKnockoutLevelsActionParam(market, knockoutLevelPOs, nextKnockoutLevels.selectedLevel);
            await _loadNextKnockoutLevelsAction.ExecuteAsync(param);
        }

        private Task<(IKnockoutLevelPO selectedLevel, IList<IKnockoutLevelPO> levels)> SelectLevelByInitialyOrDefaultAsync(IList<IKnockoutLevelPO> knockoutLevelPOs, (decimal? pricePerPoint, Domain.Enums.Direction direction) initialyParams,
            IMarketKnockoutQuote marketKnockoutQuote)
        {
            // Buy uses the quote's UpdatedLevel with the buy price per point; any other direction
            // uses DowngradedLevel with the sell price per point.
            var defaultValue = initialyParams.direction == Domain.Enums.Direction.Buy
                ? (marketKnockoutQuote.UpdatedLevel, marketKnockoutQuote.Buy.PricePerPoint)
                : (marketKnockoutQuote.DowngradedLevel, marketKnockoutQuote.Sell.PricePerPoint);

            return SelectLevelByDefaultOrInitialyAsync(knockoutLevelPOs, (initialyParams.pricePerPoint, marketKnockoutQuote.DefaultLevel), defaultValue);
        }

        private async Task<(IKnockoutLevelPO selectedLevel, IList<IKnockoutLevelPO> levels)> SelectLevelByDefaultOrInitialyAsync(IList<IKnockoutLevelPO> knockoutLevelPOs, (decimal? pricePerPoint, decimal? initialLevelValue) initialyParams,
            (decimal? updatedKnockoutLevel, decimal? updatedKnockoutLevelPricePerPoint) defaultParameter)
        {
            // An empty list returns (null, null) without calling the data context.
            if (!knockoutLevelPOs.Any())
            {
                return default;
            }

            const bool selectDefaultValue = true;
            // First pass takes the last level whose price per point equals the quote's; lifted
            // nullable equality lets a null price per point match a null quote value.
            var lastSelectedItemValue = knockoutLevelPOs.LastOrDefault(level => level.PricePerPoint == defaultParameter.updatedKnockoutLevelPricePerPoint);

            var (lastSelectedItem, levels) = await DataContext.InitializeKnockoutLevelListAndSelectItemAsync(knockoutLevelPOs, lastSelectedItemValue, selectDefaultValue);

            // The holder may end up selecting a different item, so the returned item is checked
            // before it is accepted.
            if (lastSelectedItem != null && lastSelectedItem.PricePerPoint == defaultParameter.updatedKnockoutLevelPricePerPoint)
            {
                return (lastSelectedItem, levels);
            }

            // Second pass calls the holder again with the same levels, this time with the last
            // level matching the caller's initial price per point.
            lastSelectedItemValue = knockoutLevelPOs
                .LastOrDefault(level =>
                {
                    return level.PricePerPoint == initialyParams.pricePerPoint;
                });

            (lastSelectedItem, levels) = await DataContext.InitializeKnockoutLevelListAndSelectItemAsync(knockoutLevelPOs, lastSelectedItemValue, selectDefaultValue);

            // A selection at the very end of the list is kept as long as its value is not the
            // quote's updated level.
            if (IsLastItemShouldBeSelectedByDefault(lastSelectedItem, levels, defaultParameter))
            {
                return (lastSelectedItem, levels);
            }

            // Otherwise, when the quote has an updated level, the load-next action runs towards it
            // and the holder's new selection is used only if its value equals that level. Example:
            // updated level 1.25 and the holder now selects 1.25, so that item is returned; if it
            // selects 1.30, the second pass's item is returned instead.
            var selectedLevelOnCurrentList = defaultParameter.updatedKnockoutLevel.HasValue
                ? (await SelectFurtherLevelIfNeededAsync(levels, defaultParameter.updatedKnockoutLevel.Value))
                : default;

            selectedLevelOnCurrentList ??= lastSelectedItem;

            return (selectedLevelOnCurrentList, levels);
        }

        private bool IsLastItemShouldBeSelectedByDefault(IKnockoutLevelPO lastSelectedItem, IList<IKnockoutLevelPO> knockoutLevelPOs,
            (decimal? updatedKnockoutLevel, decimal? updatedKnockoutLevelPricePerPoint) parameter)
        {
            var lastItemFromTheList = knockoutLevelPOs.LastOrDefault();

            return lastSelectedItem != null &&
                   lastSelectedItem.Equals(lastItemFromTheList) &&
                   lastSelectedItem.Value != parameter.updatedKnockoutLevel;
        }

        private async Task<IKnockoutLevelPO> SelectFurtherLevelIfNeededAsync(IList<IKnockoutLevelPO> levels, decimal knockoutLevel)
        {
            const bool deselectAnyItemIfNotFound = true;
            const bool startFromTheBottom = false;

            // knockoutLevel goes in as the level to start from, and startFromTheBottom false sends
            // the load down the greater-than path rather than the continuation path.
            var param = new LoadNextKnockoutLevelsActionParam(DataContext.MarketPO, levels,
                DataContext.SelectedKnockoutLevel,
                knockoutLevel,
                deselectAnyItemIfNotFound,
                startFromTheBottom);

            await _loadNextKnockoutLevelsAction.ExecuteAsync(param);

            // The action's returned levels are discarded; the result is read back from the
            // holder's selection.
            return ObtainSelectedLevelOnCurrentList(knockoutLevel);
        }

        private IKnockoutLevelPO ObtainSelectedLevelOnCurrentList(decimal knockoutLevel)
        {
            // Any other selection, or none, gives null, which the caller replaces with its own
            // fallback.
            var selectedLevelValue = DataContext.SelectedKnockoutLevel;

            return selectedLevelValue != null
                   && selectedLevelValue.Value.Equals(knockoutLevel)
                    ? selectedLevelValue
                    : default;
        }
    }
}
