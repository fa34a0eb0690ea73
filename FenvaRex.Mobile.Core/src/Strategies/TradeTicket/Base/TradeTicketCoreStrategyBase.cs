using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Strategies.TradeTicket.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums.Trade;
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
            get => _marketDirectionSelectionPO;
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
            // The order types are made for the market and side the ticket opens on; the side is the user's to
            // change on the direction selection.
            MarketPO = new MarketPO(parameters.Market);
            MarketDirectionSelectionPO = new MarketDirectionSelectionPO(MarketPO, TransactionOutput.Trade, parameters.Direction);
            TradeTicketOrderTypesPO = _tradeTicketOrderTypesPoFactory.Create(_marketDirectionSelectionPO);
        }

        /// <summary>
        /// Selects the order type the user last dragged to on this market, if the ticket offers it.
        /// </summary>
        public virtual async Task InitializeAsync()
        {
            var transactionType = await GetTransactionTypeV2(_marketDirectionSelectionPO.Direction);
            var orderType = TradeTicketOrderTypesPO.CollectionItems.FirstOrDefault(t => t.TransactionType == transactionType);
            if (orderType != null)
            {
                TradeTicketOrderTypesPO.SelectedCollectionItem = orderType;
            }
        }

        /// <summary>
        /// Places the selected order type's order on the ticket's side; a refused or failed placement is the ticket's
        /// error, a placed one clears it and closes the ticket.
        /// </summary>
        public virtual async Task OnPlaceTrade()
        {
            var orderType = TradeTicketOrderTypesPO.SelectedCollectionItem;
            var result = await orderType.PlaceOrder(MarketPO.Market, _marketDirectionSelectionPO.Direction);
            if (result == null)
            {
                return;
            }

            var error = orderType.HandleErrorResponse(result);
            RaiseErrorChanged(error as TradeErrorPO);
            if (error == null)
            {
                await NavigateOnOrderClosed(result.PlaceOrderV2Response);
            }
        }

        public abstract Task NavigateOnNewOrderReceived();

        public abstract Task NavigateOnOrderClosed(IPlaceOrderV2Response parameter);

        /// <summary>
        /// Whether the strategy's events are attached: set by OnAttachEvents, cleared by OnDetachEvents.
        /// </summary>
        protected bool ChartEventsAttached { get; private set; }

        public virtual void OnAttachEvents()
        {
            ChartEventsAttached = true;
        }

        public virtual void OnDetachEvents()
        {
            ChartEventsAttached = false;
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
        /// A newly selected order type is the ticket's current segment.
        /// </summary>
        protected virtual void SelectedTabOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ITradeTicketOrderTypesPO.SelectedCollectionItem))
            {
                // The selected order type is the ticket's current segment, and whether it can be placed is its own.
                RaiseCurrentSegmentPropertyChanged(e);
                RaisePlaceTradeOrderCanExecuteChanged(e);
            }
        }

        /// <summary>
        /// Async void handler: overlapping events can interleave at the awaits, so the order
        /// type selected last may not match the latest direction.
        /// </summary>
        protected virtual async void MarketDirectionSelectionPOOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IMarketDirectionSelectionPO.Direction))
            {
                // The order type the user last chose on this market is selected again for the new side.
                var orderType = await GetOrderTypePoBaseAsync(_marketDirectionSelectionPO.Direction);
                TradeTicketOrderTypesPO.SelectedCollectionItem = orderType;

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
                    var transactionType = await TradeTicketV2PreferredTransactionTypeService.GetPreferredTransactionType(MarketPO);

                    var orderType = await this.GetOrderTypePoBaseAsync(this._marketDirectionSelectionPO.Direction);
                    var orderTypeTransactionType = orderType.TransactionType;
                    await TradeTicketV2PreferredTransactionTypeService.SaveLastSelectedTransactionTypeForMarketId(MarketPO.Id, orderTypeTransactionType);

                    // Remove preferred transaction type saved if it's the same as predicted
                    if (transactionType == TransactionTypeV2.Auto && transactionType == orderTypeTransactionType)
                        await TradeTicketV2PreferredTransactionTypeService.SaveLastSelectedTransactionTypeForMarketId(MarketPO.Id, TransactionTypeV2.Auto);

                    TradeTicketOrderTypesPO.SelectedCollectionItem = orderType;
                }
                else
                {
                    // Finish dragging - Switch to market type of order panel
                    var direction = this._marketDirectionSelectionPO.Direction;
                    // Throws InvalidOperationException if the ticket has no market order type.
                    var orderType = TradeTicketOrderTypesPO.CollectionItems.First(t => t.TransactionType == TransactionTypeV2.Market);
                    this._tradeTicketOrderTypesPO.SelectedCollectionItem = orderType;
                }
            }
        }

        private void TradeTicketOrderTypesPO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SelectedTabOnPropertyChanged(sender, e);
        }

        /// <summary>
        /// The order type comes from the quote's suggestion; the direction only picks which order
        /// type to create.
        /// </summary>
        private async Task<ITradeTicketOrderTypePOBase> GetOrderTypePoBaseAsync(Direction direction)
        {
            var transactionType = await GetTransactionTypeV2(direction);

            switch (transactionType)
            {
                case TransactionTypeV2.Market:
                case TransactionTypeV2.Limit:
                case TransactionTypeV2.Stop:
                    return TradeTicketOrderTypesPO.CollectionItems.FirstOrDefault(t => t.TransactionType == transactionType)
                           ?? TradeTicketOrderTypesPO.SelectedCollectionItem;
                default:
                    // Any other preference, Auto included, keeps the order type selected.
                    return TradeTicketOrderTypesPO.SelectedCollectionItem;
            }
        }

        private async Task<TransactionTypeV2> GetTransactionTypeV2(Direction direction)
        {
            // Depends on MarketPO being set, so Prepare must run first.
            return await TradeTicketV2PreferredTransactionTypeService.GetPreferredTransactionType(MarketPO);
        }
        
        #endregion
    }
}
