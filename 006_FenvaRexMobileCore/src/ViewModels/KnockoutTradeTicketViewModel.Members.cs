using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.Knockouts;
using FenvaRex.Mobile.Core.PresentationObjects.Knockouts;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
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

        /// <summary>
        /// The level input takes the precision of the market's knockout levels.
        /// </summary>
        public void UpdateEditingControl()
        {
            KnockoutLevelMaxDecimalPlaces = Market?.KnockoutLevelDecimalPlaces ?? 0;
            RaisePropertyChanged(nameof(KnockoutLevelMaxDecimalPlaces));
        }

        /// <summary>
        /// Switching the knockout market runs the ticket's change-market command handed in with the parameters.
        /// </summary>
        private Task ChangeKnockoutMarket() => NavigationParameter?.ChangeKnockoutMarketCommand?.ExecuteAsync() ?? Task.CompletedTask;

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
