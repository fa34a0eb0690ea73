/*
 * Chooses which spotlight tours to run on the version-2 trade ticket and starts them through one
 * shared builder. Any segment other than TradeTicket runs the markets-not-selected tour. Otherwise
 * an order presentation object is fetched and its step records are checked in a fixed order:
 * existing position, bid/ask prices, spread-bet size. This starts the main tour plus at most one
 * follow-up tour. StartSpotlight maps each screen to the builder call and the target shapes it
 * needs.
 */
using System;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Mobile.Core.CustomActions.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Spotlight.Targets;
using FenvaRex.Mobile.Core.Spotlight.Targets.Interfaces;
using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.PlatformUtils;
using CoreGraphics;
using Microsoft.Extensions.Logging;
using MvvmCross;
using UIKit;
using SOLRIRO.Spotlight.Converters.Interfaces;
using SOLRIRO.Spotlight.Services;
using SOLRIRO.Spotlight.ViewModels;

namespace FenvaRex.Mobile.iOS.Spotlight
{
    public static class TradeTicketV2SpotlightHelper
    {
        #region Backing Fields

        /// <summary>
        /// Built once through the MvvmCross IoC container when the class is first used, then shared
        /// by every call.
        /// </summary>
        private static readonly SpotlightOrchestratorBuilder _spotlightOrchestratorBuilder =
            Mvx.IoCProvider.IoCConstruct<SpotlightOrchestratorBuilder>();

        #endregion

        public static void TryShowTradeTicketV2Spotlight(TransactionTypeV2 currentSegment, UIView selectedSegmentHeaderViewCell)
        {
            // For example, any segment other than TradeTicket starts only the markets-not-selected
            // tour on the header cell and returns.
            if (currentSegment != TransactionTypeV2.TradeTicket)
            {
                StartSpotlight(
                    SpotlightScreen.TradeTicketV2WatchlistMarketsNotSelected,
                    selectedSegmentHeaderViewCell);
                return;
            }

            var spotlightOrderPO = _spotlightOrchestratorBuilder.CreateSpotlightOrderPO();

            TryStartSpotlightForScreen(
                SpotlightScreen.TradeTicketV2WatchlistMarketsSelected,
                selectedSegmentHeaderViewCell,
                spotlightOrderPO);
        }

        private static void TryStartSpotlightForScreen(SpotlightScreen spotlightScreen, UIView selectedSegmentHeaderViewCell, ISpotlightPO spotlightPO)
        {
            // Every lookup below uses the WatchlistMarketsSelected screen, whatever
            // spotlightScreen was passed in.
            var tradeTicketV2ExistingPosition = SOLRIRO.Spotlight.Helpers.SpotlightHelper.GetSpotlightStepRecord(
                spotlightPO,
                SpotlightScreen.TradeTicketV2WatchlistMarketsSelected,
                SpotlightStep.TradeTicketV2ExistingPosition);
            // The first step that has a non-null record decides the follow-up tour. Later checks
            // are skipped because each branch returns.
            if (tradeTicketV2ExistingPosition != null)
            {
                StartSpotlight(spotlightScreen, selectedSegmentHeaderViewCell);
                StartSpotlight(
                    SpotlightScreen.TradeTicketV2ExistingPosition,
                    selectedSegmentHeaderViewCell);

                return;
            }

            var tradeTicketV2BidAskPrices = SOLRIRO.Spotlight.Helpers.SpotlightHelper.GetSpotlightStepRecord(
                spotlightPO,
                SpotlightScreen.TradeTicketV2WatchlistMarketsSelected,
                SpotlightStep.TradeTicketV2BidAskPrices);
            if (tradeTicketV2BidAskPrices != null)
            {
                // With a bid/ask record present, the bid/ask tour follows the main tour.
                StartSpotlight(spotlightScreen, selectedSegmentHeaderViewCell);

                // The bid/ask tour targets the static BidTextLayer and OfferTextLayer views of the
                // main table cell type, not the header cell.
                StartSpotlight(
                    SpotlightScreen.TradeTicketV2BidAskPrices,
                    TradeTicketV2WatchListMarketSelectedMainTableCell.BidTextLayer,
                    TradeTicketV2WatchListMarketSelectedMainTableCell.OfferTextLayer);

                return;
            }

            var tradeTicketV2SpreadBetSize = SOLRIRO.Spotlight.Helpers.SpotlightHelper.GetSpotlightStepRecord(
                spotlightPO,
                SpotlightScreen.TradeTicketV2WatchlistMarketsSelected,
                SpotlightStep.TradeTicketV2SpreadBetSize);
            // A spread-bet-size record leads to the StopAndLimitLevel tour, not a spread-bet tour.
            if (tradeTicketV2SpreadBetSize != null)
            {
                StartSpotlight(spotlightScreen, selectedSegmentHeaderViewCell);

                StartSpotlight(
                    SpotlightScreen.TradeTicketV2StopAndLimitLevel,
                    selectedSegmentHeaderViewCell);

                return;
            }

            // With none of the three records, only the main tour runs.
            StartSpotlight(
                spotlightScreen,
                selectedSegmentHeaderViewCell);
        }

