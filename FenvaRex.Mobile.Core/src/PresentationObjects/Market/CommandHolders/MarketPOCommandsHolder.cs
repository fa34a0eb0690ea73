/*
 * Adds nothing to its base; it only passes its dependencies through. MarketPO resolves
 * IMarketPOCommandsHolder from the IoC container on first use of any command, and all its menu,
 * buy and sell commands forward to that holder.
 */
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Commands.Watchlists.Interfaces;
using System;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders
{
    /// <summary>
    /// The holder the container gives the market rows and the screens that take an IMarketPOCommandsHolder.
    /// </summary>
    public class MarketPOCommandsHolder : MarketPOCommandsHolderBase
    {
        /// <summary>
        /// The trade action and the watchlist command builder come as factories rather than
        /// instances; when they are called is up to the base.
        /// </summary>
        public MarketPOCommandsHolder(
            IOpenMarketMenuCommandBuilder openMarketMenuCommandBuilder,
            Func<IMarketNavigateToTradeAction> marketTradeActionFactory,
            Func<INavigateToAddToWatchlistViewModelCommandBuilder> navigateToAddToWatchlistViewModelCommandBuilderFactory)
            : base(openMarketMenuCommandBuilder, marketTradeActionFactory, navigateToAddToWatchlistViewModelCommandBuilderFactory)
        {
        }
    }
}
