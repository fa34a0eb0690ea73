/*
 * Keeps one simple and one extended Android chart view, creates each lazily the first time its
 * chart is initialized, and reuses it for later markets. Each initialize step first runs the
 * matching base-class view model's Initialize, then binds that view model to the view and asks it
 * to reload for the given market. Clear runs the base cleanup first, then hard-cleans and drops
 * both views and empties the web view provider's cache, so the next initialize builds fresh views.
 */
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Droid.Services.WebBrowser;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Base;
using Microsoft.Maui.ApplicationModel;
using SOLRIRO.Charts.Application.Services;
using SOLRIRO.Markets.Contracts.Repositories;

namespace FenvaRex.Mobile.Droid.Services;

public class DroidChartsLifecycleManager :
    ChartsLifecycleManager
{
    private readonly IWebViewProvider _webViewProvider;
    /// <summary>
    /// Kept for creating the extended view on the main thread; the other dispatcher parameter goes
    /// only to the base class.
    /// </summary>
    private readonly IMvxMainThreadAsyncDispatcher _mvxMainThreadAsyncDispatcher;

    public DroidChartsLifecycleManager(
        IMarketFactory marketFactory,
        IWebViewProvider webViewProvider,
        IMvxMainThreadAsyncDispatcher mainThreadAsyncDispatcher,
        IInterestingItemsRepository interestingItemsRepository,
        IChartViewModelLocator chartViewModelLocator,
        IMvxMainThreadAsyncDispatcher mvxMainThreadAsyncDispatcher,
        IMarketsRepository marketsRepository)
        : base(
            marketFactory,
            mainThreadAsyncDispatcher,
            interestingItemsRepository,
            chartViewModelLocator,
            marketsRepository)
    {
        _webViewProvider = webViewProvider;
        _mvxMainThreadAsyncDispatcher = mvxMainThreadAsyncDispatcher;
    }

    public CiChartView SimpleChartView { get; private set; }
    public CiChartView ExtendedChartView { get; private set; }

    public override void Clear()
    {
        base.Clear();

        SimpleChartView?.HardCleanup();
        SimpleChartView = null;

        ExtendedChartView?.HardCleanup();
        ExtendedChartView = null;

        _webViewProvider.RemoveCache();
    }

    protected override async Task InitializeExtendedChart(IMarket market)
    {
        // Built on the main thread and only when no view exists yet, so a later market reuses the
        // same view.
        await _mvxMainThreadAsyncDispatcher.ExecuteOnMainThreadAsync(() => ExtendedChartView ??= new CiChartView(Platform.CurrentActivity as Android.Content.Context));
        await MarketExtendedChartViewModel.Initialize();
        ExtendedChartView.ViewModel = MarketExtendedChartViewModel;

        await MarketExtendedChartViewModel.TryReloadChart(market);
    }

    protected override async Task InitializeSimpleChart(IMarket market)
    {
        // Unlike the extended view, this one is created on whichever thread calls in, not through
        // the dispatcher.
        SimpleChartView ??= new CiChartView(Platform.CurrentActivity as Android.Content.Context);
        await MarketSimpleChartViewModel.Initialize();
        SimpleChartView.ViewModel = MarketSimpleChartViewModel;

        await MarketSimpleChartViewModel.TryReloadChart(market);
    }
}
