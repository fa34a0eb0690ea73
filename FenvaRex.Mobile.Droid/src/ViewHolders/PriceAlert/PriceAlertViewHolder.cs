/*
 * Renders a price alert as a swipeable list row showing the market name, direction, criterion,
 * price and distance, with a delete action in both swipe menus. Construction finds the views,
 * defers Bind until the first data context, sets the separator and label colours, and gives the
 * row the PriceAlert id. Bind and the SetupMenuAndBind override each build and apply their own
 * binding set against IPriceAlertPO. A long press that does not start a swipe opens a market tool
 * for the alert's market.
 */
using System;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Converters.PriceAlert;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Interfaces;
using FenvaRex.Mobile.Core.StateManagers;
using SOLRIRO.PriceAlerts.Application.PresentationObjects;
using SOLRIRO.PriceAlerts.Application.PresentationObjects.Interfaces;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utilities;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.PriceAlert
{
    public class PriceAlertViewHolder : SwipeMenuViewHolder
    {
        #region Private fields

        private CiTextView _marketNameLabel;
        private CiTextView _directionLabel;
        private CiTextView _criterionLabel;
        private CiTextView _priceLabel;
        private CiTextView _distanceLabel;
        private View _separatorView;

        #endregion

        #region Constructors

        public PriceAlertViewHolder(View itemView, IMvxAndroidBindingContext context, ISwipeMenuAdapter swipeMenuAdapter) : base(itemView, context, swipeMenuAdapter)
        {
            PrepareFields(itemView);
            this.DelayBind(Bind);
            StyleViews();
            ItemView.Id = Resource.Id.PriceAlert;
        }

        #endregion

        #region Protected methods

        protected override void OnItemViewLongClick(object sender, EventArgs e)
        {
            // After the base handler runs, a press that has started a swipe goes no further.
            base.OnItemViewLongClick(sender, e);

            if (!IsSwipeStarted)
            {
                // The cast is to the concrete PriceAlertPO, so a data context that only implements
                // IPriceAlertPO, or a null one, skips the market tool.
                var priceAlertPO = DataContext as PriceAlertPO;
                if (priceAlertPO != null)
                {
                    QAMarketTools.ShowQAMarketTool(priceAlertPO.Market.Id);
                }
            }
        }

        protected override void SetupMenuAndBind()
        {
            MvxFluentBindingDescriptionSet<PriceAlertViewHolder, IPriceAlertPO> set = this.CreateBindingSet<PriceAlertViewHolder, IPriceAlertPO>();

            // Each menu gets its own view with the same delete bindings, and the set is applied
            // once after both are added.
            SetupMenu(RightMenu, set);
            SetupMenu(LeftMenu, set);

            set.Apply();
        }
        #endregion
        #region Private methods

        private void PrepareFields(View itemView)
        {
            _marketNameLabel = itemView.FindViewById<CiTextView>(Resource.Id.PriceAlertMarketNameLabel);
            _directionLabel = itemView.FindViewById<CiTextView>(Resource.Id.PriceAlertDirectionLabel);
            _criterionLabel = itemView.FindViewById<CiTextView>(Resource.Id.PriceAlertCriterionLabel);
            _priceLabel = itemView.FindViewById<CiTextView>(Resource.Id.PriceAlertPriceLabel);
            _distanceLabel = itemView.FindViewById<CiTextView>(Resource.Id.PriceAlertDistanceLabel);
            _separatorView = itemView.FindViewById<View>(Resource.Id.ViewSeparator);
        }

        private void StyleViews()
        {
            _directionLabel.SetTextColor("inputValueTextColor");
            _criterionLabel.SetTextColor("inputValueTextColor");
            _separatorView.SetBackgroundColor("marketsSeparatorColor");
        }

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<PriceAlertViewHolder, IPriceAlertPO> set = this.CreateBindingSet<PriceAlertViewHolder, IPriceAlertPO>();
            // The market name is converted to FormattedText with a parameter that names
            // DirectionStateManager and styled text index 1. OneTime means the name is written
            // once, and later changes to MarketNameFormatted are not pushed.
            set.Bind(_marketNameLabel).For(v => v.FormattedText).To(po => po.MarketNameFormatted).WithConversion(new Core.Converters.Common.FormattedTextConverter(), new SingleValueParameter()
            {
                StateManagerType = typeof(DirectionStateManager),
                StyledTextIndex = 1
            }).OneTime();
            // ContentDescription is set once to the market id rather than to readable text. The
            // criterion label below gets the alert id the same way.
            set.Bind(_marketNameLabel).For(v => v.ContentDescription).To(po => po.Market.Id).OneTime();

            // Direction and criteria reach their labels through converters. Unlike the OneTime
            // bindings, these update when the alert changes.
            set.Bind(_directionLabel).For(z => z.Text).To(po => po.Direction).WithConversion(new DirectionToAlertBuySellStringConverter());
            set.Bind(_criterionLabel).For(z => z.Text).To(po => po.Criteria).WithConversion(new AlertCriteriaToStringConverter());
            set.Bind(_criterionLabel).For(z => z.ContentDescription).To(po => po.AlertId).OneTime();
            set.Bind(_priceLabel).For(z => z.FormattedText).To(po => po.PriceFormatted);
            set.Bind(_distanceLabel).For(z => z.Text).To(po => po.Distance);
            set.Apply();
        }


        private void SetupMenu(SwipeMenuControl menu, MvxFluentBindingDescriptionSet<PriceAlertViewHolder, IPriceAlertPO> set)
        {
            // Each call creates a new menu view from the full markets overview layout, using the
            // application context rather than the item view's context.
            var swipeMenuView =
                new SwipeMenuView(Android.App.Application.Context, Resource.Layout.layout_swipemenu_marketsoverview)
                {
                    SwipeStyle = SwipeStyle.MarketsOverviewWatchListItem
                };

            // The menu view is bound to the whole alert and titled with the localized Delete
            // string. A tap and a full swipe run separate delete commands.
            set.Bind(swipeMenuView).For(v => v.DataContext).To(vm => vm);
            set.Bind(swipeMenuView.TitleLabel).To(vm => vm.LocalizationProvider["Delete"]);

            set.Bind(swipeMenuView).For(v => v.ClickCommand).To(vm => vm.DeletePriceAlertSwipeMenuCommand);
            set.Bind(swipeMenuView).For(v => v.FullSwipeCommand).To(vm => vm.DeletePriceAlertFullSwipeCommand);

            menu.AddSwipeMenuItem(swipeMenuView);
        }
        #endregion
    }
}
