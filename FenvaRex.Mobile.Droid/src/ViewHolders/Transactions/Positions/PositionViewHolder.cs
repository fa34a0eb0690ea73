/*
 * Renders one open position in the portfolio list as a swipeable row with price, market name,
 * details, profit and loss, and optional take-profit and stop-loss chips. The constructor takes
 * the PortfolioAdapter, which supplies the close label text and the flag allowing the edit action.
 * It caches child views, defers data bindings until a data context is set, then styles the
 * separator. The base class calls the SetupMenuAndBind override, which fills the right and left
 * swipe menus with close, an optional edit, and more items. All of these bind to an IPositionPO.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Web.Models;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.Converters.Portfolio;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Models.Interfaces.User;
using FenvaRex.Mobile.Core.Presentation.Presenters.Positions.Models;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Positions;
using FenvaRex.Mobile.Droid.Controls.Markets;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Positions
{
    public class PositionViewHolder : MarketStatusSwipeMenuViewHolder
    {
        protected readonly PortfolioAdapter PortfolioAdapter;

        private CiTextView _currentPriceTextView;
        private CiTextView _detailsTextView;
        private CiTextView _marketNameTextView;
        private CiTextView _pnlLabel;
        private CiTextView _takeProfitLabel;
        private CiTextView _takeProfitValue;
        private CiTextView _stopLossLabel;
        private CiTextView _stopLossValue;
        private LinearLayout _profitLossInnerLayout;
        private MarketStatusView _marketStatusView;
        private Space _marketStatusMarginStub;
        private View _separatorView;

        /// <summary>
        /// The label's integer State stores the enum. The zero value gets the inactive stroke
        /// colour; any other value gets the active colour. The setter is the target of the
        /// LimitState binding in Bind.
        /// </summary>
        public LimitStopState LimitState
        {
            get => (LimitStopState)_takeProfitLabel.State;
            set
            {
                _takeProfitLabel.State = (int)value;
                _takeProfitLabel?.SetDrawableStrokeColor(value == 0
                    ? "takeProfitAndStopLossInactiveColor"
                    : "takeProfitAndStopLossActiveColor");
            }
        }

        /// <summary>
        /// Mirrors LimitState for the stop-loss label and the StopState binding.
        /// </summary>
        public LimitStopState StopState
        {
            get => (LimitStopState)_stopLossLabel.State;
            set
            {
                _stopLossLabel.State = (int)value;
                _stopLossLabel?.SetDrawableStrokeColor(value == 0
                    ? "takeProfitAndStopLossInactiveColor"
                    : "takeProfitAndStopLossActiveColor");
            }
        }

        public PositionViewHolder(View itemView, IMvxAndroidBindingContext context, PortfolioAdapter portfolioAdapter) : base(itemView, context, portfolioAdapter)
        {
            PortfolioAdapter = portfolioAdapter;

            // AddEditMenu is copied before any menu is built, because SetupMenu reads it to decide
            // whether to add the edit item.
            SetAddEditMenu(portfolioAdapter);
            PrepareFields(itemView);
            this.DelayBind(Bind);
            StyleViews();
            // Every position row gets the same view id, independent of the layout's own root id.
            ItemView.Id = Resource.Id.v2_portfolio_item;
        }

        /// <summary>
        /// Set only by the binding in Bind. It stays null until that binding has applied, and while
        /// it is null SetupMenu leaves out the edit item.
        /// </summary>
        public IMarket Market { get; set; }

        /// <summary>
        /// JNI handle constructor used when the runtime wraps an existing Java object; it does no
        /// field lookups or bindings.
        /// </summary>
        protected PositionViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        /// <summary>
        /// Looked up lazily on first access and cached. The first access is usually the DataContext
        /// binding in Bind.
        /// </summary>
        protected override MarketStatusView MarketStatusView =>
            _marketStatusView ?? (_marketStatusView = ItemView.FindViewById<MarketStatusView>(Resource.Id.item_position_market_status_view));

        protected override Space MarketStatusMarginStub =>
            _marketStatusMarginStub ?? (_marketStatusMarginStub =
                ItemView.FindViewById<Space>(Resource.Id.item_position_market_status_extra_margin_stub));

        /// <summary>
        /// Both menus share one binding set, so all their item bindings are applied together with
        /// the swipe-start command.
        /// </summary>
        protected override void SetupMenuAndBind()
        {
            var set = this.CreateBindingSet<PositionViewHolder, IPositionPO>();
            SetupMenu(RightMenu, set);
            SetupMenu(LeftMenu, set);

            set.Bind(this).For(x => x.SwipeStartedCommand).To(po => po.SwipeStartedCommand);

            set.Apply();
        }

        /// <summary>
        /// Right and left copies get distinct ids through placement. The title is plain text from
        /// the adapter, not a binding. The item's data context is the position itself. A tap runs
        /// OpenClosePositionCommand; a full swipe runs QuickClosePositionCommand.
        /// </summary>
        protected virtual SwipeMenuView GetCloseMenu(MvxFluentBindingDescriptionSet<PositionViewHolder, IPositionPO> set, Placement placement)
        {
            var view = new SwipeMenuView(Application.Context, Resource.Layout.v2_swipe_helper_item)
            {
                SwipeStyle = Core.Enums.UILibrary.Styles.SwipeStyle.Confirm,
                Id = placement == Placement.Right? Resource.Id.item_action_close_right: Resource.Id.item_action_close_left
            };
            view.TitleLabel.Text = PortfolioAdapter.CloseLabelText;

            set.Bind(view).For(v => v.DataContext).To(vm => vm.Position);
            set.Bind(view).For(v => v.ClickCommand).To(vm => vm.OpenClosePositionCommand);
            set.Bind(view).For(v => v.FullSwipeCommand).To(vm => vm.QuickClosePositionCommand);

            return view;
        }

        /// <summary>
        /// The data context is the whole presentation object, unlike the close item, which uses
        /// only Position. The title comes from the "Edit" localization key, and a separator is
        /// drawn.
        /// </summary>
        protected virtual SwipeMenuView GetEditMenu(MvxFluentBindingDescriptionSet<PositionViewHolder, IPositionPO> set, Placement placement)
        {
            var view = new SwipeMenuView(Application.Context, Resource.Layout.v2_swipe_helper_item)
            {
                SwipeStyle = Core.Enums.UILibrary.Styles.SwipeStyle.PortfolioEdit,
                ShouldAddSeparator = true,
                Id = placement == Placement.Right? Resource.Id.item_action_edit_right: Resource.Id.item_action_edit_left
            };

            set.Bind(view).For(v => v.DataContext).To(vm => vm);
            set.Bind(view.TitleLabel).To(vm => vm.LocalizationProvider["Edit"]);
            set.Bind(view).For(v => v.ClickCommand).To(vm => vm.EditPositionCommand);

            return view;
        }

        /// <summary>
        /// The title binding is OneTime. The data context is the position's market, so the more
        /// item works against the market rather than the position.
        /// </summary>
        protected virtual SwipeMenuView GetMoreMenu(MvxFluentBindingDescriptionSet<PositionViewHolder, IPositionPO> set, Placement placement)
        {
            var view = new SwipeMenuView(Application.Context, Resource.Layout.v2_swipe_helper_item)
            {
                SwipeStyle = Core.Enums.UILibrary.Styles.SwipeStyle.More,
                ShouldAddShadow = true,
                Id = placement == Placement.Right? Resource.Id.item_action_more_right: Resource.Id.item_action_more_left
            };

            set.Bind(view.TitleLabel).To(vm => vm.LocalizationProvider["More"]).OneTime();
            set.Bind(view).For(v => v.DataContext).To(vm => vm.Position.Market);
            set.Bind(view).For(v => v.ClickCommand).To(vm => vm.OpenMoreMenuCommand);

            return view;
        }

        private void SetAddEditMenu(PortfolioAdapter portfolioAdapter)
        {
            AddEditMenu = portfolioAdapter.AddEditMenu;
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<PositionViewHolder, IPositionPO>();
            set.Bind(MarketStatusView).For(v => v.DataContext).To(po => po);
            // The price text is coloured by MarketStatusSummaryToPriceColorStateManager, passed as
            // the converter parameter. OneWay keeps it in step with price updates.
            set.Bind(_currentPriceTextView).For(v => v.FormattedText).To(po => po.CurrentPriceFormatted).WithConversion<FormattedTextConverter>(new SingleValueParameter{StateManagerType = typeof(MarketStatusSummaryToPriceColorStateManager)}).OneWay();
            // OneTime bindings read the value once; the OneWay bindings below follow property
            // changes.
            set.Bind(_marketNameTextView).For(v => v.FormattedText).To(po => po).WithConversion<MarketNamePositionsFormattedTextConverter>().OneTime();
            set.Bind(_marketNameTextView).For(v => v.ContentDescription).To(po => po.MarketId).OneTime();
            set.Bind(_detailsTextView).For(v=>v.ContentDescription).To(po => po.Position.OrderId).OneTime();
            set.Bind(_detailsTextView).For(v => v.FormattedText).To(po => po.TransactionDetails).WithConversion<PositionDetailsToFormattedTextConverter>().OneWay();

            set.Bind(_pnlLabel).For(v => v.FormattedText).To(po => po.ProfitAndLoss).OneWay();


            // The take-profit and stop-loss bindings, including the LimitState and StopState
            // setters that write to the labels, run only when the inflated layout contains this
            // container.
            if (_profitLossInnerLayout != null)
            {
                set.Bind(_profitLossInnerLayout).For(v => v.Visibility).To(vm => vm.IsTakeProfitAndStopLossVisible)
                    .WithConversion<MvxVisibilityValueConverter>();
                set.Bind(_takeProfitLabel).For(v => v.Text).To(po => po.LimitShortText);
                set.Bind(this).For(v =>v.LimitState).To(po => po.LimitState);
                set.Bind(_takeProfitValue).For(v => v.FormattedText).To(po => po.FormattedLimit);
                set.Bind(_stopLossLabel).For(v => v.Text).To(po => po.StopShortText);
                set.Bind(this).For(v => v.StopState).To(po => po.StopState);
                set.Bind(_stopLossValue).For(v => v.FormattedText).To(po => po.FormattedStop);
            }

            // Feeds Market, which SetupMenu checks when it decides whether to add the edit item.
            set.Bind(this).For(v => v.Market).To(vm => vm.Position.Market);
            set.Apply();
    
        }

        /// <summary>
        /// Item order is close, then edit when allowed, then more. Edit needs a known market that
        /// is not crypto, not an option market and not DMA, and AddEditMenu must be true. For
        /// example, a crypto market gets only close and more.
        /// </summary>
        private void SetupMenu(SwipeMenuControl menu, MvxFluentBindingDescriptionSet<PositionViewHolder, IPositionPO> set)
        {
            var closeMenu = GetCloseMenu(set, menu.Placement);
            menu.AddSwipeMenuItem(closeMenu);

            if (Market != null && !Market.IsCryptoMarket() && !Market.IsOptionMarket() && !Market.IsDMA && AddEditMenu)
            {
                var editMenu = GetEditMenu(set, menu.Placement);
                menu.AddSwipeMenuItem(editMenu);
            }
            
            var moreMenu = GetMoreMenu(set, menu.Placement);
            menu.AddSwipeMenuItem(moreMenu);
        }

        private void PrepareFields(View itemView)
        {
            _profitLossInnerLayout = itemView.FindViewById<LinearLayout>(Resource.Id.item_position_pl_values);
            _currentPriceTextView = itemView.FindViewById<CiTextView>(Resource.Id.item_position_current_price);
            _marketNameTextView = itemView.FindViewById<CiTextView>(Resource.Id.item_market);
            _detailsTextView = itemView.FindViewById<CiTextView>(Resource.Id.item_position_details);
            _pnlLabel = itemView.FindViewById<CiTextView>(Resource.Id.item_position_profit_loss);
            _takeProfitLabel = itemView.FindViewById<CiTextView>(Resource.Id.item_position_take_profit_label);
            _takeProfitValue = itemView.FindViewById<CiTextView>(Resource.Id.item_position_take_profit_value);
            _stopLossLabel = itemView.FindViewById<CiTextView>(Resource.Id.item_position_stop_loss_label);
            _stopLossValue = itemView.FindViewById<CiTextView>(Resource.Id.item_position_stop_loss_value);
            _separatorView = itemView.FindViewById<View>(Resource.Id.view_separator);
        }

        /// <summary>
        /// The separator is optional in the layout, hence the null-conditional call.
        /// </summary>
        private void StyleViews()
        {
            _separatorView?.SetBackgroundColor("underlineColor");
        }
    }
}
