/*
 * Presents one market's aggregate of open positions as a list row. The constructor copies values
 * from an IPositionsAggregate and maps each IPosition to a PositionPO, sorted by creation time and
 * then order id. UpdateItem merges a newer row into this one. Matching order ids are updated in
 * place, unseen ones are appended, the aggregate is swapped, and UpdateProperties recomputes
 * price, P&L and market status. Subscribe connects the aggregate's change events to
 * UpdateProperties and starts a throttled stream that re-announces CollapsingItem. Unsubscribe
 * undoes both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization;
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
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    public class PositionsAggregatePO : POBase, IPositionsAggregatePO
    {
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly IScheduler _scheduler;

        private IDisposable _propertySubscription;
        /// <summary>
        /// Only changes to these property names feed the throttled stream built in Subscribe.
        /// </summary>
        private static readonly string[] InterestingProperties = { nameof(ProfitAndLoss), nameof(Positions) };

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
		/// <summary>
		/// Built in the constructor around this row; the throttled stream in Subscribe raises
		/// change notifications for it.
		/// </summary>
		public IPositionCollapsingItemPO CollapsingItem { get; }
		public MarketStatusSummary MarketStatusSummary { get; private set; }

		private readonly IPositionCollapsingItemPO _collapsingItem;
		private ProfitAndLossFormattedText _formattedProfitAndLoss;

		/// <summary>
		/// Assigned only in UpdateProperties, so it stays null after construction until an update
		/// or an aggregate change arrives.
		/// </summary>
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
        /// The scheduler drives the throttling timer; when none is given, DefaultScheduler.Instance
        /// is used. A null aggregate leaves every value at its default.
        /// </summary>
        public PositionsAggregatePO(IPositionsAggregate positionsAggregate, IMapper mapper, ITimeSpanProvider timeSpanProvider, IScheduler scheduler = null)
        {
	        _timeSpanProvider = timeSpanProvider;
            _scheduler = scheduler ?? DefaultScheduler.Instance;
            
            PositionsAggregate = positionsAggregate;

            if (PositionsAggregate == null)
                return;
            
            MarketName = PositionsAggregate.Market.Name;
            FormattedTextMarketName = new FormattedText(MarketName, LabelStyle.Default);
            MarketId = PositionsAggregate.Market.Id;
            Market = PositionsAggregate.Market;
            LimitShortText = AppResources.AssociatedLimitShortLabel;
            StopShortText = AppResources.AssociatedStopShortLabel;
            // Ties on CreatedAt are ordered by OrderId, so positions opened at the same moment
            // keep a stable order.
            Positions = PositionsAggregate.Positions
                .Select(p => mapper.Map<IPosition, PositionPO>(p))
                .OrderBy(p => p.CreatedAt)
                .ThenBy(p => p.OrderId)
                .ToList();

            TradesCount = PositionsAggregate.Positions.Count;
            OpenPrice = PositionsAggregate.OpenPrice;
            Quantity = PositionsAggregate.Quantity;
            // First() needs at least one position. It takes the direction from the aggregate's own
            // order, not from the sorted Positions list.
            OrderDirection = PositionsAggregate.Positions.Select(p => p.Direction).First();

            // Kept in the aggregate's order, which can differ from the sorted Positions list.
            OrderIds = PositionsAggregate.Positions.Select(p => p.OrderId).ToList();

            IsSingleDirection = PositionsAggregate.IsOneDirection;
            IsSinglePosition = PositionsAggregate.IsSingle;

			_collapsingItem = new PositionCollapsingItemPO(this);

			// With no MarketPrice on the market, there is no current price, and the formatted text
			// is empty.
			CurrentPrice = PositionsAggregate.Market.MarketPrice != null ? PositionsAggregate.CurrentPrice : null;
			CurrentPriceFormatted = new FormattedText(CurrentPrice != null? CurrentPrice.FormattedValue: string.Empty, LabelStyle.Default);

            ProfitAndLossValue = PositionsAggregate.ProfitAndLossValue.Value;
			FormattedProfitAndLoss = PositionsAggregate.ProfitAndLossValue.FormattedWithoutCurrency;
			// The three sections cover positive, negative and zero values, and separators follow
			// the current culture. For example, 1234.5 gives "+1,234.5", -12 gives "-12.0" and 0
			// gives "0.0".
			FormattedProfitAndLossWithSign = $"{ProfitAndLossValue:+#,##0.0#;-#,##0.0#;0.0}";
			CollapsingItem = _collapsingItem;
			// Falls back to the enum's default when the market has no price.
			MarketStatusSummary = PositionsAggregate.Market.MarketPrice?.MarketStatusSummary ?? default;

	        // Passing the list that is already assigned makes every position PO unsubscribe and
	        // then subscribe again. It also raises the Positions notification.
	        UpdatePositions(Positions);
        }

	    /// <summary>
	    /// Positions are matched by OrderId. Each new one rebuilds the list through
	    /// UpdatePositions, which re-subscribes every position and raises a notification each time.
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

                    UpdatePositions(newList);
                    continue;
			    }

			    // Updating in place keeps the existing PO object and its subscription.
			    cachedPO.UpdateItem(newPosition);
		    }

		    // The aggregate must be replaced before UpdateProperties, which reads all its values
		    // from it; a subscribed row follows the new one.
		    var subscribed = _subscribed;
		    // Unsubscribe detaches from the old aggregate, so its later changes no longer call
		    // UpdateProperties. Unsubscribe also clears _subscribed, which is why the flag is
		    // saved first.
		    Unsubscribe();
		    PositionsAggregate = newItem.PositionsAggregate;
		    if (subscribed)
			    Subscribe();

		    UpdateProperties();
	    }

	    /// <summary>
	    /// A second call while subscribed does nothing.
	    /// </summary>
	    public void Subscribe()
		{
		    if (_subscribed)
			    return;

			_subscribed = true;
			
		    if (_propertySubscription != null)
			    return;

		    //background thread monitors
            _propertySubscription = Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                    e => PropertyChanged += e,
                    e => PropertyChanged -= e)
                .Where(m => InterestingProperties.Contains(m.EventArgs.PropertyName))
                .Throttle(_timeSpanProvider.GetTimeSpanFor(TimeSpanType.PositionsAggregatePOPropertyChangedThrottling), _scheduler)
                .Subscribe(m => RaisePropertyChanged(() => CollapsingItem));
            
		    // The handler is attached before the aggregate starts its own subscription, so changes
		    // raised by that call reach UpdateProperties.
		    PositionsAggregate.PropertyChanged += OnPositionsAggregatePropertyChanged;
		    PositionsAggregate.Subscribe();
	    }

	    /// <summary>
	    /// A change of one of the aggregate's positions (its live P&amp;L) refreshes the row's values.
	    /// </summary>
	    private void OnPositionsAggregatePropertyChanged(object sender, PropertyChangedEventArgs e) => UpdateProperties();

		/// <summary>
		/// A call while not subscribed does nothing. It acts on the current PositionsAggregate, so
		/// it must run before that aggregate is replaced.
		/// </summary>
		public void Unsubscribe()
		{
			if (_subscribed == false)
				return;

			_subscribed = false;
			PositionsAggregate.PropertyChanged -= OnPositionsAggregatePropertyChanged;
			PositionsAggregate.Unsubscribe();
			// Setting the field to null lets a later Subscribe build a new stream.
			_propertySubscription?.Dispose();
			_propertySubscription = null;
		}

	    /// <summary>
	    /// Refreshes the derived display values from the current aggregate.
	    /// </summary>
	    private void UpdateProperties()
	    {
		    // Every value is read from PositionsAggregate, so it must already hold the aggregate
		    // whose values should be shown.
		    CurrentPrice = PositionsAggregate.Market.MarketPrice != null ? PositionsAggregate.CurrentPrice : null;
		    CurrentPriceFormatted = new FormattedText(CurrentPrice != null ? CurrentPrice.FormattedValue : string.Empty, LabelStyle.Default);

		    // Going through the setter raises a ProfitAndLoss change, which also feeds the
		    // throttled CollapsingItem stream while subscribed.
		    ProfitAndLoss = new ProfitAndLossFormattedText(PositionsAggregate.ProfitAndLossValue.FormattedWithoutCurrency);
		    FormattedProfitAndLoss = PositionsAggregate.ProfitAndLossValue.FormattedWithoutCurrency;
		    // The value is read from the aggregate because ProfitAndLossValue is get-only and
		    // keeps its value from construction.
		    FormattedProfitAndLossWithSign = $"{PositionsAggregate.ProfitAndLossValue.Value:+#,##0.0#;-#,##0.0#;0.0}";
		    MarketStatusSummary = PositionsAggregate.Market.MarketPrice?.MarketStatusSummary ?? default;
	    }

	    /// <summary>
	    /// Every old position PO is unsubscribed before the new list is assigned, and every PO in
	    /// the new list is then subscribed. A PO present in both lists ends up subscribed once.
	    /// </summary>
	    private void UpdatePositions(IReadOnlyList<IPositionPO> positions)
	    {
		    foreach (var p in Positions) p.Unsubscribe();

            Positions = null;
            Positions = positions.ToList();

            foreach (var p in Positions) p.Subscribe();

            //fire off property changed if something was added, removed, clear. Expanded views need to update.
            RaisePropertyChanged(nameof(Positions));
	    }
    }
}
