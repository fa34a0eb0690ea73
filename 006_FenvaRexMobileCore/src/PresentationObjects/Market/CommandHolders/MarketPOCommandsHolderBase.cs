using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Commands.Watchlists.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders
{
    /// <summary>
    /// Shared buy, sell, watchlist and menu commands for market rows, exposed for button, swipe
    /// menu and full swipe gestures.
    /// </summary>
    public abstract class MarketPOCommandsHolderBase : IMarketPOCommandsHolder
    {
        #region Fields
        /// <summary>
        /// A factory rather than an instance, so each trade could get a fresh action.
        /// </summary>
        private readonly Func<IMarketNavigateToTradeAction> _marketTradeActionFactory;

        private readonly IMvxAsyncCommand<IMarketPO> _addToWatchlistSwipeMenuCommand;

        private readonly IMvxAsyncCommand<IMarketPO> _addToWatchlistCommand;

        private readonly IMvxAsyncCommand<IMarketHolder> _openMoreMenuCommand;

        private readonly IMvxAsyncCommand<IMarketPO> _buyButtonCommand;

        private readonly IMvxAsyncCommand<IMarketPO> _buySwipeMenuCommand;

        private readonly IMvxAsyncCommand<IMarketPO> _buyFullSwipeCommand;

        private readonly IMvxAsyncCommand<IMarketPO> _sellButtonCommand;

        private readonly IMvxAsyncCommand<IMarketPO> _sellSwipeMenuCommand;

        private readonly IMvxAsyncCommand<IMarketPO> _sellFullSwipeCommand;
        #endregion

        #region Constructors
        /// <summary>
        /// The more-menu and watchlist commands come from their builders; the buy and sell
        /// commands (button, swipe menu and full swipe alike) open the trade ticket on the row's
        /// market in that direction.
        /// </summary>
        protected MarketPOCommandsHolderBase(
            IOpenMarketMenuCommandBuilder openMarketMenuCommandBuilder,
            Func<IMarketNavigateToTradeAction> marketTradeActionFactory,
            Func<INavigateToAddToWatchlistViewModelCommandBuilder> navigateToAddToWatchlistViewModelCommandBuilderFactory
        )
        {
            _marketTradeActionFactory = marketTradeActionFactory;

            _openMoreMenuCommand = openMarketMenuCommandBuilder.BuildCommand();
            _addToWatchlistCommand = _addToWatchlistSwipeMenuCommand = navigateToAddToWatchlistViewModelCommandBuilderFactory().BuildCommand();
            _buyButtonCommand = _buySwipeMenuCommand = _buyFullSwipeCommand = new MvxAsyncCommand<IMarketPO>(marketPO => TradeAsync(marketPO, Direction.Buy));
            _sellButtonCommand = _sellSwipeMenuCommand = _sellFullSwipeCommand = new MvxAsyncCommand<IMarketPO>(marketPO => TradeAsync(marketPO, Direction.Sell));
        }
        #endregion

        #region Private methods
        private Task TradeAsync(IMarketPO marketPO, Direction direction) =>
            _marketTradeActionFactory().ExecuteGuarded(new NavigateToTradeTicketParams(marketPO.Market, direction));
        #endregion

        #region Properties
        public IMvxAsyncCommand<IMarketPO> AddToWatchlistSwipeMenuCommand => _addToWatchlistSwipeMenuCommand;

        public IMvxAsyncCommand<IMarketPO> AddToWatchlistCommand => _addToWatchlistCommand;

        /// <summary>
        /// Takes IMarketHolder rather than IMarketPO, unlike the other commands.
        /// </summary>
        public IMvxAsyncCommand<IMarketHolder> OpenMoreMenuCommand => _openMoreMenuCommand;

        public IMvxAsyncCommand<IMarketPO> BuyButtonCommand => _buyButtonCommand;

        public IMvxAsyncCommand<IMarketPO> BuySwipeMenuCommand => _buySwipeMenuCommand;

        public IMvxAsyncCommand<IMarketPO> BuyFullSwipeCommand => _buyFullSwipeCommand;

        public IMvxAsyncCommand<IMarketPO> SellButtonCommand => _sellButtonCommand;

        public IMvxAsyncCommand<IMarketPO> SellSwipeMenuCommand => _sellSwipeMenuCommand;

        public IMvxAsyncCommand<IMarketPO> SellFullSwipeCommand => _sellFullSwipeCommand;
        #endregion
    }
}
