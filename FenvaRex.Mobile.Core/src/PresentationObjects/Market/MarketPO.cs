using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.States.Common;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders.Interfaces;
using MvvmCross;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    /// <summary>
    /// A row of the markets list: the market's name and its buy and sell prices, which follow the
    /// market's price changes while the row is subscribed.
    /// </summary>
    public partial class MarketPO : POBase, IMarketPO
    {
        private readonly IMarket _market;
        private decimal _buyPrice;
        private decimal _sellPrice;
        private PriceState _buyPriceState;
        private PriceState _sellPriceState;
        private bool _subscribed;
        private string _name;
        private bool _onWatchlist;
        private IMarketPOCommandsHolder _commands;

        /// <summary>
        /// A light row with no market, shown while the real markets load.
        /// </summary>
        public MarketPO()
        {
        }

        public MarketPO(IMarket market)
        {
            _market = market;
            ResetValues();
        }

        public IMarket Market => _market;

        public int Id => _market?.Id ?? _assignedId ?? 0;

        public string Name { get => _name ?? _market.Name; set => _name = value; }

        public bool IsLightConstruct { get; set; }

        public ICiInteraction<string> ColourChangedInteraction { get; } = new CiInteraction<string>();

        public decimal BuyPrice { get => _buyPrice; set => SetProperty(ref _buyPrice, value); }

        public decimal SellPrice { get => _sellPrice; set => SetProperty(ref _sellPrice, value); }

        public decimal BidValue => SellPrice;

        public decimal OfferValue => BuyPrice;

        public PriceState BuyPriceState { get => _buyPriceState; set => SetProperty(ref _buyPriceState, value); }

        public PriceState SellPriceState { get => _sellPriceState; set => SetProperty(ref _sellPriceState, value); }

        public bool Subscribed { get => _subscribed; private set => SetProperty(ref _subscribed, value); }

        /// <summary>
        /// Whether the market is on one of the user's watchlists.
        /// </summary>
        public bool OnWatchlist { get => _onWatchlist; set => SetProperty(ref _onWatchlist, value); }

        /// <summary>
        /// Opens the add-to-watchlists screen for the row handed to it; the swipe menu's is the same.
        /// </summary>
        public IMvxAsyncCommand<IMarketPO> AddToWatchlistCommand { get; set; }

        public IMvxAsyncCommand<IMarketPO> AddToWatchlistSwipeMenuCommand => AddToWatchlistCommand;

        /// <summary>
        /// The row's menu, buy and sell commands, made on first use.
        /// </summary>
        private IMarketPOCommandsHolder Commands => _commands ??= Mvx.IoCProvider.Resolve<IMarketPOCommandsHolder>();

        public IMvxAsyncCommand<IMarketHolder> OpenMoreMenuCommand => Commands.OpenMoreMenuCommand;

        public IMvxAsyncCommand<IMarketPO> BuyButtonCommand => Commands.BuyButtonCommand;

        public IMvxAsyncCommand<IMarketPO> BuySwipeMenuCommand => Commands.BuySwipeMenuCommand;

        public IMvxAsyncCommand<IMarketPO> BuyFullSwipeCommand => Commands.BuyFullSwipeCommand;

        public IMvxAsyncCommand<IMarketPO> SellButtonCommand => Commands.SellButtonCommand;

        public IMvxAsyncCommand<IMarketPO> SellSwipeMenuCommand => Commands.SellSwipeMenuCommand;

        public IMvxAsyncCommand<IMarketPO> SellFullSwipeCommand => Commands.SellFullSwipeCommand;

        /// <summary>
        /// Offer (buy) adjustment first, bid (sell) second, as the market price takes them.
        /// </summary>
        public void SetAdjustmentsToPricing(decimal offerAdjustment, decimal bidAdjustment)
        {
            _market.MarketPrice?.SetAdjustmentsToPricing(offerAdjustment, bidAdjustment);
            ResetValues();
        }

        public void Subscribe()
        {
            // A light placeholder row (no market yet) has no price to follow.
            if (Subscribed || _market == null)
                return;
            _market.ValueChanged += Market_PriceChanged;
            Subscribed = true;
        }

        public void Unsubscribe()
        {
            if (!Subscribed)
                return;
            _market.ValueChanged -= Market_PriceChanged;
            Subscribed = false;
        }

        private void Market_PriceChanged(object sender, PriceChange change)
        {
            ResetValues();
        }

        private void ResetValues()
        {
            var price = _market.MarketPrice;
            if (price == null)
                return;
            BuyPrice = price.GetPriceForDirection(Direction.Buy);
            SellPrice = price.GetPriceForDirection(Direction.Sell);
            BuyPriceState = price.BuyPriceState;
            SellPriceState = price.SellPriceState;
        }
    }
}
