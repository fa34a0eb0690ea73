/*
 * Drives one list row that shows an aggregate of positions: the constructor looks up the child
 * views, tints the netted background layers and defers all data bindings with DelayBind until a
 * data context exists. InitializeFields must run before SetupColors and Bind, because both read
 * the fields it fills. SetupMenuAndBind fills the right and left swipe menus with close, edit and
 * more items from a single binding set. The Market property, filled by binding, is shared state
 * that SetupMenu reads to decide whether an edit item is added.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Portfolio;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Adapters.Transactions.Positions;
using FenvaRex.Mobile.Droid.Controls.Markets;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Converters;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.ViewHolders.Transactions.Positions
{
    public class PositionsAggregateViewHolder : MarketStatusSwipeMenuViewHolder
    {
        /// <summary>
        /// Supplies HideCloseButton and CloseLabelText to the swipe menus; it is also passed to the
        /// base constructor.
        /// </summary>
        private readonly PortfolioAdapter _portfolioAdapter;
        private MarketStatusView _marketStatusView;
        private Space _marketStatusMarginStub;
        private LinearLayout _profitLossInnerLayout;
        private CiTextView _stopLossValueTextView;
        private CiTextView _stopLossLabelTextView;
        private CiTextView _takeProfitValueTextView;
        private CiTextView _takeProfitLabelTextView;
        private CiTextView _currentPriceTextView;
        private CiTextView _marketNameTextView;
        private CiTextView _detailsLabel;
        private CiTextView _pnlLabel;
        private View _nettedBottomView;
        private View _separator;
        /// <summary>
        /// These six fields stay null when the netted view's background is not a LayerDrawable or
        /// when a layer is not a GradientDrawable.
        /// </summary>
        private GradientDrawable _nettedOutBlock1;
        private GradientDrawable _nettedOutBlock2;
        private GradientDrawable _nettedInnerBlock1;
        private GradientDrawable _nettedInnerBlock2;
        private GradientDrawable _nettedFrameStroke;
        private GradientDrawable _nettedFrameBackground;
        
        /// <summary>
        /// The order matters: SetupColors dereferences the label views without null checks, so
        /// InitializeFields must have found them first.
        /// </summary>
        public PositionsAggregateViewHolder(View itemView, IMvxAndroidBindingContext context, PortfolioAdapter portfolioAdapter)
            : base(itemView, context, portfolioAdapter)
        {
            _portfolioAdapter = portfolioAdapter;
            InitializeFields(itemView);
            SetupColors();
            Bind(itemView);
            ItemView.Id = Resource.Id.positions_aggregate_item;
        }
        
        /// <summary>
        /// Filled by the binding to PositionsAggregate.Market. If it is still null when SetupMenu
        /// runs, no edit item is added.
        /// </summary>
        public IMarket Market { get; set; }

        /// <summary>
        /// Runtime handle constructor: it skips the view lookups, so every field set in
        /// InitializeFields stays null here.
        /// </summary>
        public PositionsAggregateViewHolder(nint handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        /// <summary>
        /// The lookup result is cached with ??=. A null result is not cached, so the lookup repeats
        /// on the next access.
        /// </summary>
        protected override MarketStatusView MarketStatusView => _marketStatusView ??= ItemView.FindViewById<MarketStatusView>(Resource.Id.marketStatus);

        protected override Space MarketStatusMarginStub => _marketStatusMarginStub ??= ItemView.FindViewById<Space>(Resource.Id.marketStatusMarginStub);

        /// <summary>
        /// Subclasses return true to allow the edit item. With the default false, SetupMenu never
        /// adds it.
        /// </summary>
        protected virtual bool AddEditMenu => false;

        /// <summary>
        /// Both menus share one binding set, and Apply runs only after every menu item and the
        /// swipe command are bound. The right menu is filled before the left.
        /// </summary>
        protected override void SetupMenuAndBind()
        {
            var set = this.CreateBindingSet<PositionsAggregateViewHolder, IPositionsAggregatePO>();
            
            SetupMenu(RightMenu, set);            
            SetupMenu(LeftMenu, set);
            
            set.Bind(this)
                .For(x => x.SwipeStartedCommand)
                .To(po => po.SwipeStartedCommand);
            
            set.Apply();
        }

        /// <summary>
        /// Placement only picks the view id, so the left and right copies of the item get distinct
        /// ids.
        /// </summary>
        protected virtual SwipeMenuView GetEditMenu(MvxFluentBindingDescriptionSet<PositionsAggregateViewHolder, IPositionsAggregatePO> set, Placement placement)
        {
            var editMenu = new SwipeMenuView(Android.App.Application.Context, Resource.Style.PositionSwipeStyle)
            {
                SwipeStyle = SwipeStyle.Action,
                ShouldAddSeparator = true,
                Id = placement == Placement.Left ? Resource.Id.editLeft :  Resource.Id.editRight,
            };
            
            set.Bind(editMenu).For(v => v.DataContext).To(vm => vm.PositionsAggregate);
            // The title comes through the localization indexer with the key "Edit" rather than a
            // fixed string.
            set.Bind(editMenu.TitleLabel).To(vm => vm.LocalizationProvider["Edit"]);
            set.Bind(editMenu).For(v => v.ClickCommand).To(vm => vm.NavigateToPositionCommand);

            return editMenu;
        }
        
        private void Bind(View itemView)
        {
            // The body runs once a data context is available, not during construction. That is why
            // the views must already be found.
            this.DelayBind(() => {
                var set = this.CreateBindingSet<PositionsAggregateViewHolder, IPositionsAggregatePO>();
                
                set.Bind(_currentPriceTextView)
                    .For(v => v.FormattedText)
                    .To(po => po.CurrentPriceFormatted)
                    .WithConversion<FormattedTextConverter>(new SingleValueParameter{ StateManagerType = typeof(MarketStatusSummaryToPriceColorStateManager) });
                
                // Market name and id are OneTime bindings, so property change notifications do not
                // refresh them.
                set.Bind(_marketNameTextView)
                    .For(v => v.FormattedText)
                    .To(po => po.FormattedTextMarketName)
                    .WithConversion<FormattedTextConverter>(new SingleValueParameter{ StateManagerType = typeof(DirectionStateManager), StyledTextIndex = 1})
                    .OneTime();
                
                set.Bind(_marketNameTextView)
                    .For(v => v.ContentDescription)
                    .To(po => po.MarketId)
                    .OneTime();
                
                set.Bind(_detailsLabel)
                    .For(v => v.FormattedText)
                    .To(po => po.TransactionDetails)
                    .WithConversion<PositionDetailsAggregateToFormattedTextConverter>()
                    .OneWay();

                // Only the first entry of OrderIds is used as the details label's content
                // description.
                set.Bind(_detailsLabel)
                    .For(v => v.ContentDescription)
                    .To(po => po.OrderIds[0])
                    .OneTime();
                
                set.Bind(_pnlLabel)
                    .For(v => v.FormattedText)
                    .To(po => po.ProfitAndLoss);

                // The visibility converter maps true to Visible and false to Gone, hiding the take
                // profit and stop loss block.
                set.Bind(_profitLossInnerLayout)
                    .For(v => v.Visibility)
                    .To(vm => vm.IsTakeProfitAndStopLossVisible)
                    .WithConversion<MvxVisibilityValueConverter>();

                set.Bind(_takeProfitLabelTextView)
                    .For(v => v.Text)
                    .To(po => po.LimitShortText)
                    .OneWay();

                set.Bind(_takeProfitValueTextView)
                    .For(v => v.FormattedText)
                    .To(po => po.FormattedLimit);

                set.Bind(_stopLossLabelTextView)
                    .For(v => v.Text)
                    .To(po => po.StopShortText)
                    .OneWay();

                set.Bind(_stopLossValueTextView)
                    .For(v => v.FormattedText)
                    .To(po => po.FormattedStop);

                // Pushes the aggregate's market into this holder so SetupMenu can check the market
                // type.
                set.Bind(this).For(v => v.Market).To(vm => vm.PositionsAggregate.Market);
                
                set.Apply();
            });
        }
        
        /// <summary>
        /// Items are added in a fixed order: close, then edit, then more, and more is always added.
        /// For example, with HideCloseButton true and AddEditMenu false, the menu holds only the
        /// more item.
        /// </summary>
        private void SetupMenu(SwipeMenuControl menu, MvxFluentBindingDescriptionSet<PositionsAggregateViewHolder, IPositionsAggregatePO> set)
        {
            if (!_portfolioAdapter.HideCloseButton)
            {
                var closeMenu = GetCloseMenu(set, menu.Placement);
                menu.AddSwipeMenuItem(closeMenu);
            }

            // The null check comes first so that, through short-circuiting, IsDMA and the
            // extension checks never run on a null Market. Crypto, option and DMA markets never
            // get the edit item.
            if (Market != null && !Market.IsCryptoMarket() && !Market.IsOptionMarket() && !Market.IsDMA && AddEditMenu)
            {
                var editMenu = GetEditMenu(set, menu.Placement);
                menu.AddSwipeMenuItem(editMenu);
            }

            var moreMenu = GetMoreMenu(set, menu.Placement);
            menu.AddSwipeMenuItem(moreMenu);
        }
        
        /// <summary>
        /// The close item uses the destructive style. Its title comes straight from the adapter
        /// rather than a binding.
        /// </summary>
        private SwipeMenuView GetCloseMenu(MvxFluentBindingDescriptionSet<PositionsAggregateViewHolder, IPositionsAggregatePO> set, Placement placement)
        {
            var closeMenu = new SwipeMenuView(Android.App.Application.Context, Resource.Style.PositionSwipeStyle)
            {
                SwipeStyle = SwipeStyle.Destructive,
                Id = placement == Placement.Left ? Resource.Id.closeLeft :  Resource.Id.closeRight,
            };
            closeMenu.TitleLabel.Text = _portfolioAdapter.CloseLabelText;
            set.Bind(closeMenu).For(v => v.DataContext).To(vm => vm.PositionsAggregate);
            set.Bind(closeMenu).For(v => v.ClickCommand).To(vm => vm.CloseAggregatePositionsCommand);
            // A tap runs the close command, while a full swipe runs the quick close command
            // instead.
            set.Bind(closeMenu).For(v => v.FullSwipeCommand).To(vm => vm.QuickCloseAggregatePositionsCommand);

            return closeMenu;
        }
        
        /// <summary>
        /// Unlike the close and edit items, this item's DataContext is the market itself rather
        /// than the aggregate, and it draws a shadow.
        /// </summary>
        private SwipeMenuView GetMoreMenu(MvxFluentBindingDescriptionSet<PositionsAggregateViewHolder, IPositionsAggregatePO> set, Placement placement)
        {
            var moreMenu = new SwipeMenuView(Android.App.Application.Context, Resource.Style.PositionSwipeStyle)
            {
                SwipeStyle = SwipeStyle.Normal,
                ShouldAddShadow = true,
                Id = placement == Placement.Left ? Resource.Id.moreLeft :  Resource.Id.moreRight,
            };
            
            // Its click command is still taken from the row's data context, so the menu command
            // and the item's DataContext come from different objects.
            set.Bind(moreMenu).For(v => v.DataContext).To(vm => vm.PositionsAggregate.Market);
            set.Bind(moreMenu.TitleLabel).To(vm => vm.LocalizationProvider["More"]);
            set.Bind(moreMenu).For(v => v.ClickCommand).To(vm => vm.OpenPositionMenuCommand);

            return moreMenu;
        }

        /// <summary>
        /// The string arguments are color keys handed to the extension methods. The drawables use
        /// ?. because they may be missing, but the two label views are assumed present.
        /// </summary>
        private void SetupColors()
        {
            _nettedOutBlock1?.SetColor("underlineColor");
            _nettedOutBlock2?.SetColor("underlineColor");
            _nettedInnerBlock1?.SetColor("primaryBackgroundColor");
            _nettedInnerBlock2?.SetColor("primaryBackgroundColor");
            _nettedFrameStroke?.SetColor("underlineColor");
            _nettedFrameBackground?.SetColor("tertiaryBackgroundColor");
            _separator?.SetBackgroundColor("underlineColor");
            _takeProfitLabelTextView.SetDrawableStrokeColor("lowEmphasisTextColor");
            _stopLossLabelTextView.SetDrawableStrokeColor("lowEmphasisTextColor");
        }

        /// <summary>
        /// Fills the view fields from the row layout. The drawable fields are filled only when the
        /// netted view has a layered background.
        /// </summary>
        private void InitializeFields(View itemView)
        {
            _nettedBottomView = itemView.FindViewById<View>(Resource.Id.nettedBottomView);
            _profitLossInnerLayout = itemView.FindViewById<LinearLayout>(Resource.Id.profitLossInnerLayout);
            _stopLossValueTextView = itemView.FindViewById<CiTextView>(Resource.Id.stopLossValueTextView);
            _stopLossLabelTextView = itemView.FindViewById<CiTextView>(Resource.Id.stopLossLabelTextView);
            _takeProfitValueTextView = itemView.FindViewById<CiTextView>(Resource.Id.takeProfitValueTextView);
            _takeProfitLabelTextView = itemView.FindViewById<CiTextView>(Resource.Id.takeProfitLabelTextView);
            _currentPriceTextView = itemView.FindViewById<CiTextView>(Resource.Id.currentPriceTextView);
            _marketNameTextView = itemView.FindViewById<CiTextView>(Resource.Id.marketNameTextView);
            _detailsLabel = itemView.FindViewById<CiTextView>(Resource.Id.detailsLabel);
            _pnlLabel = itemView.FindViewById<CiTextView>(Resource.Id.pnlLabel);
            _separator = itemView.FindViewById<View>(Resource.Id.separator);

            // This also returns when the netted view is missing. In both cases the drawable fields
            // stay null, which SetupColors tolerates.
            if (_nettedBottomView?.Background is not LayerDrawable nettedBottomViewBackground)
            {
                return;
            }

            // The as cast yields null when a layer id is absent or the layer is another drawable
            // type.
            _nettedOutBlock1 = nettedBottomViewBackground.FindDrawableByLayerId(Resource.Id.netted_out_block1) as GradientDrawable;
            _nettedOutBlock2 = nettedBottomViewBackground.FindDrawableByLayerId(Resource.Id.netted_out_block2) as GradientDrawable;
            _nettedInnerBlock1 = nettedBottomViewBackground.FindDrawableByLayerId(Resource.Id.netted_inner_block1) as GradientDrawable;
            _nettedInnerBlock2 = nettedBottomViewBackground.FindDrawableByLayerId(Resource.Id.netted_inner_block2) as GradientDrawable;
            _nettedFrameStroke = nettedBottomViewBackground.FindDrawableByLayerId(Resource.Id.netted_frame_stroke) as GradientDrawable;
            _nettedFrameBackground = nettedBottomViewBackground.FindDrawableByLayerId(Resource.Id.netted_frame_background) as GradientDrawable;
        }
    }
}
