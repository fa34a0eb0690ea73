/*
 * Declares navigation parameters for a market overview: the domain IMarket and a
 * MarketOverviewInitialScreen value, plus a Populate method that takes the concrete
 * MarketOverviewViewModel rather than an interface.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Enums;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IMarketOverviewPrepareParams
    {
        IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        MarketOverviewInitialScreen InitialScreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Fills the screen's market and initial tab.
        /// </summary>
        void Populate(ViewModels.MarketDetails.MarketOverviewViewModel viewModel);
    }
}
