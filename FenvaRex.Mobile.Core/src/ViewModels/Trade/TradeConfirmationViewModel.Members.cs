using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using Mapster;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    /// <summary>
    /// What the trade confirmation keeps beside its own members: the confirmed position's row and
    /// summary, its associated positions, the services it is given, and its rows (price, quantity,
    /// stop and limit, profit or loss) rebuilt when the position changes.
    /// </summary>
    public partial class TradeConfirmationViewModel :
        IInjector<ICreatePositionPOFactory>, IInjector<IDataManagerService>, IInjector<IUserRepository>, IInjector<IActiveOrdersFactory>
    {
        private IActiveOrdersFactory _activeOrdersFactory;
        private IActiveOrdersAggregate _activeOrdersAggregate;
        private IAutoRolloverSelectableTransactionOption autoRolloverOption;
        private IDataManagerService dataManagerService;
        private IUserRepository _userRepository;

        public bool IsNfaUser => _userRepository != null && _userRepository.TryGetUser(out var user) && user.Roles?.IsNfaUser == true;

        public bool ShowTakeProfitStopLossOptionLabel => ShowTakeProfitStopLossOption;

        public bool IsAutoRolloverSelected => associatedPositionsPO?.AutoRolloverAvailable?.OptionAsBoolean ?? positionPO?.Position.AutoRollover ?? false;

        IAssociatedPositionsPO ITradeConfirmationViewModel.AssociatedPositionsPO => associatedPositionsPO;

        /// <summary>
        /// Whether the trade modified an offer: null when it made no offer.
        /// </summary>
        public bool? ShouldModifyOffer { get; set; }

        /// <summary>
        /// The financial bet of the associated positions; null when there is none.
        /// </summary>
        public IFinancialBetPO FinancialBetPOModel { get; private set; }

        protected ICreatePositionPOFactory CreatePositionPOFactory { get; private set; }

        protected override bool ShowsNetPosition => NfaPositionVisible;

        public void Inject(ICreatePositionPOFactory service) => CreatePositionPOFactory = service;

        public void Inject(IDataManagerService service) => dataManagerService = service;

        public void Inject(IUserRepository service) => _userRepository = service;

        public void Inject(IActiveOrdersFactory service) => _activeOrdersFactory = service;

        /// <summary>
        /// The summary and the details of the confirmed position come first (the result's setter fills
        /// them), then the associated positions, which build the position row.
        /// </summary>
        public override void Prepare(ITradeConfirmationPrepareParams<IPosition> parameter)
        {
            var position = parameter.TransactionResult;
            PrepareConfirmedPosition(parameter);
            base.Prepare(parameter);

            var associated = new AssociatedPositionsPO();
            associated.SetSubmittingTransaction(new OrderWithContractModel(position));
            AssociatedPositionsPO = associated;
            // The confirmed position takes its margin from its aggregate's trade-margin changes while the confirmation lives.
            _activeOrdersAggregate = _activeOrdersFactory.Create(new List<IOrder>(), new List<IPosition> { position });
            _activeOrdersAggregate.SubscribeForTradeMarginSubscription();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            _activeOrdersAggregate?.UnsubscribeForTradeMarginSubscription();
        }

        private void AddPositionDetailsForSetupOrder(IAssociatedPositionsSetupOrderPO setupOrderPO, PositionPOAdapter newPositionPO)
        {
            if (setupOrderPO != null)
                setupOrderPO.AssociatedQuantity = newPositionPO.Position.Quantity;
        }

        private void OnInstrumentPricesReceivedChanged(object sender, System.EventArgs e) =>
            UpdateConfirmationItemsForPropertyChange(nameof(IMarket.MarketPrice));

        private void EnsureOrderPOIsSubscribedForChanges() => positionPO?.SubscribeUpdateEvent();

    }

    /// <summary>
    /// The confirmation's row that hooks the market's chart in, shown or hidden.
    /// </summary>
    public class ChartHookPO : POBase
    {
        private bool _isVisible = true;

        public ChartHookPO(ChartContainerPO chartContainerPO)
        {
            ChartContainerPO = chartContainerPO;
        }

        public ChartContainerPO ChartContainerPO { get; }

        public bool IsVisible { get => _isVisible; set => SetProperty(ref _isVisible, value); }
    }

    /// <summary>
    /// The trade just confirmed: its quantity, opening price and the net position (signed: a sell is
    /// short) it leaves on the market.
    /// </summary>
    public class RecentTradeDto
    {
        public RecentTradeDto(IPosition position)
        {
            Quantity = position.Quantity?.Value ?? 0m;
            OpenPrice = position.OpenPrice;
            NetPosition = position.Direction == Direction.Sell ? -Quantity : Quantity;
        }

        public decimal Quantity { get; }

        public IFormattedDecimal OpenPrice { get; }

        public decimal NetPosition { get; }
    }

    /// <summary>
    /// How the confirmed trade was placed.
    /// </summary>
    public class TradeOrderData
    {
        /// <summary>
        /// Whether the trade opens a position from one it fully closed.
        /// </summary>
        public bool ShouldOpenFromFullyClosed { get; set; }

        public bool IsFractionalSize { get; set; }
    }

    /// <summary>
    /// The submitted position with the market it was placed on.
    /// </summary>
    public class OrderWithContractModel : IOrderWithContractModel
    {
        public OrderWithContractModel(IPosition position)
        {
            Position = position;
        }

        public IPosition Position { get; }

        public IMarket Market => Position.Market;
    }

    /// <summary>
    /// The details of a confirmed trade: its market as title, its position row and quantity.
    /// </summary>
    public class TradeConfirmationDetailsInfoPO : TransactionResultDetailsInfoPOBase<IPositionPO>
    {
        public TradeConfirmationDetailsInfoPO(string title, IPositionPO positionPO, string adjustedQuantity)
            : base(title, positionPO, adjustedQuantity)
        {
        }
    }
}
