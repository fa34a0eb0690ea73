/*
 * Builds spotlight overlays for the trade ticket's order-type tabs and passes them to the current
 * activity's spotlight interactor. The selected segment picks both the spotlight screen and a
 * helper that measures the selected tab layout and adds one placeholder view covering it. If any
 * collected view is null or the ticket is not visible, the result is a completed task holding
 * null. Otherwise the interactor's orchestrator is wrapped in an already completed task, so no
 * asynchronous work happens here.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.SpotlightPOs;
using FenvaRex.Mobile.Core.Spotlight.Orchestrators.Abstractions;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Spotlight;
using FenvaRex.Mobile.Droid.UILibrary;
using Microsoft.Maui.ApplicationModel;

namespace FenvaRex.Mobile.Droid.Helpers;

public static class TradeTicketV2SpotlightHelper
{
    /// <summary>
    /// Resolved again on every access by casting the current activity, so it follows whichever
    /// activity is current when a spotlight is requested.
    /// </summary>
    private static IDroidSpotlightInteractor SpotlightInteractor => Platform.CurrentActivity as IDroidSpotlightInteractor;

    public static Task<SpotlightOrchestratorBase> ShowTradeTicketV2Spotlight(View selectedTabLayout, View indicatorView, TransactionTypeV2 currentSegment, bool isVisible)
    {
        // Market is the default; a segment matching none of the cases keeps it with an empty view
        // list, and a visible ticket then still reaches the interactor.
        var screen = SpotlightScreen.TradeTicketV2Market;
        var views = new List<View>();

        switch (currentSegment)
        {
            case TransactionTypeV2.Market:
                screen = SpotlightScreen.TradeTicketV2Market;
                AddTradeTicketMarketViewsToSpotlight(selectedTabLayout, indicatorView, views);
                break;

            case TransactionTypeV2.Stop:
                screen = SpotlightScreen.TradeTicketV2Stop;
                AddTradeTicketStopOrderViewsToSpotlight(selectedTabLayout, indicatorView, views);
                break;

            case TransactionTypeV2.Limit:
                screen = SpotlightScreen.TradeTicketV2Limit;
                AddTradeTicketLimitOrderViewsToSpotlight(selectedTabLayout, indicatorView, views);
                break;
            case TransactionTypeV2.Rfq:
                screen = SpotlightScreen.TradeTicketV2Rfq;
                AddTradeTicketRfqViewsToSpotlight(selectedTabLayout, indicatorView, views);
                break;
        }

        // A null orchestrator is returned when a placeholder is missing or the ticket is hidden.
        if (views.Any(x => x is null) || !isVisible)
            return Task.FromResult<SpotlightOrchestratorBase>(null);

        // The lambda captures the parameter, which is not reassigned, so the predicate keeps
        // returning true here.
        return Task.FromResult(SpotlightInteractor.ShowSpotlightIfNeeded(screen, () => isVisible, views.ToArray()));
    }

    private static void AddTradeTicketMarketViewsToSpotlight(View selectedTabLayout, View indicatorView, List<View> views)
    {
        // The placeholder sits at the tab layout's screen position with its width and the summed
        // heights, e.g. a 100-high tab and 4-high indicator give a 104-high region.
        var (x, y) = selectedTabLayout.GetLocationOnScreen();

        var view = new CiBogusView(selectedTabLayout.Context, x, y, selectedTabLayout.Width, (selectedTabLayout.Height + indicatorView.Height), TradeTicketV2.MarketTabPO);

        views.Add(view);
    }

    private static void AddTradeTicketStopOrderViewsToSpotlight(View selectedTabLayout, View indicatorView, ICollection<View> views)
    {
        var (x, y) = selectedTabLayout.GetLocationOnScreen();

        // Same measurement as the Market helper, tagged with the Stop tab presentation object.
        var view = new CiBogusView(selectedTabLayout.Context, x, y, selectedTabLayout.Width, (selectedTabLayout.Height + indicatorView.Height), TradeTicketV2.StopTabPO);

        views.Add(view);
    }

    private static void AddTradeTicketLimitOrderViewsToSpotlight(View selectedTabLayout, View indicatorView, ICollection<View> views)
    {
        var (x, y) = selectedTabLayout.GetLocationOnScreen();

        // Same measurement, tagged with the Limit tab presentation object.
        var view = new CiBogusView(selectedTabLayout.Context, x, y, selectedTabLayout.Width, (selectedTabLayout.Height + indicatorView.Height), TradeTicketV2.LimitTabPO);

        views.Add(view);
    }
    
    private static void AddTradeTicketRfqViewsToSpotlight(View selectedTabLayout, View indicatorView, List<View> views)
    {
        var (x, y) = selectedTabLayout.GetLocationOnScreen();

        // Same measurement, tagged with the RFQ tab presentation object.
        var view = new CiBogusView(selectedTabLayout.Context, x, y, selectedTabLayout.Width, (selectedTabLayout.Height + indicatorView.Height), TradeTicketV2.RFQTabPO);

        views.Add(view);
    }
}
