/*
 * Hosts a demo screen of custom segmented controls, all bound to one view model, with the
 * navigation bar hidden while the screen is visible. Bind wires change flags, list contents and
 * selection, direction updates, execution-price steppers and good-till selections, several of
 * which share one view-model property across controls. It then sets fixed button titles. The view
 * model can also retitle buttons on _segmentedControlStopLossTwo at run time through
 * UpdateButtonTitleInteraction, whose requests arrive in UpdateButtonTitleInteractionOnRequested.
 */
using System;
using System.Runtime.CompilerServices;
using CIABase.Abstractions;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibrarySegmentedControlsViewController")]
    public class UILibrarySegmentedControlsViewController :
        ViewControllerBase<UILibrarySegmentedControlsViewModel>
    {
        /// <summary>
        /// _segmentedControlStopLossTwo gets no binding in Bind; its buttons change only through
        /// the interaction handler.
        /// </summary>
        private CiMarketDirectionSegmentedControlView _ciMarketDirectionSegmentedControl;
        private CiListSelectorSegmentedControlView _listSegmentedControl;
        private CiMarketDirectionSegmentedControlView _marketDirectionSmall;
        private CiMarketDirectionSegmentedControlView _marketDirectionSuspended;
        private CiListSelectorSegmentedControlView _marketStatusSelectorControl;
        private CiSegmentedControlView _segmentedControlGoodTill;
        private CiSegmentedControlView _segmentedControlStopLossOne;
        private CiSegmentedControlView _segmentedControlStopLossThree;
        private CiSegmentedControlView _segmentedControlStopLossTwo;
        private CiSegmentedControlView _segmetedControl;

        /// <summary>
        /// These are setter-only outlet properties that store the designer controls in the private
        /// fields read by Bind.
        /// </summary>
        [UsedImplicitly]
        [Outlet(nameof(CiMarketDirectionSegmentedControl))]
        private CiMarketDirectionSegmentedControlView CiMarketDirectionSegmentedControl
        {
            set
            { _ciMarketDirectionSegmentedControl = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(ListSegmentedControl))]
        private CiListSelectorSegmentedControlView ListSegmentedControl
        {
            set
            { _listSegmentedControl = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(MarketDirectionSmall))]
        private CiMarketDirectionSegmentedControlView MarketDirectionSmall
        {
            set
            { _marketDirectionSmall = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(MarketDirectionSuspended))]
        private CiMarketDirectionSegmentedControlView MarketDirectionSuspended
        {
            set
            { _marketDirectionSuspended = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(MarketStatusSelectorControl))]
        private CiListSelectorSegmentedControlView MarketStatusSelectorControl
        {
            set
            { _marketStatusSelectorControl = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(SegmentedControlGoodTill))]
        private CiSegmentedControlView SegmentedControlGoodTill
        {
            set
            { _segmentedControlGoodTill = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(SegmentedControlStopLossOne))]
        private CiSegmentedControlView SegmentedControlStopLossOne
        {
            set
            { _segmentedControlStopLossOne = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(SegmentedControlStopLossThree))]
        private CiSegmentedControlView SegmentedControlStopLossThree
        {
            set
            { _segmentedControlStopLossThree = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(SegmentedControlStopLossTwo))]
        private CiSegmentedControlView SegmentedControlStopLossTwo
        {
            set
            { _segmentedControlStopLossTwo = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(SegmetedControl))]
        private CiSegmentedControlView SegmetedControl
        {
            set
            { _segmetedControl = value; }
        }

        /// <summary>
        /// This property is write-only: assigning an interaction subscribes this screen to its
        /// Requested event.
        /// </summary>
        public ICiInteraction<(Enum, string)> UpdateButtonTitleInteraction
        {
            set
            {
                // Removing the handler before adding it keeps it registered once, even if the same
                // interaction is assigned again. Removing a handler that is not attached has no
                // effect.
                value.Requested -= UpdateButtonTitleInteractionOnRequested;
                value.Requested += UpdateButtonTitleInteractionOnRequested;
            }
        }

        protected override bool ShouldBindBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            // The bar is hidden on each appearance and shown again on each disappearance, so other
            // screens on the same navigation controller get it back. NavigationController must be
            // non-null at both points.
            NavigationController.NavigationBar.Hidden = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);
            NavigationController.NavigationBar.Hidden = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, UILibrarySegmentedControlsViewModel> set)
        {
            // HasChanged is bound on five controls. The direction toggle, the list selector, the
            // small direction control, stop-loss two and _segmetedControl are left out.
            set.BindHasChanged(_marketDirectionSuspended, v => v.HasChanged);
            set.BindHasChanged(_segmentedControlGoodTill, v => v.HasChanged);
            set.BindHasChanged(_segmentedControlStopLossOne, v => v.HasChanged);
            set.BindHasChanged(_segmentedControlStopLossThree, v => v.HasChanged);
            set.BindHasChanged(_marketStatusSelectorControl, v => v.HasChanged);

            // The list selector takes its segments from MarketStatuses and its selection from
            // SelectedDirection.
            set.BindList(_listSegmentedControl, v => v.MarketStatuses);

            set.BindSelectedItem(_listSegmentedControl, v => v.SelectedDirection);

            set.BindUpdateDirection(_marketDirectionSuspended, v => v.TransitionMarketDirection);

            // Stop-loss controls one and three both follow ExecutionPriceValue.
            set.BindUpdateExecutionPriceStepper(_segmentedControlStopLossOne, v => v.ExecutionPriceValue);
            set.BindUpdateExecutionPriceStepper(_segmentedControlStopLossThree, v => v.ExecutionPriceValue);

            // The good-till, stop-loss one and stop-loss three controls all read SelectedGoodTill
            // and report through GoodTillCommand. Below, they also share SelectedGoodTillIndex, so
            // all three are driven from the same view-model state.
            set.BindUpdateGoodTillSegmentedControl(_segmentedControlGoodTill, v => v.SelectedGoodTill, v => v.GoodTillCommand);
            set.BindUpdateGoodTillSegmentedControl(_segmentedControlStopLossOne, v => v.SelectedGoodTill, v => v.GoodTillCommand);
            set.BindUpdateGoodTillSegmentedControl(_segmentedControlStopLossThree, v => v.SelectedGoodTill, v => v.GoodTillCommand);

            set.BindUpdateMarketDirectionSegmentedControl(_marketDirectionSuspended, v => v.MarketDirection, v => v.MarketDirectionCommand);

            set.BindUpdateSegmentedControl(_segmentedControlGoodTill, v => v.SelectedGoodTillIndex);
            set.BindUpdateSegmentedControl(_segmentedControlStopLossOne, v => v.SelectedGoodTillIndex);
            set.BindUpdateSegmentedControl(_segmentedControlStopLossThree, v => v.SelectedGoodTillIndex);

            // _ciMarketDirectionSegmentedControl toggles on SwitchPlusMinus with no command.
            // _segmetedControl pairs ChangeStatus with ChangeStatusCommand.
            set.BindToggle(_ciMarketDirectionSegmentedControl, v => v.SwitchPlusMinus);

            set.BindToggle(_segmetedControl, v => v.ChangeStatus, v => v.ChangeStatusCommand);

            // Fixed titles are set after the bindings. The indexes assume the direction and
            // left/right controls have at least two buttons and the good-till control at least
            // three.
            _ciMarketDirectionSegmentedControl.ButtonsView[0].SetTitle("BUY", UIControlState.Normal);
            _ciMarketDirectionSegmentedControl.ButtonsView[1].SetTitle("SELL", UIControlState.Normal);

            _segmetedControl.ButtonsView[0].SetTitle("Left", UIControlState.Normal);
            _segmetedControl.ButtonsView[1].SetTitle("Right", UIControlState.Normal);

            _segmentedControlGoodTill.ButtonsView[0].SetTitle("Off", UIControlState.Normal);
            _segmentedControlGoodTill.ButtonsView[1].SetTitle("Standard", UIControlState.Normal);
            _segmentedControlGoodTill.ButtonsView[2].SetTitle("Cancel", UIControlState.Normal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateButtonTitleInteractionOnRequested(object sender, MvvmCross.Base.MvxValueEventArgs<(Enum, string)> e)
        {
            // The enum value, converted by ToInt, selects which button is retitled. For example, a
            // value converting to 1 sets the second button's title to the string in Item2.
            _segmentedControlStopLossTwo.ButtonsView[e.Value.Item1.ToInt()].SetTitle(e.Value.Item2, UIControlState.Normal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
