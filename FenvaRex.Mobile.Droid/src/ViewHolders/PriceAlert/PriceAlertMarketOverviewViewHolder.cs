/*
 * Shows one price alert in a markets overview list as a swipeable row, with direction, criterion,
 * price and distance labels and a delete action in each swipe menu. The constructor finds the
 * views, queues Bind until the first data context, applies theme colours and gives the row the
 * PriceAlert id. The label bindings and the swipe-menu bindings use two separate binding sets
 * against IPriceAlertPO. Bind builds one, and the SetupMenuAndBind override, a hook of
 * SwipeMenuViewHolder, builds the other. Direction and criteria reach their labels only through
 * converters, while price and distance are bound as they come.
 */
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Converters.PriceAlert;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Interfaces;
using SOLRIRO.PriceAlerts.Application.PresentationObjects.Interfaces;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.PriceAlert
{
    public class PriceAlertMarketOverviewViewHolder : SwipeMenuViewHolder
    {
        private TextView _directionLabel;
        private TextView _criterionLabel;
        private CiTextView _priceLabel;
        private TextView _distanceLabel;
        private View _separatorView;

        public PriceAlertMarketOverviewViewHolder(View itemView, IMvxAndroidBindingContext context, ISwipeMenuAdapter swipeMenuAdapter) : base(itemView, context, swipeMenuAdapter)
        {
            PrepareFields(itemView);
            this.DelayBind(Bind);
            StyleViews();
            // Every holder of this type gets the same view id, Resource.Id.PriceAlert.
            ItemView.Id = Resource.Id.PriceAlert;
        }

        protected override void SetupMenuAndBind()
        {
            MvxFluentBindingDescriptionSet<PriceAlertMarketOverviewViewHolder, IPriceAlertPO> set = this.CreateBindingSet<PriceAlertMarketOverviewViewHolder, IPriceAlertPO>();

            // The right and left menus each get their own SwipeMenuView from separate SetupMenu
            // calls, with identical bindings. The set is applied once, after both menus are added.
            SetupMenu(RightMenu, set);
            SetupMenu(LeftMenu, set);

            set.Apply();
        }

        private void PrepareFields(View itemView)
        {
            _directionLabel = itemView.FindViewById<TextView>(Resource.Id.PriceAlertDirectionLabel);
            _criterionLabel = itemView.FindViewById<TextView>(Resource.Id.PriceAlertCriterionLabel);
            _priceLabel = itemView.FindViewById<CiTextView>(Resource.Id.PriceAlertPriceLabel);
            _distanceLabel = itemView.FindViewById<TextView>(Resource.Id.PriceAlertDistanceLabel);
            _separatorView = itemView.FindViewById<View>(Resource.Id.ViewSeparator);
        }

        private void StyleViews()
        {
            ItemView.SetBackgroundColor("primaryCellBackgroundColor");
            _directionLabel.SetTextColor("inputValueTextColor");
            _criterionLabel.SetTextColor("inputValueTextColor");
            _separatorView.SetBackgroundColor("marketsSeparatorColor");
            _distanceLabel.SetTextColor("inputValueTextColor");
        }

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<PriceAlertMarketOverviewViewHolder, IPriceAlertPO> set = this.CreateBindingSet<PriceAlertMarketOverviewViewHolder, IPriceAlertPO>();
            set.Bind(_directionLabel).For(z => z.Text).To(po => po.Direction).WithConversion(new DirectionToAlertBuySellStringConverter());
            set.Bind(_criterionLabel).For(z => z.Text).To(po => po.Criteria).WithConversion(new AlertCriteriaToStringConverter());
            // The price is bound to FormattedText rather than Text, using PriceFormatted as it is.
            set.Bind(_priceLabel).For(z => z.FormattedText).To(po => po.PriceFormatted);
            set.Bind(_distanceLabel).For(z => z.Text).To(po => po.Distance);
            set.Apply();
        }

         private void SetupMenu(SwipeMenuControl menu, MvxFluentBindingDescriptionSet<PriceAlertMarketOverviewViewHolder, IPriceAlertPO> set)
        {
            // Each call builds a new menu view from the label-only layout, using the application
            // context rather than the item view's context.
            var swipeMenuView =
                new SwipeMenuView(Android.App.Application.Context, Resource.Layout.layout_swipemenu_marketsoverview_labelonly)
                {
                    SwipeStyle = SwipeStyle.MarketsOverviewWatchListItem
                };

            // The menu view's own DataContext is the whole price alert, and its title is the
            // localized Delete string.
            set.Bind(swipeMenuView).For(v => v.DataContext).To(vm => vm);
            set.Bind(swipeMenuView.TitleLabel).To(vm => vm.LocalizationProvider["Delete"]);

            // A tap and a full swipe run separate delete commands.
            set.Bind(swipeMenuView).For(v => v.ClickCommand).To(vm => vm.DeletePriceAlertSwipeMenuCommand);
            set.Bind(swipeMenuView).For(v => v.FullSwipeCommand).To(vm => vm.DeletePriceAlertFullSwipeCommand);

            menu.AddSwipeMenuItem(swipeMenuView);
        }

    }
}
