/*
 * Declares a transient trade placement action built on PlaceTradeV2ActionBase, holding a
 * confirmation-params factory, the cash equity confirmation service and the user repository.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Base;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Attributes.Dependency;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using DryIoc;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.TradeV2
{
    [Reuse(ReuseType.Transient)]
    public partial class PlaceTradeV2Action : PlaceTradeV2ActionBase, IPlaceTradeV2Action
    {
        private readonly ITradeOrderConfirmationV2ParamsFactory _tradeOrderConfirmationParamsFactory;
        /// <summary>
        /// Same service type that PlaceStopLimitOrderV2Action asks whether cash equity orders need
        /// confirming.
        /// </summary>
        private readonly ICashEquityOperationConfirmationService _cashEquityOperationConfirmationService;
        private readonly IUserRepository _userRepository;
    }
}
