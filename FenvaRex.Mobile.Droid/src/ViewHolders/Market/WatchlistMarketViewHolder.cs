/*
 * Shows one market row of a watchlist and its swipe menus, with each view bound through MvvmCross
 * to a WatchlistMarketPO. The content bindings (name, buy and sell prices, price states, daily
 * change, spread) are deferred by DelayBind until a data context exists, and then two label styles
 * are set. Child views are found by resource id on first access and cached in fields. The
 * SetupMenuAndBind override builds the right menu (buy, add-to, more) and the left menu (sell
 * unless the market is a knockout, add-to, more), registers every menu binding on one set, and
 * applies that set at the end.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Converters.Watchlists;
using FenvaRex.Mobile.Droid.Controls.Markets;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using Google.Android.Material.Button;
using Google.Android.Material.Divider;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using SOLRIRO.Watchlists.Application.PresentationObjects;
using Application = Android.App.Application;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    /// <summary>
    /// Row view holder for a watchlist market, adding the watchlist content bindings and both swipe
    /// menus to the base swipe-menu holder.
    /// </summary>
    public class WatchlistMarketViewHolder : MarketStatusSwipeMenuViewHolder
    {
        #region Fields

        private CiTextView _marketNameTextView;
        private CiTextView _sellPriceValueTextView;
        private CiTextView _buyPriceValueTextView;
        private MarketStatusView _marketStatusView;
        private Space _marketStatusMarginStub;
        private CiTextView _spreadTextView;
        private CiTextView _dailyChangeValueView;

        #endregion

        #region Constructor

        /// <summary>
        /// DelayBind runs Bind and then SetStyles once a data context is available, so neither runs
        /// against a holder with no bound item. The item view's id is fixed so the cell can be
        /// found by a known resource id.
        /// </summary>
        public WatchlistMarketViewHolder(View itemView, IMvxAndroidBindingContext context, ISwipeMenuAdapter swipeMenuAdapter) : base(itemView, context, swipeMenuAdapter)
        {
            this.DelayBind(() =>
            {
                Bind();
                SetStyles();
            });
            ItemView.Id = Resource.Id.watchlist_market_cell;
        }

        /// <summary>
        /// Runtime constructor that wraps an existing Java peer; it neither binds nor sets the item
        /// id.
        /// </summary>
        public WatchlistMarketViewHolder(nint handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each accessor looks its view up only once and keeps it; if the id is missing from the
        /// layout, the result is null and the lookup repeats on every access.
        /// </summary>
        protected CiTextView MarketNameTextView => _marketNameTextView ?? (_marketNameTextView = ItemView.FindViewById<CiTextView>(Resource.Id.market_name_value_text_view));
        protected CiTextView SellPriceValueTextView => _sellPriceValueTextView ?? (_sellPriceValueTextView = ItemView.FindViewById<CiTextView>(Resource.Id.sell_price_value_text_view));
        protected CiTextView BuyPriceValueTextView => _buyPriceValueTextView ?? (_buyPriceValueTextView = ItemView.FindViewById<CiTextView>(Resource.Id.buy_price_value_text_view));
        protected CiTextView SpreadTextView => _spreadTextView ?? (_spreadTextView = ItemView.FindViewById<CiTextView>(Resource.Id.spread_text_view));
        protected CiTextView DailyChangeValueView => _dailyChangeValueView ?? (_dailyChangeValueView = ItemView.FindViewById<CiTextView>(Resource.Id.daily_change_text_view));
        protected override MarketStatusView MarketStatusView => _marketStatusView ?? (_marketStatusView = ItemView.FindViewById<MarketStatusView>(Resource.Id.market_status_view));
        protected override Space MarketStatusMarginStub => _marketStatusMarginStub ?? (_marketStatusMarginStub = ItemView.FindViewById<Space>(Resource.Id.market_status_margin_stub));
        /// <summary>
        /// Null when the data context is missing or is not a WatchlistMarketPO.
        /// </summary>
        private WatchlistMarketPO MarketPO => DataContext as WatchlistMarketPO;

        #endregion

        #region Menu

        /// <summary>
        /// Builds both menus on one binding set, so none of their bindings take effect until the
        /// single Apply call below.
        /// </summary>
        protected override void SetupMenuAndBind()
        {
            MvxFluentBindingDescriptionSet<WatchlistMarketViewHolder, WatchlistMarketPO> set = this.CreateBindingSet<WatchlistMarketViewHolder, WatchlistMarketPO>();

            SetupRightMenu(set);
            SetupLeftMenu(set);

            set.Bind(this).For(vh => vh.SwipeStartedCommand).To(po => po.SwipeStartedCommand);

            // Must run after both menus are filled; bindings registered on the set are inactive
            // until applied.
            set.Apply();
        }

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<WatchlistMarketViewHolder, WatchlistMarketPO> set = this.CreateBindingSet<WatchlistMarketViewHolder, WatchlistMarketPO>();

            // market information
            set.Bind(MarketStatusView).For(v => v.DataContext).To(po => po).OneWay();
            // The name is bound one time, so later changes to NameFormatted do not reach the
            // label. The converter receives styled-text index 1 and the direction state manager.
            set.Bind(MarketNameTextView).For(v => v.FormattedText).To(po => po.NameFormatted).WithConversion<FormattedTextConverter>(new SingleValueParameter() { StyledTextIndex = 1, StateManagerType = typeof(DirectionStateManager) }).OneTime();
            // The market id becomes the content description, also set only once.
            set.Bind(MarketNameTextView).For(v => v.ContentDescription).To(po => po.MarketId).OneTime();
            // Prices use the default binding mode, so they keep updating as quotes change,
            // coloured through the price-state manager.
            set.Bind(SellPriceValueTextView).For(v => v.FormattedText).To(po => po.SellLabelFormattedText).WithConversion<FormattedTextConverter>(new SingleValueParameter() { StateManagerType = typeof(PriceStateColorStateManager) });
            set.Bind(BuyPriceValueTextView).For(v => v.FormattedText).To(po => po.BuyLabelFormattedText).WithConversion<FormattedTextConverter>(new SingleValueParameter() { StateManagerType = typeof(PriceStateColorStateManager) });

            // price states
            set.Bind(BuyPriceValueTextView).For(v => v.State).To(po => po.BuyPriceState);
            set.Bind(SellPriceValueTextView).For(v => v.State).To(po => po.SellPriceState);

            // daily change
            set.Bind(DailyChangeValueView).For(v => v.FormattedText).To(po => po.FormattedDailyChange).WithConversion<DailyChangeFormattedTextConverter>();
            // MvxVisibilityValueConverter turns ShowChange true into Visible and false into Gone,
            // so a hidden change takes no space.
            set.Bind(DailyChangeValueView).For(v => v.Visibility).To(po => po.ShowChange).WithConversion<MvxVisibilityValueConverter>();
            // The whole presentation object is the source, so the converter can derive the bottom
            // margin from any of its values.
            set.Bind(DailyChangeValueView).For(v => v.BindMarginBottom()).To(po => po).WithConversion<QuickTradingToDailyChangeMarginBottomConverter>().OneWay();

            // spreadbetting spread
            set.Bind(SpreadTextView).For(v => v.Text).To(po => po.SpreadFormatted);
            // The visibility converter gets the whole object plus a true parameter; the spread
            // text itself is bound separately.
            set.Bind(SpreadTextView).For(v => v.Visibility).To(po => po).WithConversion<QuickTradingToVisibilityConverter>(true).OneWay();

            set.Apply();
        }

        /// <summary>
        /// Adds buy, add-to and more to the right menu, in that order.
        /// </summary>
        private void SetupRightMenu(MvxFluentBindingDescriptionSet<WatchlistMarketViewHolder, WatchlistMarketPO> set)
        {
            SwipeMenuView buyMenu = GetBuyMenu(set);
            RightMenu.AddSwipeMenuItem(buyMenu);

            SwipeMenuView addToMenu = GetAddToMenu(set);
            RightMenu.AddSwipeMenuItem(addToMenu);

            SwipeMenuView moreMenu = GetMoreMenu(set);
            RightMenu.AddSwipeMenuItem(moreMenu);
        }

        private void SetupLeftMenu(MvxFluentBindingDescriptionSet<WatchlistMarketViewHolder, WatchlistMarketPO> set)
        {
            // The property pattern is false when MarketPO is null, so a holder with no context yet
            // still gets a sell item. A knockout market gets no sell item, and full swipe is
            // turned off for this side.
            if (MarketPO is { Market.IsKnockout: true })
            {
                LeftMenu.AllowFullSwipe = false;
            }
            else
            {
                var sellMenu = GetSellMenu(set);
                LeftMenu.AddSwipeMenuItem(sellMenu);
            }

            // The add-to and more builders run again for this side, so each menu gets its own
            // SwipeMenuView instances and its own bindings on the shared set.
            var addToMenu = GetAddToMenu(set);
            LeftMenu.AddSwipeMenuItem(addToMenu);

            var moreMenu = GetMoreMenu(set);
            LeftMenu.AddSwipeMenuItem(moreMenu);
        }

        /// <summary>
        /// Builds the "More" item with a shadow. Its data context is the market, not the row
        /// object, and clicking runs the row's more-menu command.
        /// </summary>
        private SwipeMenuView GetMoreMenu(MvxFluentBindingDescriptionSet<WatchlistMarketViewHolder, WatchlistMarketPO> set)
        {
            var moreMenu = new SwipeMenuView(Application.Context, Resource.Layout.general_swipe_menu_view_holder)
            {
                SwipeStyle = SwipeStyle.MoreColor,
                ShouldAddShadow = true,
                Id = Resource.Id.watchlist_market_more_menu
            };

            set.Bind(moreMenu.TitleLabel).To(vm => vm.LocalizationProvider["More"]);
            set.Bind(moreMenu).For(v => v.DataContext).To(vm => vm.Market);
            set.Bind(moreMenu).For(v => v.ClickCommand).To(vm => vm.OpenMoreMenuCommand);

            return moreMenu;
        }

        private SwipeMenuView GetAddToMenu(MvxFluentBindingDescriptionSet<WatchlistMarketViewHolder, WatchlistMarketPO> set)
        {
            var addToMenu = new SwipeMenuView(Application.Context, Resource.Layout.general_swipe_menu_view_holder)
            {
                SwipeStyle = SwipeStyle.WatchlistColor,
                ShouldAddSeparator = true,
                Id = Resource.Id.watchlist_market_add_to_watchlist_menu
            };

            // Title and command are bound one time, so they are read once when the set is applied.
            set.Bind(addToMenu.TitleLabel).To(vm => vm.LocalizationProvider["AddTo"]).OneTime();
            set.Bind(addToMenu).For(v => v.ClickCommand).To(vm => vm.AddToWatchlistSwipeMenuCommand).OneTime();

            return addToMenu;
        }

        #endregion

        #region Styles

        /// <summary>
        /// Runs after Bind inside the same delayed action, so the views already exist when styles
        /// are set.
        /// </summary>
        private void SetStyles()
        {
            MarketNameTextView.LabelStyle = LabelStyle.MarketTitleDark;
            SpreadTextView.LabelStyle = LabelStyle.QuickTradingSpreadValue;
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Static because it uses only the passed binding set. A tap runs the buy command, a full
        /// swipe runs the buy full-swipe command, and the extra text line shows AdditionalInfoText.
        /// </summary>
        private static SwipeMenuView GetBuyMenu(MvxFluentBindingDescriptionSet<WatchlistMarketViewHolder, WatchlistMarketPO> set)
        {
            var menu = new SwipeMenuView(Application.Context, Resource.Layout.general_swipe_menu_view_holder)
            {
                SwipeStyle = SwipeStyle.Buy,
                Id = Resource.Id.watchlist_market_buy_menu
            };

            set.Bind(menu.TitleLabel).To(vm => vm.LocalizationProvider["Buy"]);
            set.Bind(menu).For(v => v.ClickCommand).To(vm => vm.BuySwipeMenuCommand);
            set.Bind(menu).For(v => v.FullSwipeCommand).To(vm => vm.BuyFullSwipeCommand);
            set.Bind(menu.AdditionalTextView).To(vm => vm.AdditionalInfoText);

            return menu;
        }

        /// <summary>
        /// Mirrors the buy item with sell commands. It is used only for non-knockout markets, and
        /// shares AdditionalInfoText with the buy item.
        /// </summary>
        private static SwipeMenuView GetSellMenu(MvxFluentBindingDescriptionSet<WatchlistMarketViewHolder, WatchlistMarketPO> set)
        {
            var menu = new SwipeMenuView(Application.Context, Resource.Layout.general_swipe_menu_view_holder)
            {
                SwipeStyle = SwipeStyle.Sell,
                Id = Resource.Id.watchlist_market_sell_menu
            };

            set.Bind(menu.TitleLabel).To(vm => vm.LocalizationProvider["Sell"]);
            set.Bind(menu).For(v => v.ClickCommand).To(vm => vm.SellSwipeMenuCommand);
            set.Bind(menu).For(v => v.FullSwipeCommand).To(vm => vm.SellFullSwipeCommand);
            set.Bind(menu.AdditionalTextView).To(vm => vm.AdditionalInfoText);

            return menu;
        }

        #endregion
    }
}
