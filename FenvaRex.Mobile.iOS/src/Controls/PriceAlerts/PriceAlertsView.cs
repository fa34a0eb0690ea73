/*
 * Builds the price alerts screen view from a nib and binds it to a PriceAlertsViewModel: an
 * empty-state view, a table, and a header with market and distance labels. Each constructor makes
 * the view its own accessibility element, adds the nib content and sets the empty state's reload
 * title. The bindings connect two header constraints and the two labels to view-model values, and
 * Resume delegates to RebindPriceAlertCellsOnTheScreen.
 */
using System;

using FenvaRex.Mobile.iOS.Constants;
using FenvaRex.Mobile.iOS.Styles;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using FenvaRex.Mobile.iOS.ViewControllers.PriceAlerts;
using FenvaRex.Mobile.iOS.Views;

using Foundation;

using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;

using UIKit;

namespace FenvaRex.Mobile.iOS.Controls.PriceAlerts
{
    [Register(nameof(PriceAlertsView))]
    public partial class PriceAlertsView : CiViewBase, ISubscribedTableViewHolder
    {
        public PriceAlertsView(IntPtr handle) : base(handle)
        {
            Initialize();
        }

        public PriceAlertsView()
        {
            Initialize();
        }

        #region Outlets
        [Outlet]
        private CiLabel DistanceLabel { get; set; }

        [Outlet]
        private UIView HeaderContainerView { get; set; }

        [Outlet]
        private UIView HeaderSeparatorView { get; set; }

        [Outlet]
        private CiLabel MarketLabel { get; set; }

        [Outlet]
        private EmptyStateView PriceAlertsEmptyStateView { get; set; }

        [Outlet]
        private UITableView PriceAlertsTableView { get; set; }

        [Outlet]
        private NSLayoutConstraint TableViewHeaderConstraint { get; set; }

        [Outlet]
        private NSLayoutConstraint ZeroHeaderHeightConstraint { get; set; }
        #endregion

        public override void SetColors()
        {
            base.SetColors();

            HeaderContainerView.BackgroundColor = ColorCalculator.Colors.APP_WHITE_COLOR;
            HeaderSeparatorView.BackgroundColor = ColorCalculator.Colors.APP_CELL_DISABLED_SEPARATOR_COLOR;
            BackgroundColor = ColorCalculator.Colors.APP_SELECTED_VIEW_COLOR;
        }

        public override void ApplyStyle(bool animate = false)
        {
            base.ApplyStyle();

            // Both labels are styled only when both are present; if either has been released,
            // neither is styled.
            if (DistanceLabel != null && MarketLabel != null)
            {
                DistanceLabel.ApplyStyle(animate);
                MarketLabel.ApplyStyle(animate);
            }
        }

        public void Resume() => RebindPriceAlertCellsOnTheScreen();

        private void AssignOneTimeValues()
        {
            // AccessibilityElement is this view itself, set in Initialize, so the label and
            // identifier land on the root view.
            AccessibilityElement.AccessibilityLabel = PriceAlertsScreen.PriceAlertsScreenRootView;
            AccessibilityElement.AccessibilityIdentifier = PriceAlertsScreen.PriceAlertsScreenRootView;
        }

        private void Initialize()
        {
            AccessibilityElement = this;
            AddSubview(this.CreateFromNib());

            // This line runs after the nib load because the empty-state view is an outlet that the
            // load fills in.
            PriceAlertsEmptyStateView.LoadButtonTitle(ResxLabels.List_NoData_Reload);
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<PriceAlertsView, PriceAlertsViewModel>();

            // The empty-state view adds its own bindings to this same set, so the single Apply
            // below activates them together with the rest.
            PriceAlertsEmptyStateView.BindFluentSetWithOriginalBindings(set);
            PriceAlertsEmptyStateView.PrepareForContentSizeAnimation();

            // With no For call, each of these bindings uses the target's default binding property.
            set.Bind(TableViewHeaderConstraint)
            .To(vm => vm.TableViewHeaderConstraint);

            set.Bind(ZeroHeaderHeightConstraint)
            .To(vm => vm.ZeroHeaderHeightConstraint);

            set.Bind(MarketLabel)
            .To(vm => vm.MarketLabel);

            set.Bind(DistanceLabel)
            .To(vm => vm.DistanceLabel);

            set.Apply();
        }

        #region Release Outlets
        /// <summary>
        /// Disposes each outlet and sets it to null, so a repeated call skips outlets already
        /// released.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (PriceAlertsTableView != null)
            {
                PriceAlertsTableView.Dispose();
                PriceAlertsTableView = null;
            }

            if (PriceAlertsEmptyStateView != null)
            {
                PriceAlertsEmptyStateView.Dispose();
                PriceAlertsEmptyStateView = null;
            }

            if (MarketLabel != null)
            {
                MarketLabel.Dispose();
                MarketLabel = null;
            }

            if (DistanceLabel != null)
            {
                DistanceLabel.Dispose();
                DistanceLabel = null;
            }

            if (HeaderContainerView != null)
            {
                HeaderContainerView.Dispose();
                HeaderContainerView = null;
            }

            if (HeaderSeparatorView != null)
            {
                HeaderSeparatorView.Dispose();
                HeaderSeparatorView = null;
            }

            if (TableViewHeaderConstraint != null)
            {
                TableViewHeaderConstraint.Dispose();
                TableViewHeaderConstraint = null;
            }

            if (ZeroHeaderHeightConstraint != null)
            {
                ZeroHeaderHeightConstraint.Dispose();
                ZeroHeaderHeightConstraint = null;
            }
        }
        #endregion
    }
}
