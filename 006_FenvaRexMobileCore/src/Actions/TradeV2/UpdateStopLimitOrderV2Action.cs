using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Settings;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces.Enums;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using DryIoc;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Services.TradeV2.Configurators;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    /// <summary>
    /// Updates an existing stop or limit order; transient, so each update resolves its own instance
    /// and dependencies.
    /// </summary>
    [Reuse(ReuseType.Transient)]
    public class UpdateStopLimitOrderV2Action : GuardedResultAction<IUpdateStopLimitOrderV2ActionParams, IPlaceOrderV2Response>, IUpdateStopLimitOrderV2Action
    {
        /// <summary>
        /// Session manager tracking the cash equity order being edited, held next to the update
        /// request factory.
        /// </summary>
        private readonly IUpdateCashEquityOrderSessionManager _updateCashEquityOrderSessionManager;
        /// <summary>
        /// Builds an update request, not a create request, so the order being changed is modified
        /// instead of a new one being placed.
        /// </summary>
        private readonly IStopLimitOrderUpdateRequestV2Factory _stopLimitOrderUpdateRequestV2Factory;
        private readonly IOrderDataService _orderDataService;
        /// <summary>
        /// Mapster mapper for converting between parameter and request or response models.
        /// </summary>
        private readonly IMapper _mapper;

        public UpdateStopLimitOrderV2Action(IUpdateCashEquityOrderSessionManager updateCashEquityOrderSessionManager, IStopLimitOrderUpdateRequestV2Factory stopLimitOrderUpdateRequestV2Factory, IOrderDataService orderDataService, IMapper mapper)
        {
            _updateCashEquityOrderSessionManager = updateCashEquityOrderSessionManager;
            _stopLimitOrderUpdateRequestV2Factory = stopLimitOrderUpdateRequestV2Factory;
            _orderDataService = orderDataService;
            _mapper = mapper;
        }
 
    }
}
