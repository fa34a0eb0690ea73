/*
 * Lays out a parent view's bottom area in code: it adds an order-summary estimation bar, a main
 * button, an overlay button and, when given, a stack holding try-again and cancel buttons, then
 * activates anchor constraints on them. Spacing and button height are read from the config
 * repository on each call. Every view is added to the parent before any of its constraints are
 * activated, because anchors between views need a common ancestor. The class holds no state, so
 * each call adds a new set of constraints.
 */
using FenvaRex.Mobile.Core.Configuration.Configs.Base;
using FenvaRex.Mobile.iOS.Controls.Base;
using FenvaRex.Mobile.iOS.Controls.Transactions.Base;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Shared.Configs.ConfigRepository;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    /// <summary>
    /// Builds the trade ticket's bottom bar in code. The estimation bar spans the full width, while
    /// the buttons sit within the parent's layout margins.
    /// </summary>
    public class LayoutHelpers
    {
        public static class SimpleChartPageBottomContainer
        {
            public static void LayoutForTradeTicketV2(UIView parent,
                                                      OrderSummaryViewBase orderSummaryEstimationBar,
                                                      CiButton mainButton,
                                                      CiButton overlayButton,
                                                      UIStackView tryCancelStack,
                                                      CiButton tryAgainButton,
                                                      CiButton cancelButton)
            {
                // The bar goes in first, so it is already a subview when it is bottom-capped
                // below.
                AddTradeCostsEstimationBar(parent, orderSummaryEstimationBar);

                // The stack spacing is used only when a try/cancel stack is passed.
                var stackViewItemSpacing = ConfigRepository.Instance.GetValueForKey(Config.Base.TradeTicketSimpleChart.MenuHeight.ItemSpacing);
                var menuButtonHeight = ConfigRepository.Instance.GetValueForKey(Config.Base.TradeTicketSimpleChart.MenuHeight.Height);

                parent.AddSubview(mainButton);
                parent.AddSubview(overlayButton);

                // These arrays are rebuilt below, once it is known whether the try-again/cancel
                // stack is present.
                var bottomAlignedViews = new UIView[] { orderSummaryEstimationBar, mainButton };
                var standardMarginViews = new UIView[] { mainButton };

                // With no try/cancel stack, the overlay button is still bottom-aligned and within
                // the margins.
                if (tryCancelStack == null)
                {
                    // No stack means it is left out of both arrays, so no constraint ever points
                    // at a null view.
                    bottomAlignedViews = new UIView[] { orderSummaryEstimationBar, mainButton, overlayButton };
                    standardMarginViews = new UIView[] { mainButton, overlayButton };
                }
                else
                {
                    // Spacing is set before the buttons are arranged, and the stack joins the
                    // parent before the loops below constrain it to the parent.
                    tryCancelStack.Spacing = stackViewItemSpacing;
                    parent.AddSubview(tryCancelStack);
                    tryCancelStack.AddArrangedSubview(tryAgainButton);
                    tryCancelStack.AddArrangedSubview(cancelButton);
                    bottomAlignedViews = new UIView[] { orderSummaryEstimationBar, mainButton, overlayButton, tryCancelStack };
                    standardMarginViews = new UIView[] { mainButton, overlayButton, tryCancelStack };
                }

                // The two buttons share the configured height. No height is set here for the
                // try/cancel stack.
                mainButton.HeightAnchor.ConstraintEqualTo(menuButtonHeight).Active = true;
                overlayButton.HeightAnchor.ConstraintEqualTo(menuButtonHeight).Active = true;

                foreach (var view in standardMarginViews)
                {
                    // Pinning both edges to the margins guide gives these views the margin width,
                    // for example 343 points in a 375-point parent with 16-point margins.
                    view.TrailingAnchor.ConstraintEqualTo(parent.LayoutMarginsGuide.TrailingAnchor).Active = true;
                    view.LeadingAnchor.ConstraintEqualTo(parent.LayoutMarginsGuide.LeadingAnchor).Active = true;
                }

                foreach (var view in bottomAlignedViews)
                {
                    SetBottomViewBottomMargin(parent, view);
                }
            }

            /// <summary>
            /// Bottoms are capped with less-than-or-equal constraints, so these views never extend
            /// below the parent's bottom margin. They don't fix the exact position.
            /// </summary>
            private static void SetBottomViewBottomMargin(UIView parent, UIView view)
            {
                if (parent.LastBaselineAnchor != null)
                {
                    // Two less-than-or-equal caps together keep the bottom at or above whichever
                    // of the baseline and the bottom margin is higher.
                    view.BottomAnchor.ConstraintLessThanOrEqualTo(parent.LastBaselineAnchor).Active = true;
                    view.BottomAnchor.ConstraintLessThanOrEqualTo(parent.LayoutMarginsGuide.BottomAnchor).Active = true;
                }
                else
                {
                    view.BottomAnchor.ConstraintLessThanOrEqualTo(parent.LayoutMarginsGuide.BottomAnchor).Active = true;
                }
            }

            private static void AddTradeCostsEstimationBar(UIView parent, OrderSummaryViewBase orderSummaryEstimationBar)
            {
                parent.AddSubview(orderSummaryEstimationBar);

                // Only the bar's Container gets horizontal constraints here. The bar itself is
                // bottom-capped by the caller.
                orderSummaryEstimationBar.Container.TrailingAnchor.ConstraintEqualTo(parent.TrailingAnchor).Active = true;
                orderSummaryEstimationBar.Container.LeadingAnchor.ConstraintEqualTo(parent.LeadingAnchor).Active = true;
            }
        }
    }
}
