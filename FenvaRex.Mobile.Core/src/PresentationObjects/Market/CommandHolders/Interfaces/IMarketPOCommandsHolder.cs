/*
 * Declares the async commands a market row binds: one for watchlists, one for the more menu, and
 * three each for buy and sell (button, swipe menu and full swipe).
 */
using FenvaRex.Domain.Models.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.CommandHolders.Interfaces
{
    /// <summary>
    /// The commands a market row binds: its watchlist, more-menu, buy and sell commands.
    /// </summary>
    public interface IMarketPOCommandsHolder
    {
        IMvxAsyncCommand<IMarketPO> AddToWatchlistCommand { get; }

        /// <summary>
        /// This one takes an IMarketHolder rather than an IMarketPO.
        /// </summary>
        IMvxAsyncCommand<IMarketHolder> OpenMoreMenuCommand { get; }

        IMvxAsyncCommand<IMarketPO> BuyButtonCommand { get; }

        IMvxAsyncCommand<IMarketPO> BuySwipeMenuCommand { get; }

        IMvxAsyncCommand<IMarketPO> BuyFullSwipeCommand { get; }

        IMvxAsyncCommand<IMarketPO> SellButtonCommand { get; }

        IMvxAsyncCommand<IMarketPO> SellSwipeMenuCommand { get; }

        IMvxAsyncCommand<IMarketPO> SellFullSwipeCommand { get; }
    }
}
