/*
 * Helper shared by quick-trade row view holders that keeps a row in step with its presentation
 * object's TransactionState. When the bound state changes, it compares the state with the holder's
 * view type. On a mismatch it asks the adapter to refresh the row at its position. On layout
 * changes it records the row's height with the adapter and pins that height while a transaction is
 * in progress. It can also lay a full-size ProcessingView over the row, bound to IsProcessing, and
 * bind the quantity label. BindTransactionState and AddAndBindProcessingView are meant to run once
 * per holder, while AttachEvents and DetachEvents are paired.
 */
using Android.Text;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Core.Converters;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.StateManagers;
using FenvaRex.Mobile.Droid.Adapters.Watchlists;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Converters.Watchlists;
using FenvaRex.Mobile.Droid.Enums;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.Interfaces;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using SOLRIRO.Watchlists.Application;
using SOLRIRO.Watchlists.Application.Converters.QuickTrading;
using SOLRIRO.Watchlists.Application.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    /// <summary>
    /// Being an IMvxBindingContextOwner lets DelayBind and CreateBindingSet work on the helper
    /// itself, using the holder's binding context and data context.
    /// </summary>
    public class QuickTradeViewHolderHelper : IMvxBindingContextOwner, IQuickTradeViewHolderHelper
    {
        #region Private variables

        private readonly RecyclerView.ViewHolder _viewHolder;
        private readonly IQuickTransactionAdapter _quickTransactionAdapter;

        /// <summary>
        /// Written by the binding set up in BindTransactionState, through the TransactionState
        /// setter.
        /// </summary>
        private QuickTransactionState _transactionState;

        #endregion

        #region Constructors

        public QuickTradeViewHolderHelper(
            IMvxAndroidBindingContext bindingContext,
            IQuickTransactionAdapter adapter,
            RecyclerView.ViewHolder viewHolder)
        {
            BindingContext = bindingContext;
            _viewHolder = viewHolder;
            _quickTransactionAdapter = adapter;
        }

        #endregion

        #region IMvxBindingContextOwner

        public IMvxBindingContext BindingContext { get; set; }

        #endregion

        #region Public methods

        public QuickTransactionState TransactionState
        {
            get { return _transactionState; }
            set
            {
                // The value is stored before the check because NeedsViewRefresh reads
                // _transactionState.
                _transactionState = value;

                // No refresh happens until a data context of type IQuickTradeMarketPO is present.
                if (NeedsViewRefresh() && Item != null)
                {
                    (_quickTransactionAdapter as RecyclerView.Adapter)?.NotifyItemChanged(_viewHolder.AdapterPosition);
                }
            }
        }

        public void AttachEvents()
        {
            // Subscribes only while no transaction is running, so height tracking is off for rows
            // already showing a confirmation, result or quote.
            if (Item.TransactionState != QuickTransactionState.None)
                return;

            // Removing the handler before adding it keeps repeated calls from subscribing it
            // twice.
            _viewHolder.ItemView.LayoutChange -= ItemViewOnLayoutChange;
            _viewHolder.ItemView.LayoutChange += ItemViewOnLayoutChange;
        }

        public void DetachEvents()
        {
            _viewHolder.ItemView.LayoutChange -= ItemViewOnLayoutChange;
        }

        public void AddAndBindProcessingView()
        {
            // Only a ViewGroup can host the overlay; any other item view is left unchanged.
            var itemView = _viewHolder.ItemView as ViewGroup;
            if (itemView == null)
                return;

            var processingView = new ProcessingView(_viewHolder.ItemView.Context, BindingContext as IMvxAndroidBindingContext);
            // -1 is MatchParent, so the overlay covers the whole row in both directions.
            itemView.AddView(processingView, new ViewGroup.LayoutParams(-1, -1));
            Bind(itemView, processingView);
        }

        public void BindTransactionState()
        {
            this.DelayBind(() =>
            {
                // Each time the source value changes, the TransactionState setter runs, which may
                // trigger an adapter refresh.
                this.CreateBindingSet<QuickTradeViewHolderHelper, IQuickTradeMarketPO>()
                    .Bind(this).For(v => v.TransactionState).To(po => po.TransactionState)
                    .Apply();
            });
        }

        public void UpdateViewHeightIfNeeded()
        {
            // While a quote is in progress the current height is left as it is.
            if (((IQuoteProperties)Item).IsQuotingInProgress)
                return;

            // While a transaction is in progress, the row takes the height the adapter reports for
            // this holder. Otherwise it goes back to WrapContent and sizes to its content.
            var height = IsQuickTransactionInProgress
                ? _quickTransactionAdapter.GetViewHolderDesiredHeight(_viewHolder)
                : ViewGroup.LayoutParams.WrapContent;

            _viewHolder.ItemView.UpdateHeight(height);
        }

        #endregion

        #region Private properties

        private bool IsQuickTransactionInProgress => Item.TransactionState != QuickTransactionState.None;

        /// <summary>
        /// Null until the data context is an IQuickTradeMarketPO; the members that dereference Item
        /// assume it is set.
        /// </summary>
        private IQuickTradeMarketPO Item => BindingContext.DataContext as IQuickTradeMarketPO;

        #endregion

        #region Private methods

        private void ItemViewOnLayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            // The measured height is recorded with the adapter before any resize, so the adapter
            // can report it as the desired height later.
            _quickTransactionAdapter.SetHeightForItem(Item, _viewHolder.ItemView.Height);
            UpdateViewHeightIfNeeded();
        }

        private bool NeedsViewRefresh()
        {
            // Only these two holder types expose a ViewType. Any other holder yields null, so no
            // refresh is requested.
            var viewType = _viewHolder is QuickTradeNonSwipeViewHolder nonSwipeViewHolder
                ? nonSwipeViewHolder.ViewType
                : _viewHolder is QuickTradeMarketViewHolder marketViewHolder
                    ? marketViewHolder.ViewType
                    : (MarketViewType?)null;

            return NeedsViewRefreshInternal(viewType);
        }

        private bool NeedsViewRefreshInternal(MarketViewType? viewType)
        {
            if (!viewType.HasValue)
            {
                return false;
            }

            // Each state maps to the view type that should display it, and a mismatch means the
            // row must be redrawn. For example, ConfirmationSuccess on a QuickTradeNormal holder
            // returns true. ConfirmationReceived maps back to the normal row, and any unlisted
            // state always asks for a refresh.
            switch (_transactionState)
            {
                case QuickTransactionState.None:
                    return viewType.Value != MarketViewType.QuickTradeNormal;
                case QuickTransactionState.ConfirmationPopup:
                    return viewType.Value != MarketViewType.QuickTradeConfirmation;
                case QuickTransactionState.ConfirmationSuccess:
                    return viewType.Value != MarketViewType.QuickTradeSuccess;
                case QuickTransactionState.ConfirmationFail:
                    return viewType.Value != MarketViewType.QuickTradeFail;
                case QuickTransactionState.ConfirmationReceived:
                    return viewType.Value != MarketViewType.QuickTradeNormal;
                case QuickTransactionState.Quoting:
                    return viewType.Value != MarketViewType.QuickTradeQuote;
                default:
                    return true;
            }
        }

        private void Bind(ViewGroup parentView, ProcessingView processingView)
        {
            // The label is looked up in the row itself, so every bind below targets the row's own
            // quantity label.
            var quantityLabel = parentView.FindViewById<CiTextView>(Resource.Id.quantityLabel);

            var set = this.CreateBindingSet<QuickTradeViewHolderHelper, IQuickTradeMarketPO>();

            // The overlay is visible only while IsProcessing is true.
            set.Bind(processingView).For(v => v.Visibility).To(po => po.IsProcessing).WithConversion<MvxVisibilityValueConverter>();

            if (_viewHolder is ISwipeMenuViewHolder swipeMenuViewHolder)
            {
                // Swiping is turned off for as long as processing runs, through the inverted
                // IsProcessing value.
                set.Bind<ISwipeMenuViewHolder>(swipeMenuViewHolder).For(v => v.IsSwipingEnabled).To(po => po.IsProcessing).WithConversion<InvertedBoolConverter>();
            }

            // The quantity label's click, text, state, underline colour and visibility all come
            // from the item. Visibility is computed from the whole presentation object with false
            // as the converter parameter.
            set.Bind(quantityLabel).For(v => v.BindClick()).To(po => po.ChangeQuantityCommand)
                .Bind(quantityLabel).To(po => po.QuantityFormatted)
                .Bind(quantityLabel).For(v => v.State).To(po => po.QuantityDisplayOptions).WithConversion<MarketStateToTextStateConverter>()
                .Bind(quantityLabel).For("UnderlineColor").To(po => po.MarketStatusSummary).WithConversion(PlatformColorConverterBase<MarketStatusToQuantityUnderlineColorStateManager>.Name)
                .Bind(quantityLabel).For(v => v.Visibility).To((po) => po).WithConversion<QuickTradingToVisibilityConverter>(false)
                .Apply();
        }

        #endregion
    }
}
