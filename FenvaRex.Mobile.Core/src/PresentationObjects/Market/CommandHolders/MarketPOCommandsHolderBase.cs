/*
 * Builds the trade, watchlist and more-menu commands that market rows bind to, once per holder,
 * and exposes each one through a read-only property. The six trade commands differ only in
 * direction and invocation origin. Each time one runs, it gets an action from the injected
 * factory, tags it with its origin and executes it guarded with trade ticket parameters for the
 * row's market. The two watchlist commands are built by calling the builder factory once each. All
 * command fields are readonly, so the set is fixed after construction.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Commands.Watchlists.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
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
        protected MarketPOCommandsHolderBase(
            IOpenMarketMenuCommandBuilder openMarketMenuCommandBuilder,
            Func<IMarketNavigateToTradeAction> marketTradeActionFactory,
            Func<INavigateToAddToWatchlistViewModelCommandBuilder> navigateToAddToWatchlistViewModelCommandBuilderFactory
        )
        {
            _marketTradeActionFactory = marketTradeActionFactory;
            // The more-menu builder is passed in as an instance rather than a factory, so a single
            // BuildCommand call on it is enough.
            _openMoreMenuCommand = openMarketMenuCommandBuilder.BuildCommand();
            // The builder factory is called once per watchlist command, so the plain and
            // swipe-menu commands are built separately even though they do the same thing.
            _addToWatchlistCommand = navigateToAddToWatchlistViewModelCommandBuilderFactory().BuildCommand();
            _addToWatchlistSwipeMenuCommand = navigateToAddToWatchlistViewModelCommandBuilderFactory().BuildCommand();
            // Commands with the same direction differ only in origin. For example, BuyButton and
            // FullSwipeBuy both open a Buy ticket, but the action carries the gesture that started
            // it.
            _buyButtonCommand = BuildTradeCommand(Direction.Buy, InvocationOrigin.BuyButton);
            _buySwipeMenuCommand = BuildTradeCommand(Direction.Buy, InvocationOrigin.SwipeMenuBuy);
            _buyFullSwipeCommand = BuildTradeCommand(Direction.Buy, InvocationOrigin.FullSwipeBuy);
            _sellButtonCommand = BuildTradeCommand(Direction.Sell, InvocationOrigin.SellButton);
            _sellSwipeMenuCommand = BuildTradeCommand(Direction.Sell, InvocationOrigin.SwipeMenuSell);
            _sellFullSwipeCommand = BuildTradeCommand(Direction.Sell, InvocationOrigin.FullSwipeSell);
        }

        /// <summary>
        /// The action factory is called inside the lambda, so a new call happens on every execution
        /// rather than once here. The command argument must not be null, because its Market is read
        /// to build the ticket parameters.
        /// </summary>
        private IMvxAsyncCommand<IMarketPO> BuildTradeCommand(Direction direction, InvocationOrigin invocationOrigin) =>
            new MvxAsyncCommand<IMarketPO>(marketPO => _marketTradeActionFactory().AttachInvocationOrigin(invocationOrigin)
                .ExecuteGuarded(new NavigateToTradeTicketParams(marketPO.Market, direction)));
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
