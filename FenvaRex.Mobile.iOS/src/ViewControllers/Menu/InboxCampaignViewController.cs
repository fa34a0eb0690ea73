/*
 * Shows inbox campaigns in a single-section collection view and, on the first layout pass once
 * campaigns exist, scrolls to and selects the starting campaign. BeforeBinding creates a
 * ControllersCollectionViewLayout and assigns it to the outlet. Bind passes that same layout to
 * CampaignsCollectionViewSource and binds the source's list, fallback id, selection command and
 * the current and last displayed campaigns to the view model. Bind reads the layout field that
 * BeforeBinding sets, so it depends on BeforeBinding having run first. ViewDidLayoutSubviews tries
 * the initial scroll on every pass, and a flag limits it to one success.
 */
using FenvaRex.Mobile.Controls;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views.CollectionViewLayouts;
using FenvaRex.Mobile.iOS.Views.CollectionViewSources;
using Foundation;
using System;
using MvvmCross.Binding.BindingContext;
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Menu
{
    [Register("InboxCampaignViewController")]
    public class InboxCampaignViewController : DetailViewControllerBase<InboxCampaignViewModel>
    {
        /// <summary>
        /// The only section index used, so every index path built here points into section 0.
        /// </summary>
        private const int Section = 0;

        private ControllersCollectionViewLayout _controllersCollectionViewLayout;
        /// <summary>
        /// Set to true once the initial campaign has been scrolled to, and never reset, so later
        /// layout passes leave the user's scroll position alone.
        /// </summary>
        private bool _initialItemWasDisplayed;

        private UIBarButtonItem _deleteButton;

        protected override bool ShouldBindNavigationBarUnderline => false;

        [Outlet]
        private UICollectionView InboxCampaignsCollectionView { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();

            // Runs after each layout pass, when the collection view has its laid-out size, so the
            // centred scroll below lands correctly.
            DisplayInitialItemIfNeeded();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeBinding()
        {
            base.BeforeBinding();

            _controllersCollectionViewLayout = new ControllersCollectionViewLayout();
            // Both gaps between cells are 10 points.
            _controllersCollectionViewLayout.ControllerHorizontalCellSpacing = 10;
            _controllersCollectionViewLayout.ControllerVerticalCellSpacing = 10;

            InboxCampaignsCollectionView.CollectionViewLayout = _controllersCollectionViewLayout;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, InboxCampaignViewModel> set)
        {
            // The source receives the same layout instance that BeforeBinding assigned to the
            // collection view.
            var source = new CampaignsCollectionViewSource(InboxCampaignsCollectionView, _controllersCollectionViewLayout);

            using (PerformanceGuard.Check())
            {
                InboxCampaignsCollectionView.Source = source;

                // Reloaded straight after the source is assigned; the campaign list itself arrives
                // through the bindings below.
                InboxCampaignsCollectionView.ReloadData();
            }

            set.Bind(source).To(vm => vm.InboxCampaigns);
            set.Bind(source).For(v => v.FallbackCampaignId).To(vm => vm.FallbackCampaignId);
            set.Bind(source).For(v => v.SelectionChangedCommand).To(vm => vm.SelectionChangedCommand);
            // Two-way, so the campaign the source shows is written back to the view model, and
            // view model changes reach the source.
            set.Bind(source).For(v => v.CurrentlyDisplayedCampaign).To(vm => vm.CurrentlyDisplayedInboxCampaign).TwoWay();
            set.Bind(source).For(v => v.LastDisplayedCampaign).To(vm => vm.LastDisplayedInboxCampaign).TwoWay();

            set.Bind(this).For(v => v.BindableTitle).To(vm => vm.Title);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayInitialItemIfNeeded()
        {
            // Returns without setting the flag while the list is null or empty, so a later layout
            // pass retries once campaigns arrive.
            if (_initialItemWasDisplayed || ViewModel.InboxCampaigns == null || ViewModel.InboxCampaigns.Count <= 0)
            {
                return;
            }

            _initialItemWasDisplayed = true;

            var section = Section;
            int item;

            // Out-of-range starts fall back to the first item, e.g. with 5 campaigns InitialItem 3
            // gives item 3, while 5 or -1 give item 0.
            if (ViewModel.InitialItem >= 0 && ViewModel.InitialItem < ViewModel.InboxCampaigns.Count)
            {
                item = ViewModel.InitialItem;
            }
            else
            {
                item = 0;
            }

            using (var indexPath = NSIndexPath.FromItemSection(item, section))
            {
                // Scrolls without animation first; the selection then uses ScrollPosition.None so
                // it does not move the view again.
                InboxCampaignsCollectionView.ScrollToItem(indexPath, UICollectionViewScrollPosition.CenteredHorizontally, false);
                InboxCampaignsCollectionView.SelectItem(indexPath, false, UICollectionViewScrollPosition.None);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
            // Each outlet is disposed and nulled only if present, so a second call does nothing.
            if (InboxCampaignsCollectionView != null)
            {
                InboxCampaignsCollectionView.Dispose();
                InboxCampaignsCollectionView = null;
            }
        }
    }
}
