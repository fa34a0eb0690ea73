using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Custom.Collections;
using FenvaRex.Mobile.Core.Models.Knockouts;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// The knockout ticket's members its own file calls or its interface names: the market it is
    /// on and the one paired with it, its title, toolbar and direction controls, and the level's
    /// error text.
    /// </summary>
    public partial class KnockoutTradeTicketViewModel
    {
        private bool _isLoading;
        private decimal? _minDistance;

        public bool IsLoading { get => _isLoading; set => SetProperty(ref _isLoading, value); }

        public int MarketId => MarketPO?.Market?.Id ?? 0;

        /// <summary>
        /// The market paired with this knockout market (its other side); none when the market names none.
        /// </summary>
        public int? PairedMarketId => Market?.Knockout?.PairedMarket is > 0 and var pairedMarket ? pairedMarket : null;

        public IMarketPO PairedMarket { get => PairedMarketPO; set => PairedMarketPO = value; }

        public decimal? MinDistance { get => _minDistance; set => SetProperty(ref _minDistance, value); }

        public IMarket Market => MarketPO?.Market;

        public KnockoutMarketNamePO MarketName { get; } = new KnockoutMarketNamePO();

        public KnockoutToolbarPO ToolbarViewModel { get; } = new KnockoutToolbarPO();

        public KnockoutMarketDirectionPO KnockoutMarketDirectionViewModel { get; } = new KnockoutMarketDirectionPO();

        public ObservableValue<TicketMessagePO> TextChangeBuySellMessageObject { get; } = new ObservableValue<TicketMessagePO>();

        public ObservableValue<TicketMessagePO> LevelsMessageObject { get; } = new ObservableValue<TicketMessagePO> { Value = new TicketMessagePO() };

        /// <summary>
        /// The markets here have no bet types, so there are no bet-type prices and no bet type.
        /// </summary>
        public IReadOnlyDictionary<string, KnockoutBetTypesPricePO> BetTypesPricesPO { get; } = new Dictionary<string, KnockoutBetTypesPricePO>();

        public string BetType => null;

        public IFormattedDecimal SelectedKnockoutPricePO { get; set; }

        /// <summary>
        /// The levels listed fit the market when there are some and all were built on it (a level carries its market's name):
        /// after a change of market they do not.
        /// </summary>
        public Task<bool> IsDirectionValidForLevelsAsync(CancellationToken cancellationToken) =>
            Task.FromResult(KnockoutLevels?.Any() == true && KnockoutLevels.All(level => level.Symbol == MarketPO?.Name));

        /// <summary>
        /// Lists the market's levels on the ticket's side and picks the default one; the levels' message goes once they are listed.
        /// </summary>
        public async Task LoadLevelsAsync(CancellationToken cancellationToken)
        {
            await _initializeKnockoutLevelsListAction.AttachDataContext(this).ExecuteGuarded(
                CreateKnockoutLevelsParam(MarketPO, KnockoutMarketDirectionViewModel.Direction, false), cancellationToken);
            LevelsMessageObject.Value.IfSome(message => message.HideMessage());
        }

        /// <summary>
        /// The level input takes the precision of the market's knockout levels.
        /// </summary>
        public void UpdateEditingControl()
        {
            KnockoutLevelMaxDecimalPlaces = Market?.KnockoutLevelDecimalPlaces ?? 0;
            RaisePropertyChanged(nameof(KnockoutLevelMaxDecimalPlaces));
        }

        /// <summary>
        /// Switching the knockout market moves the ticket to its paired market (loaded first when not yet known; the paired
        /// market's pair is this one), then runs the ticket's change-market command handed in with the parameters.
        /// </summary>
        private async Task ChangeKnockoutMarket()
        {
            if (PairedMarketPO == null)
            {
                await _loadPairedMarketAction.AttachDataContext(this).ExecuteGuarded();
            }

            if (PairedMarketPO != null)
            {
                (MarketPO, PairedMarketPO) = (PairedMarketPO, MarketPO);
                MarketName.Instrument = Market?.Name;
                ToolbarViewModel.Value = Market?.Spread;
                if (KnockoutUpDownMarketSelectionPO != null)
                {
                    KnockoutUpDownMarketSelectionPO.MarketPO = MarketPO;
                }
            }

            await (NavigationParameter?.ChangeKnockoutMarketCommand?.ExecuteAsync() ?? Task.CompletedTask);
        }

        private static IMvxAsyncCommand ActionCommand(Func<Task> action) => new MvxAsyncCommand(action);

        /// <summary>
        /// The levels are listed on the market's ask price for the side traded; with no knockout quote
        /// known the list picks its own default level, unless a level was picked already.
        /// </summary>
        private KnockoutLevelsShouldSelectDefaultParam CreateKnockoutLevelsParam(IMarketPO marketPO, Direction direction, bool isKnockoutLevelInitialized) =>
            new KnockoutLevelsShouldSelectDefaultParam(!isKnockoutLevelInitialized)
            {
                Market = marketPO,
                Direction = direction,
                MarketKnockoutQuote = new MarketKnockoutQuote { Buy = new KnockoutQuoteSide(), Sell = new KnockoutQuoteSide() }
            };

        /// <summary>
        /// The level error as the ticket shows it.
        /// </summary>
        private string GetKnockoutError(KnockoutLevelError error) => LocalizationProvider[$"TradeTicket_KnockoutLevel_{error}"];
    }
}
