/*
 * Contract for a market details item that also takes part in collections, initialization, cleanup
 * and disposal. It holds a replaceable market presentation object and an async command, taking a
 * bool, that opens the market chart full screen.
 */
#region Using Directives

using System;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces
{
    public interface IMarketDetailsPO : IPOBase, ICollectionItem, IInitialize, ICleanup, IDisposable
    {
        IMvxAsyncCommand<bool> OpenFullscreenMarketChartCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        IMarketPO MarketPO
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            // The setter carries no NoInlining mark; the attribute applies to each accessor on its
            // own, so it covers only the getter above.
            set;
        }
    }
}
