using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using MapsterMapper;
using MvvmCross.Base;
using MvvmCross.Commands;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using System.Reactive;
using System.Reactive.Disposables;
using System.ComponentModel;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Presenters;
using FenvaRex.Mobile.Core.Services.Localisation;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces.TransactionValueStrategies;
using FenvaRex.Domain.Models.TransactionValueStrategies;
using FenvaRex.Mobile.Core.Factories.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    /// <summary>
    /// Display object for all open positions in one market. It keeps one child object per position
    /// and feeds a shared collapsing row shown when the group is folded.
    /// </summary>
    public class PositionsAggregatePO : POBase, IPositionsAggregatePO, ITransactionOptionsFormatted
    {
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly IScheduler _scheduler;

        private IDisposable _propertySubscription;

		private IPositionsAggregate _positionsAggregate;
		private IReadOnlyList<IPositionPO> _positions;

		public IPositionsAggregate PositionsAggregate
		{
			get => _positionsAggregate;
			private set { _positionsAggregate = value; }
		}
		public string MarketName { get; }
		public FormattedText FormattedTextMarketName { get; }
		public int MarketId { get; }
		public IMarket Market { get; }
		public string OrderTypeLabel { get; }
	    public IReadOnlyList<IPositionPO> Positions
	    {
		    get => _positions;
		    private set { _positions = value; }
	    }
		public int TradesCount { get; }
		public IFormattedDecimal OpenPrice { get; }
		public IFormattedDecimal Quantity { get; }
		public bool IsAssociated { get; }
		public Direction OrderDirection { get; }
		public IFormattedDecimal CurrentPrice { get; private set; }
		public FormattedText CurrentPriceFormatted { get; private set; }
		public decimal ProfitAndLossValue { get; }
		public string FormattedProfitAndLoss { get; private set; }
		public string FormattedProfitAndLossWithSign { get; private set; }
		public IPositionCollapsingItemPO CollapsingItem { get; }
		public MarketStatusSummary MarketStatusSummary { get; private set; }

		private readonly IPositionCollapsingItemPO _collapsingItem;
		private ProfitAndLossFormattedText _formattedProfitAndLoss;

		public ProfitAndLossFormattedText ProfitAndLoss
		{
			get => _formattedProfitAndLoss;
			set { SetProperty(ref _formattedProfitAndLoss, value); }
		}

		public IReadOnlyList<long> OrderIds { get; }

		public bool IsSingleDirection { get; }
		public bool IsSinglePosition { get; }
		public bool Expanded
		{
		    get => _expanded;
		    set { SetProperty(ref _expanded, value); }
		}

	    public bool Subscribed
	    {
		    get => _subscribed;
		    private set { SetProperty(ref _subscribed, value); }
	    }

		public IMvxCommand<IMarketHolder> OpenPositionMenuCommand
		{
			get => _openPositionMenuCommand;
			set { SetProperty(ref _openPositionMenuCommand, value); }
		}
		public IMvxCommand<IPOBase> CloseAggregatePositionsCommand
		{
			get => _closeAggregatePositionsCommand;
			set { SetProperty(ref _closeAggregatePositionsCommand, value); }
		}
		public IMvxAsyncCommand<IPOBase> QuickCloseAggregatePositionsCommand
		{
			get => _quickCloseAggregatePositionsCommand;
			set { SetProperty(ref _quickCloseAggregatePositionsCommand, value); }
		}
		public IMvxCommand<IPositionsAggregatePO> NavigateToPositionCommand
		{
			get => _navigateToPositionCommand;
			set { SetProperty(ref _navigateToPositionCommand, value); }
		}
	    public IMvxCommand SwipeStartedCommand
	    {
		    get => _swipeStartedCommand;
		    set { SetProperty(ref _swipeStartedCommand, value); }
	    }

		public string FormattedMarginValue { get; }
		public string LimitShortText { get; }
		public string StopShortText { get; }
		public FormattedText FormattedLimit { get; }
		public FormattedText FormattedStop { get; }
		public ITransactionDetails TransactionDetails { get; }
		public bool IsTakeProfitAndStopLossVisible { get; }

	    private bool _expanded, _subscribed;
		private IMvxCommand<IMarketHolder> _openPositionMenuCommand;
		private IMvxCommand<IPOBase> _closeAggregatePositionsCommand;
		private IMvxAsyncCommand<IPOBase> _quickCloseAggregatePositionsCommand;
		private IMvxCommand<IPositionsAggregatePO> _navigateToPositionCommand;
		private IMvxCommand _swipeStartedCommand;

        /// <summary>
        /// A null aggregate leaves every derived member unset, so Subscribe and UpdateItem must not
        /// be called on such an instance. The scheduler falls back to DefaultScheduler.Instance
        /// when none is given.
        /// </summary>
        public PositionsAggregatePO(IPositionsAggregate positionsAggregate, IMapper mapper, ITimeSpanProvider timeSpanProvider, IScheduler scheduler = null)
        {
	        _timeSpanProvider = timeSpanProvider;
            _scheduler = scheduler ?? DefaultScheduler.Instance;
            
            PositionsAggregate = positionsAggregate;

            if (PositionsAggregate == null)
                return;
            
            MarketName = PositionsAggregate.MarketName;
            FormattedTextMarketName = MarketName;
            MarketId = PositionsAggregate.MarketId;
            Market = PositionsAggregate.Market;
            OrderTypeLabel = PositionsAggregate.OrderTypeLabel;
            // Children are sorted by creation time, with order id breaking ties, so equal
            // timestamps still give a stable row order.
            Positions = PositionsAggregate.Positions
                .Select(p => new CollapsiblePositionPO(mapper.Map<IPosition, PositionPO>(p), _timeSpanProvider))
                .OrderBy(p => p.DateTimeUtcCreated)
                .ThenBy(p => p.OrderId)
                .ToList();

            TradesCount = PositionsAggregate.TradesCount;
            OpenPrice = PositionsAggregate.OpenPrice;
            Quantity = PositionsAggregate.Quantity;
            IsAssociated = PositionsAggregate.IsAssociated;
            // The group's direction is taken from its first position. First() throws if the
            // aggregate holds no positions.
            OrderDirection = PositionsAggregate.Positions.Select(p => p.Direction).First();

            OrderIds = PositionsAggregate.Positions.Select(p => p.OrderId).ToList();

            IsSingleDirection = PositionsAggregate.IsSingleDirection;
            IsSinglePosition = PositionsAggregate.IsSinglePosition;

			_collapsingItem = mapper.Map<IPositionWithExposureItem, PositionCollapsingItemPO>(PositionsAggregate);

	        _collapsingItem.CollapsedItemsCount = Positions.Count;
	        _collapsingItem.Direction = OrderDirection;
			_collapsingItem.QuantityFormatted = Quantity;
			_collapsingItem.FormattedBookCost = new FormattedPrice(PositionsAggregate.TradeBookCost);
			_collapsingItem.FormattedMarketValue = new FormattedPrice(PositionsAggregate.TradeMarketValue);
			_collapsingItem.PriceMoveFormatted = new FormattedPrice(PositionsAggregate.PriceMove);
			_collapsingItem.StopButtonText = new FormattedText(IsInvalid() ? Resources.stop_or_limit_is_invalid : Resources.stop_or_limit);

			// Missing margin is shown as zero. The formatted value is then rebuilt with the margin
			// label and the same rounding and decimal places.
			var formattedMargin = new FormattedCurrency(PositionsAggregate.TradeMargin ?? 0);

			_collapsingItem.MarginFormatted = new FormattedCurrency(formattedMargin.SanitizedDecimalForCalculation, formattedMargin.DecimalPlaces, formattedMargin.RoundingMode, formattedMargin.FormattedDecimalString, formattedMargin.PreRoundedValue, Resources.margin);

			// With no market, the current price falls back to FormattedPrice.Empty rather than
			// null.
			CurrentPrice = PositionsAggregate.Market != null ? PriceDirectionHelper.DirectionalPrice(PositionsAggregate.Market.MarketData, OrderDirection) : FormattedPrice.Empty;
			CurrentPriceFormatted = new FormattedText(CurrentPrice != null? CurrentPrice.Formatted: string.Empty);

            ProfitAndLossValue = PositionsAggregate.ProfitAndLoss ?? 0m;
			// Missing profit and loss shows as an empty string, while ProfitAndLossValue reads as
			// zero.
			FormattedProfitAndLoss = PositionsAggregate.ProfitAndLoss != null? new FormattedCurrency(PositionsAggregate.ProfitAndLoss ?? 0).Formatted: "";
			FormattedProfitAndLossWithSign = PositionsAggregate.ProfitAndLoss != null? new FormattedCurrency(PositionsAggregate.ProfitAndLoss ?? 0).FormattedWithSign: "";
			CollapsingItem = _collapsingItem;
			MarketStatusSummary = PositionsAggregate.Market?.StatusSummary ?? MarketStatusSummary.NotTraded;

	        // Subscribes the children built above. On entry Positions and the new list are the
	        // same objects, so each child is unsubscribed and then subscribed again.
	        UpdatePositions(Positions);
        }

	    /// <summary>
	    /// Merges a fresh aggregate by order id. Known positions are updated in place so their
	    /// bindings survive, and unknown ones are appended. Positions missing from newItem are
	    /// never removed here.
	    /// </summary>
	    public void UpdateItem(IPositionsAggregatePO newItem)
	    {
		    var positions = newItem.Positions.ToList();

		    foreach (var newPosition in positions)
		    {
                var cachedPO = Positions.FirstOrDefault(p => p.OrderId == newPosition.OrderId);

			    if (cachedPO == null)
			    {
                    var newList = Positions.ToList();
				    newList.Add(newPosition);

                    // Each addition rebuilds the list and resubscribes every child, so n new
                    // positions cost n rebuilds.
                    UpdatePositions(newList);
                    continue;
			    }

			    cachedPO.UpdateProperties(newPosition);
		    }

		    // The aggregate must be replaced before UpdateProperties, which reads all its values
		    // from it.
		    PositionsAggregate = newItem.PositionsAggregate;

		    // Quantity, OpenPrice and TradesCount are fixed at construction, so they keep their
		    // first values after an update.
		    UpdateProperties();
	    }

	    /// <summary>
	    /// Idempotent. Once the property watcher exists, it is reused on later calls instead of
	    /// being built again.
	    /// </summary>
	    public void Subscribe()
		{
		    if (_subscribed)
			    return;

			_subscribed = true;
			
		    // Returning here also skips the market data subscription. This happens when Subscribe
		    // runs while a watcher is still alive.
		    if (_propertySubscription != null)
			    return;

		    //background thread monitors
            _propertySubscription = Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                    e => PropertyChanged += e,
                    e => PropertyChanged -= e)
                .Where(m => InterestingProperties.Contains(m.EventArgs.PropertyName))
                .Throttle(TimeSpan.FromMilliseconds(ThrottleMs))
                .Subscribe(m => OnPropertyChanged(() => CollapsingItem), _scheduler.ExceptionHandler());
            
		    // Needs a non-null Market. Adding the subscription to CompositeDisposable lets
		    // Unsubscribe release it with Clear.
		    var propertyChangedSub = PositionsAggregate.Market.SubscribeMarketData().Subscribe();
		    var newSub = new CompositeDisposable(propertyChangedSub);
		    newSub.DisposeWith(CompositeDisposable);
	    }

		/// <summary>
		/// Clears all disposables and drops the throttled watcher, so the next Subscribe builds
		/// both again.
		/// </summary>
		public void Unsubscribe()
		{
			if (_subscribed == false)
				return;

			_subscribed = false;
			// Clear disposes the items but keeps the container usable for a later Subscribe.
			CompositeDisposable.Clear();
			_propertySubscription?.Dispose();
			_propertySubscription = null;
		}

	    /// <summary>
	    /// Refreshes the derived display values from the current aggregate. Market.Name is read
	    /// without a null check, while the lines below allow a null Market.
	    /// </summary>
	    private void UpdateProperties()
	    {
		    _collapsingItem.CollapsedItemsCount = Positions.Count;
		    _collapsingItem.MarketName = new FormattedText(PositionsAggregate.Market.Name);
		    _collapsingItem.OrderTypeLabel = new FormattedText(PositionsAggregate.OrderTypeLabel);
		    _collapsingItem.QuantityFormatted = Quantity;

		    var formattedMargin = new FormattedCurrency(PositionsAggregate.TradeMargin ?? 0);

		    _collapsingItem.MarginFormatted = new FormattedCurrency(formattedMargin.SanitizedDecimalForCalculation, formattedMargin.DecimalPlaces, formattedMargin.RoundingMode, formattedMargin.FormattedDecimalString, formattedMargin.PreRoundedValue, Resources.margin);
		    _collapsingItem.FormattedBookCost = new FormattedPrice(PositionsAggregate.TradeBookCost);
		    _collapsingItem.FormattedMarketValue = new FormattedPrice(PositionsAggregate.TradeMarketValue);
		    _collapsingItem.PriceMoveFormatted = new FormattedPrice(PositionsAggregate.PriceMove);

		    CurrentPrice = PositionsAggregate.Market != null ? PriceDirectionHelper.DirectionalPrice(PositionsAggregate.Market.MarketData, OrderDirection) : FormattedPrice.Empty;
		    CurrentPriceFormatted = new FormattedText(CurrentPrice != null ? CurrentPrice.Formatted : string.Empty);

		    // Setting ProfitAndLoss raises change notification, while the other recomputed values
		    // here do not.
		    ProfitAndLoss = new ProfitAndLossFormattedText(
			    new FormattedCurrency(PositionsAggregate.ProfitAndLoss ?? 0).Formatted,
			    new FormattedPercentage(PositionsAggregate.ProfitAndLossPercentage ?? 0).Formatted);
		    FormattedProfitAndLoss = PositionsAggregate.ProfitAndLoss != null ? new FormattedCurrency(PositionsAggregate.ProfitAndLoss ?? 0).Formatted : "";
		    FormattedProfitAndLossWithSign = PositionsAggregate.ProfitAndLoss != null ? new FormattedCurrency(PositionsAggregate.ProfitAndLoss ?? 0).FormattedWithSign : "";
		    MarketStatusSummary = PositionsAggregate.Market?.StatusSummary ?? MarketStatusSummary.NotTraded;
	    }

	    /// <summary>
	    /// Children of the old list are unsubscribed before the swap and children of the new list
	    /// subscribed after, so no child keeps a live feed once it leaves the list.
	    /// </summary>
	    private void UpdatePositions(IReadOnlyList<IPositionPO> positions)
	    {
		    Positions.ForEach(p => p.SubscribeUnsubscribe(false));

            // Setting the list to null first means a reader between these lines sees null rather
            // than the old list.
            Positions = null;
            Positions = positions.ToList();

            Positions.ForEach(p => p.SubscribeUnsubscribe(true));

            //fire off property changed if something was added, removed, clear. Expanded views need to update.
            OnPropertyChanged(nameof(Positions));
	    }
    }
}
