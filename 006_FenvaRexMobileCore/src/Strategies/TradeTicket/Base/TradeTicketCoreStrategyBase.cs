using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Device;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;
using FenvaRex.Mobile.Core.Views.TradeV2;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Strategies.TradeTicket.Base
{
    public abstract class TradeTicketCoreStrategyBase : ITradeTicketCoreStrategy
    {
        private readonly ITradeTicketOrderTypesPOFactory _tradeTicketOrderTypesPoFactory;
        private readonly IMapper _mapper;

        private ITradeTicketOrderTypesPO _tradeTicketOrderTypesPO;
        private IMarketDirectionSelectionPO _marketDirectionSelectionPO;
        private readonly ITradeTicketV2PreferredTransactionTypeService _tradeTicketV2PreferredTransactionTypeService;

        public abstract DisclaimerType DisclaimerType { get; }
        public abstract bool IsCloseOkButtonAvailable { get; }

        protected TradeTicketCoreStrategyBase(
            ITradeTicketOrderTypesPOFactory tradeTicketOrderTypesPoFactory,
            IMapper mapper,
            ITradeTicketV2PreferredTransactionTypeService tradeTicketV2PreferredTransactionTypeService)
        {
            this._tradeTicketOrderTypesPoFactory = tradeTicketOrderTypesPoFactory;
            this._mapper = mapper;
            this._tradeTicketV2PreferredTransactionTypeService = tradeTicketV2PreferredTransactionTypeService;
        }

        #region ITradeTicketStrategy Implementation

        public event EventHandler<TradeErrorPO> ErrorChanged;
        public event PropertyChangedEventHandler CurrentSegmentPropertyChanged;
        public event PropertyChangedEventHandler PlaceTradeOrderCanExecuteChanged;
        public event PropertyChangedEventHandler DirectionChanged;

        public ITradeTicketOrderTypesPO TradeTicketOrderTypesPO
        {
            get => _tradeTicketOrderTypesPO;
            // Unsubscribe from the old instance before swapping, so a replaced order-types object
            // can't keep calling this strategy.
            private set
            {
                if (_tradeTicketOrderTypesPO != null)
                {
                    _tradeTicketOrderTypesPO.PropertyChanged -= TradeTicketOrderTypesPO_PropertyChanged;
                }

                _tradeTicketOrderTypesPO = value;

                if (_tradeTicketOrderTypesPO != null)
                {
                    _tradeTicketOrderTypesPO.PropertyChanged += TradeTicketOrderTypesPO_PropertyChanged;
                }
            }
        }

        public IMarketDirectionSelectionPO MarketDirectionSelectionPO
        {
            // Same swap rule as TradeTicketOrderTypesPO: detach from the old selection, then
            // attach to the new one; null just detaches.
            set
            {
                if (_marketDirectionSelectionPO != null)
                {
                    _marketDirectionSelectionPO.PropertyChanged -= MarketDirectionSelectionPOOnPropertyChanged;
                }

                _marketDirectionSelectionPO = value;

                if (_marketDirectionSelectionPO != null)
                {
                    _marketDirectionSelectionPO.PropertyChanged += MarketDirectionSelectionPOOnPropertyChanged;
                }
        }
        }
        
        protected ITradeTicketV2PreferredTransactionTypeService TradeTicketV2PreferredTransactionTypeService => _tradeTicketV2PreferredTransactionTypeService;
        
        public IMarketPO MarketPO { get; private set; }

        public virtual void Prepare(ITradeTicketV2ViewModelParams parameters)
        {
            // The factory gets a callback that runs GetTransactionTypeV2 on a thread-pool thread,
            // so the quote lookup never runs on the caller's thread.
            TradeTicketOrderTypesPO = _tradeTicketOrderTypesPoFactory.Create(parameters.SelectedMarket, direction => Task.Run(() => GetTransactionTypeV2(direction)));
            MarketPO = parameters.SelectedMarket;
        }

        public virtual void OnAttachEvents()
        {
        }

        public virtual void OnDetachEvents()
        {
        }

        /// <summary>
        /// Detaches both handlers so the referenced objects don't keep this strategy alive or
        /// notify it after teardown.
        /// </summary>
        public virtual void Destroy()
        {
            if (_marketDirectionSelectionPO != null)
            {
                _marketDirectionSelectionPO.PropertyChanged -= MarketDirectionSelectionPOOnPropertyChanged;
            }

            if (_tradeTicketOrderTypesPO != null)
            {
                _tradeTicketOrderTypesPO.PropertyChanged -= TradeTicketOrderTypesPO_PropertyChanged;
            }
        }

        protected void RaiseErrorChanged(TradeErrorPO tradeErrorPo) => ErrorChanged?.Invoke(this, tradeErrorPo);

        protected void RaiseCurrentSegmentPropertyChanged(PropertyChangedEventArgs e) => CurrentSegmentPropertyChanged?.Invoke(this, e);

        protected void RaisePlaceTradeOrderCanExecuteChanged(PropertyChangedEventArgs e) => PlaceTradeOrderCanExecuteChanged?.Invoke(this, e);

        protected void RaiseDirectionChanged(PropertyChangedEventArgs e) => DirectionChanged?.Invoke(this, e);

        /// <summary>
        /// Async void handler: an exception thrown after the await is not returned to the event
        /// raiser.
        /// </summary>
        protected virtual async void SelectedTabOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ITradeTicketOrderTypesPO.SelectedTab))
            {
                var orderType = await GetOrderTypePoBaseAsync(_tradeTicketOrderTypesPO.SelectedTab.Direction);
                _tradeTicketOrderTypesPO.SelectedTab.Populate(orderType);
            }
        }

        /// <summary>
        /// Async void handler: overlapping events can interleave at the awaits, so the tab
        /// populated last may not match the latest direction.
        /// </summary>
        protected virtual async void MarketDirectionSelectionPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IMarketDirectionSelectionPO.Direction))
            {
                // Switch the tab before the await so the direction shows at once; it is populated
                // once the suggested order type arrives.
                TradeTicketOrderTypesPO.SelectedTab = TradeTicketOrderTypesPO.Tabs[_marketDirectionSelectionPO.Direction];
                var orderType = await GetOrderTypePoBaseAsync(_marketDirectionSelectionPO.Direction);
                TradeTicketOrderTypesPO.SelectedTab.Populate(orderType);

                RaiseDirectionChanged(e);
            }
            else if (e.PropertyName == nameof(IMarketDirectionSelectionPO.IsDraggingSlider))
            {
                // Only the start and end of a slider drag act here; other property changes are
                // ignored.
                if (_marketDirectionSelectionPO.IsDraggingSlider)
                {
                    // Begin dragging - save preferred transaction type
                    var direction = this._marketDirectionSelectionPO.Direction;
                    // Read the stored preference before Save overwrites it, for the comparison
                    // below.
                    var transactionType = TradeTicketV2PreferredTransactionTypeService.Get(direction);

                    var orderType = await this.GetOrderTypePoBaseAsync(this._marketDirectionSelectionPO.Direction);
                    // Matching by runtime type name means a new order-type class, or a subclass
                    // with another name, throws here.
                    var orderTypeTransactionType = orderType.GetType().Name switch
                    {
                        nameof(TradeTicketOrderTypeMarketPO) => TransactionTypeV2.Market,
                        nameof(TradeTicketOrderTypeLimitPO) => TransactionTypeV2.Limit,
                        nameof(TradeTicketOrderTypeStopPO) => TransactionTypeV2.Stop,
                        _ => throw new ArgumentOutOfRangeException()
                    };
                    TradeTicketV2PreferredTransactionTypeService.Save(direction, orderTypeTransactionType);

                    // Remove preferred transaction type saved if it's the same as predicted
                    if (transactionType == TransactionTypeV2.Auto && transactionType == orderTypeTransactionType)
                        TradeTicketV2PreferredTransactionTypeService.Save(direction, TransactionTypeV2.Auto);

                    TradeTicketOrderTypesPO.SelectedTab = TradeTicketOrderTypesPO.Tabs[direction];
                    TradeTicketOrderTypesPO.SelectedTab.Populate(orderType);
                }
                else
                {
                    // Finish dragging - Switch to market type of order panel
                    var direction = this._marketDirectionSelectionPO.Direction;
                    TradeTicketOrderTypesPO.SelectedTab = TradeTicketOrderTypesPO.Tabs[direction];
                    // Throws InvalidOperationException if the tab has no market order type.
                    var orderType = TradeTicketOrderTypesPO.SelectedTab.TradeTicketOrderTypes.Items.First(t => t is TradeTicketOrderTypeMarketPO);
                    this._tradeTicketOrderTypesPO.SelectedTab.Populate(orderType);
                }
            }
        }

        private async void TradeTicketOrderTypesPO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// The order type comes from the quote's suggestion; the direction only picks which order
        /// type to create.
        /// </summary>
        private async Task<ITradeTicketOrderTypePOBase> GetOrderTypePoBaseAsync(DirectionV2 direction)
        {
            var transactionType = await GetTransactionTypeV2(direction);

            switch (transactionType)
            {
                case TransactionTypeV2.Market:
                    return _tradeTicketOrderTypesPoFactory.CreateMarket(direction);
                case TransactionTypeV2.Limit:
                    return _tradeTicketOrderTypesPoFactory.CreateLimit(direction);
                case TransactionTypeV2.Stop:
                    return _tradeTicketOrderTypesPoFactory.CreateStop(direction);
                default:
                    // Any other suggestion, Auto included, lands here and throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private async Task<TransactionTypeV2> GetTransactionTypeV2(DirectionV2 direction)
        {
            // Depends on TradeTicketOrderTypesPO being set, so Prepare must run first.
            var quoteResponse = await this.TradeTicketOrderTypesPO.GetTransactionTypeQuote();
            // No null or failure check: a response without a value throws here.
            var quote = quoteResponse.Value;

            return quote.SuggestedTransactionType;
        }
        
        #endregion
    }
}
