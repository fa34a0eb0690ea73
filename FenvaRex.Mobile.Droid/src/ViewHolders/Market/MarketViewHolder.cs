/*
 * Presents one market row in a list: it finds its child views on first use, binds them to the
 * row's IMarketPO data context, and builds swipe menus for each side. Binding and styling go
 * through DelayBind, so they run only once the binding context receives a data context. The swipe
 * menus are built in SetupMenuAndBind, an override of the base class. Bind and SetupMenuAndBind
 * each create their own binding set against the same data context. SetupLeftMenu reads that
 * context to decide which menu items to add.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Controls.Markets;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Core.Enums.Fonts;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Frameworks.Localization.Interfaces;
using FenvaRex.Mobile.Droid.Converters.Watchlists;
using SOLRIRO.Markets.Contracts.PresentationObjects;
using FenvaRex.Mobile.Core.ResourceAccessors.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Languages;
using System;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.ViewHolders.Base;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    public class MarketViewHolder : MarketStatusSwipeMenuViewHolder
    {
        /// <summary>
        /// Backing fields for the lazily looked-up child views. Each is reused after its first
        /// successful lookup, and a null result leaves the field empty so the lookup repeats on the
        /// next read.
        /// </summary>
        CiTextView _marketNameTextView;
        CiTextView _sellPriceValueTextView;
        CiTextView _buyPriceValueTextView;
        MarketStatusView _marketStatusView;
        Space _marketStatusMarginStub;
        CiTextView _spreadTextView;
        CiTextView _dailyChangeValueView;

        public MarketViewHolder(View itemView, IMvxAndroidBindingContext context, ISwipeMenuAdapter swipeMenuAdapter) : base(itemView, context, swipeMenuAdapter)
        {
            // DelayBind holds back Bind and SetStyles until the binding context gets a data
            // context, so the IMarketPO-typed bindings have a source; styles are applied after the
            // bindings in the same callback.
            this.DelayBind(() =>
            {
                Bind();
                SetStyles();
            });

            // Every row built by this constructor gets the same view id.
            ItemView.Id = Resource.Id.MarketItemView;
        }

        /// <summary>
        /// Used by the Xamarin.Android runtime when it wraps an existing Java peer; it does none of
        /// the binding setup or id assignment done by the other constructor.
        /// </summary>
        public MarketViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        protected CiTextView MarketNameTextView
        {
            get => _marketNameTextView ?? (_marketNameTextView = ItemView.FindViewById<CiTextView>(Resource.Id.MarketNameTextView));
        }

        protected CiTextView SellPriceValueTextView
        {
            get => _sellPriceValueTextView ?? (_sellPriceValueTextView = ItemView.FindViewById<CiTextView>(Resource.Id.SellPriceValueView));
        }

        protected CiTextView BuyPriceValueTextView
        {
            get => _buyPriceValueTextView ?? (_buyPriceValueTextView = ItemView.FindViewById<CiTextView>(Resource.Id.BuyPriceValueView));
        }

        protected CiTextView SpreadTextView
        {
            get => _spreadTextView ?? (_spreadTextView = ItemView.FindViewById<CiTextView>(Resource.Id.MarketItemSpreadView));
        }

        protected CiTextView DailyChangeValueView
        {
            get => _dailyChangeValueView ?? (_dailyChangeValueView = ItemView.FindViewById<CiTextView>(Resource.Id.marketDailyChangeValueView));
        }

        protected override MarketStatusView MarketStatusView
        {
            get => _marketStatusView ?? (_marketStatusView = ItemView.FindViewById<MarketStatusView>(Resource.Id.StatusView));
        }

        protected override Space MarketStatusMarginStub
        {
            get => _marketStatusMarginStub ?? (_marketStatusMarginStub = ItemView.FindViewById<Space>(Resource.Id.MarketStatusMarginStub));
        }

        /// <summary>
        /// Null when there is no data context or when the data context is not an IMarketPO.
        /// </summary>
        IMarketPO MarketPO => DataContext as IMarketPO;

        /// <summary>
        /// Uses a binding set separate from the one in Bind. Each menu item registers its bindings
        /// on this set, and none of them take effect until Apply at the end.
        /// </summary>
        protected override void SetupMenuAndBind()
        {
            var set = this.CreateBindingSet<MarketViewHolder, IMarketPO>();

            SetupRightMenu(set);
            SetupLeftMenu(set);
            set.Bind(this).For(vh => vh.SwipeStartedCommand).To(po => po.SwipeStartedCommand);

            set.Apply();
        }

        void Bind()
        {
            var set = this.CreateBindingSet<MarketViewHolder, IMarketPO>();

            // The status view takes the whole presentation object as its own data context, one
            // way.
            set.Bind(MarketStatusView).For(v => v.DataContext).To(po => po).OneWay();
            // Name text and content description are OneTime bindings, so later property-change
            // notifications for NameFormatted or Market.Id are not followed.
            set.Bind(MarketNameTextView).For(v => v.FormattedText).To(po => po.NameFormatted).WithConversion<FormattedTextConverter>(new SingleValueParameter
            {
                StateManagerType = typeof(DirectionStateManager),
                StyledTextIndex = 1
            }).OneTime();
            set.Bind(MarketNameTextView).For(v => v.ContentDescription).To(po => po.Market.Id).OneTime();
            // Price text and price state are bound separately: the converter uses
            // PriceStateColorStateManager for the formatted text, while BuyPriceState and
            // SellPriceState go straight to the view's State.
            set.Bind(SellPriceValueTextView).For(v => v.FormattedText)
                .To(po => po.SellLabelFormattedText).WithConversion<FormattedTextConverter>(new SingleValueParameter
                {
                    StateManagerType = typeof(PriceStateColorStateManager)
                });
            set.Bind(BuyPriceValueTextView).For(v => v.FormattedText)
                .To(po => po.BuyLabelFormattedText).WithConversion<FormattedTextConverter>(new SingleValueParameter
                {
                    StateManagerType = typeof(PriceStateColorStateManager)
                });
            set.Bind(BuyPriceValueTextView).For(v => v.State).To(po => po.BuyPriceState);
            set.Bind(SellPriceValueTextView).For(v => v.State).To(po => po.SellPriceState);
            set.Bind(DailyChangeValueView).For(v => v.FormattedText).To(po => po.FormattedDailyChange).WithConversion<DailyChangeFormattedTextConverter>();
            // MvxVisibilityValueConverter maps true to Visible and false to Gone, so a hidden
            // daily change takes no space in the row.
            set.Bind(DailyChangeValueView).For(v => v.Visibility).To(po => po.ShowChange).WithConversion<MvxVisibilityValueConverter>();
            // The source is the whole presentation object, so the converter chooses the bottom
            // margin from the object as a whole rather than from a single property.
            set.Bind(DailyChangeValueView).For(v => v.BindMarginBottom()).To(po => po).WithConversion<QuickTradingToDailyChangeMarginBottomConverter>().OneWay();
            set.Bind(SpreadTextView).For(v => v.Text).To(po => po.SpreadFormatted);

            set.Apply();
        }

        /// <summary>
        /// The right side always holds three items, in this order: buy, add-to, more.
        /// </summary>
        void SetupRightMenu(MvxFluentBindingDescriptionSet<MarketViewHolder, IMarketPO> set)
        {
            var buyMenu = GetBuyMenu(set);
            RightMenu.AddSwipeMenuItem(buyMenu);

            // GetAddToMenu and GetMoreMenu build new views on every call. The right and left menus
            // therefore each get their own instances, each with its own bindings in the same set.
            var addToMenu = GetAddToMenu(set);
            RightMenu.AddSwipeMenuItem(addToMenu);

            var moreMenu = GetMoreMenu(set);
            RightMenu.AddSwipeMenuItem(moreMenu);
        }

        void SetupLeftMenu(MvxFluentBindingDescriptionSet<MarketViewHolder, IMarketPO> set)
        {
            // The decision uses the data context present at setup. A knockout market gets no sell
            // item and full swipe turned off, which leaves add-to and more. A null context falls
            // to the else branch and gets the sell item.
            if (!(MarketPO is null) && MarketPO.Market.IsKnockout)
            {
                LeftMenu.AllowFullSwipe = false;
            }
            else
            {
                var sellMenu = GetSellMenu(set);
                LeftMenu.AddSwipeMenuItem(sellMenu);
            }

            var addToMenu = GetAddToMenu(set);
            LeftMenu.AddSwipeMenuItem(addToMenu);

            var moreMenu = GetMoreMenu(set);
            LeftMenu.AddSwipeMenuItem(moreMenu);
        }

        SwipeMenuView GetMoreMenu(MvxFluentBindingDescriptionSet<MarketViewHolder, IMarketPO> set)
        {
            var moreMenu = new SwipeMenuView(Android.App.Application.Context, Resource.Layout.asm_more_swipe_menu)
            {
                SwipeStyle = SwipeStyle.MoreMarket,
                ShouldAddShadow = true,
                Id = Resource.Id.MoreSwipeMenu
            };

            // NOTE: This is to set accessibility labels on the menu that would not otherwise be set automatically.
            set.Bind(moreMenu.TitleLabel).To(vm =>
                vm.LocalizationProvider[LocalizationKeyInfo.AccessibilityLabelSwipeMore.Key]);
            // The menu's data context is the Market, while its click command still comes from the
            // presentation object through the set.
            set.Bind(moreMenu).For(v => v.DataContext).To(vm => vm.Market);
            set.Bind(moreMenu).For(v => v.ClickCommand).To(vm => vm.OpenMoreMenuCommand);

            return moreMenu;
        }

        SwipeMenuView GetAddToMenu(MvxFluentBindingDescriptionSet<MarketViewHolder, IMarketPO> set)
        {
            var addToMenu = new SwipeMenuView(Android.App.Application.Context, Resource.Layout.asm_add_to_swipe_menu)
            {
                SwipeStyle = SwipeStyle.AddTo,
                ShouldAddSeparator = true,
                Id = Resource.Id.AddToSwipeMenu
            };
            
            // NOTE: This is to set accessibility labels on the menu that would not otherwise be set automatically.
            set.Bind(addToMenu.TitleLabel).To(vm =>
                vm.LocalizationProvider[LocalizationKeyInfo.AccessibilityLabelSwipeAddToWatchlists.Key]).OneTime();
            // Unlike the buy, sell and more menus, the add-to title and command are OneTime
            // bindings.
            set.Bind(addToMenu).For(v => v.ClickCommand).To(vm => vm.AddToWatchlistSwipeMenuCommand).OneTime();

            return addToMenu;
        }

        /// <summary>
        /// Static because it uses only the set and the new view. Buy and sell items each bind both
        /// a tap command and a separate full-swipe command.
        /// </summary>
        static SwipeMenuView GetBuyMenu(MvxFluentBindingDescriptionSet<MarketViewHolder, IMarketPO> set)
        {
            var buyMenu = new SwipeMenuView(Android.App.Application.Context, Resource.Layout.asm_buy_swipe_menu)
            {
                SwipeStyle = SwipeStyle.Buy,
                Id = Resource.Id.BuySwipeMenu
            };

            // NOTE: This is to set accessibility labels on the menu that would not otherwise be set automatically.
            set.Bind(buyMenu.TitleLabel).To(vm =>
                vm.LocalizationProvider[LocalizationKeyInfo.AccessibilityLabelSwipeBuy.Key]);
            set.Bind(buyMenu).For(v => v.ClickCommand).To(vm => vm.BuySwipeMenuCommand);
            set.Bind(buyMenu).For(v => v.FullSwipeCommand).To(vm => vm.BuyFullSwipeCommand);

            return buyMenu;
        }

        /// <summary>
        /// Mirrors GetBuyMenu with the sell layout, style, id and commands; SetupLeftMenu calls it
        /// only for non-knockout or null contexts.
        /// </summary>
        static SwipeMenuView GetSellMenu(MvxFluentBindingDescriptionSet<MarketViewHolder, IMarketPO> set)
        {
            var sellMenu = new SwipeMenuView(Android.App.Application.Context, Resource.Layout.asm_sell_swipe_menu)
            {
                SwipeStyle = SwipeStyle.Sell,
                Id = Resource.Id.SellSwipeMenu
            };

            // NOTE: This is to set accessibility labels on the menu that would not otherwise be set automatically.
            set.Bind(sellMenu.TitleLabel).To(vm =>
                vm.LocalizationProvider[LocalizationKeyInfo.AccessibilityLabelSwipeSell.Key]);
            set.Bind(sellMenu).For(v => v.ClickCommand).To(vm => vm.SellSwipeMenuCommand);
            set.Bind(sellMenu).For(v => v.FullSwipeCommand).To(vm => vm.SellFullSwipeCommand);

            return sellMenu;
        }

        /// <summary>
        /// Runs after Bind inside the DelayBind callback and reaches the views through their lazy
        /// properties.
        /// </summary>
        void SetStyles()
        {
            MarketNameTextView.LabelStyle = LabelStyle.BodyLargeBold;
            SpreadTextView.LabelStyle = LabelStyle.CaptionBold;
        }
    }
}