        /// <summary>
        /// Every case reads views[0] and the bid/ask case also reads views[1]. Passing fewer views
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static void StartSpotlight(SpotlightScreen spotlightScreen, params UIView[] views)
        {
            switch (spotlightScreen)
            {
                case SpotlightScreen.TradeTicketV2WatchlistMarketsSelected:
                    // The two step tuples go to the builder unchanged. The single target is a
                    // circle on the first view.
                    _spotlightOrchestratorBuilder.StartSpotlight(
                        SpotlightScreen.TradeTicketV2WatchlistMarketsSelected,
                        (SpotlightStep.TradeTicketV2SpreadBetSize, SpotlightStep.TradeTicketV2StopAndLimitLevel),
                        (SpotlightStep.TradeTicketV2ExistingPosition, SpotlightStep.TradeTicketV2BidAskPrices),
                        SpotlightTarget.CreateCircular(views[0], CGPoint.Empty));
                    break;
                case SpotlightScreen.TradeTicketV2WatchlistMarketsNotSelected:
                    _spotlightOrchestratorBuilder.StartSpotlight(
                        SpotlightScreen.TradeTicketV2WatchlistMarketsNotSelected,
                        SpotlightStep.TradeTicketV2TransactionTypeSwitched,
                        SpotlightTarget.CreateCircular(views[0], CGPoint.Empty));
                    break;
                case SpotlightScreen.TradeTicketV2BidAskPrices:
                    // Each highlight is the view's size trimmed by 2 points left and right and 10
                    // points top and bottom. For example, an 80 × 44 view gives CGRect(2, 10, 76,
                    // 24).
                    _spotlightOrchestratorBuilder.StartSpotlight(
                        SpotlightStep.TradeTicketV2BidAskPrices,
                        SpotlightTarget.CreateRectangular(
                            views[0],
                            new CGRect(2, 10, views[0].Frame.Width - 4, views[0].Frame.Height - 20)),
                        SpotlightTarget.CreateRectangular(
                            views[1],
                            new CGRect(2, 10, views[1].Frame.Width - 4, views[1].Frame.Height - 20)));
                    break;
                case SpotlightScreen.TradeTicketV2ExistingPosition:
                    // CGRect.Empty is passed as the rectangle for this target.
                    _spotlightOrchestratorBuilder.StartSpotlight(
                        SpotlightStep.TradeTicketV2ExistingPosition,
                        SpotlightTarget.CreateRectangular(views[0], CGRect.Empty));
                    break;
                case SpotlightScreen.TradeTicketV2StopAndLimitLevel:
                    _spotlightOrchestratorBuilder.StartSpotlight(
                        SpotlightStep.TradeTicketV2StopAndLimitLevel,
                        SpotlightTarget.CreateRectangular(views[0], CGRect.Empty));
                    break;
                default:
                    // Any screen not listed above throws, including any new SpotlightScreen value.
                    throw new ArgumentOutOfRangeException(nameof(spotlightScreen), spotlightScreen, null);
            }
        }
    }
}
