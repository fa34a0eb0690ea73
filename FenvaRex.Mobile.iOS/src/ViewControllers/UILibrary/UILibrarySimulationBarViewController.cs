/*
 * Builds a simulation bar screen for UILibrarySimulationBarViewModel. The storyboard passes a
 * container view in through the write-only Container outlet. Bind then creates the content view in
 * code, places it in that container and maps view model properties onto the content view, the
 * container and the navigation item. The outlet must be connected before Bind runs, because Bind
 * reads _container directly.
 */
using System;
using System.Runtime.CompilerServices;
using CIABase.Abstractions;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.UIInput.Tickets.PortfolioView;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    /// <summary>
    /// Showcase screen that hosts a simulation bar content view inside a storyboard container.
    /// </summary>
    [Register("UILibrarySimulationBarViewController")]
    public class UILibrarySimulationBarViewController :
        ViewControllerBase<UILibrarySimulationBarViewModel>
    {
        /// <summary>
        /// Set only by the Container outlet setter, and null until the storyboard connects it.
        /// </summary>
        private UIView _container;
        /// <summary>
        /// Holds the handler attached by the last SellBuyButton binding pass, so the next pass can
        /// detach exactly that delegate.
        /// </summary>
        private EventHandler _sellBuyTouchHandler;

        /// <summary>
        /// Write-only: the outlet stores the view and nothing reads this property back.
        /// </summary>
        [UsedImplicitly]
        [Outlet(nameof(Container))]
        private UIView Container
        {
            set
            { _container = value; }
        }

        protected override bool ShouldBindBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, UILibrarySimulationBarViewModel> set)
        {
            // A new content view is created on each Bind call.
            var content = new CiSimulationBarContentView();

            // The content view is added in code and pinned to all four edges of the container, so
            // it always fills it.
            _container.AddSubview(content);

            // These constraints can only be added after AddSubview, because UIKit needs both views
            // in the same hierarchy.
            _container.AddConstraints(
                content.AtTopOf(_container),
                content.ToLeftOf(_container),
                content.ToRightOf(_container),
                content.AtBottomOf(_container)
            );

            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.ChannelVisibilityStatus);
            // DockText is bound to the navigation item, not to the content view.
            set.BindPropertiesWithMapping(ViewModel, () => NavigationItem, v => v.DockText);
            // The title is read from ViewModel.LimitOrSideArrow when the binding applies, not from
            // the value passed in by the binding.
            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.LimitOrSideArrow, StyleBinding.Create<UILibrarySimulationBarViewModel, CiSimulationBarContentView, UILibrarySimulationBarViewModel.SimBarChannel?>(item => item.LimitOrStopControl.SetCurrentTitle(ViewModel.LimitOrSideArrow.ToString())));
            // Dock goes to the container rather than to the content view.
            set.BindPropertiesWithMapping(ViewModel, () => _container, v => v.Dock);
            // Like the LimitOrSideArrow binding, this reads ViewModel.GoodTill when it applies.
            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.GoodTill, StyleBinding.Create<UILibrarySimulationBarViewModel, CiSimulationBarContentView, UILibrarySimulationBarViewModel.SimBarChannel?>(item => item.GoodTillCancel.SetCurrentTitle(ViewModel.GoodTill.ToString())));
            // Each of the two active-state bindings gets its own mapping instance.
            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.IsLimitOrStopActive, StyleBinding.Create(new CiSimulationBarContentActiveStateMapping()));
            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.IsSideActive, StyleBinding.Create(new CiSimulationBarContentActiveStateMapping()));
            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.LimitOrStopNumber);
            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.MarketStatus);
            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.Quantity);
            // Each time this binding applies, it replaces the previous TouchUpInside handler, so
            // one tap calls Touch once.
            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.SellBuyButton, StyleBinding.Create<UILibrarySimulationBarViewModel, CiSimulationBarContentView, bool>(item => { item.LimitOrStopControl.Button.TouchUpInside -= _sellBuyTouchHandler; _sellBuyTouchHandler = (sender, e) => { item.Touch(); }; item.LimitOrStopControl.Button.TouchUpInside += _sellBuyTouchHandler; }));
            set.BindPropertiesWithMapping(ViewModel, () => content, v => v.SideArrowNumber);
        }

        /// <summary>
        /// The body is empty, so this method clears no outlet and _container keeps its reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
