using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.ValueObjects.Money;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.Collection;
using FenvaRex.Mobile.Core.Models.Collection.Interfaces;
using FenvaRex.Mobile.Core.Models.Other;
using FenvaRex.Mobile.Core.Models.Other.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Common.TradeTicketTypes;
using FenvaRex.Mobile.Core.PresentationObjects.PersistanceCollection;
using FenvaRex.Mobile.Core.PresentationObjects.TradeTicket;
using FenvaRex.Mobile.Core.ViewModels.TradeTicketV2.StopLimitOrderTicket;
using FenvaRex.Mobile.Core.ViewModels.TradeTicketV2.StopLimitOrderTicket.PersistenceItems;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.Pools.FunctionBlock.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Common.TradeTypes;
using FenvaRex.Mobile.Core.Utilities.Extensions;
using FenvaRex.Mobile.Core.Utilities.Resources;
using FenvaRex.Mobile.Core.Utilities.ResultMonads;
using FenvaRex.Mobile.Core.ValueObjects.Validation;

using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2
{
    /// <summary>
    /// The stop ticket takes the same dependencies, in the same order, as the limit ticket factory.
    /// Both use the stop/limit validator and the same place, update, cancel and simulation actions.
    /// </summary>
    public class TradeTicketCashEquityStopOrderPOFactory : ITradeTicketCashEquityStopOrderPOFactory
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IValidatorFactory<IStopLimitCashEquityProperties> _stopLimitCashEquityValidatorFactory;
        private readonly IOrderExpirationTypeOptionFactory _orderExpirationTypeOptionFactory;
        private readonly IPlaceStopLimitOrderV2Action _placeStopLimitOrderV2Action;
        private readonly IUpdateStopLimitOrderV2Action _updateStopLimitOrderV2Action;
        private readonly ICancelStopLimitOrderV2Action _cancelStopLimitOrderV2Action;
        private readonly IRequestV2SimulationStopLimitOrderAction _requestV2SimulationStopLimitOrderAction;
        private readonly ICashEquityOrderSummaryV2POFactory _orderSummaryPOFactory;
        private readonly ICashEquityOrderSummaryV2Factory _orderSummaryFactory;

        /// <summary>
        /// Keep this parameter list aligned with the limit ticket factory. The two share every
        /// dependency type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeTicketCashEquityStopOrderPOFactory(
            ILocalizationProvider localizationProvider,
            IValidatorFactory<IStopLimitCashEquityProperties> stopLimitCashEquityValidatorFactory,
            IOrderExpirationTypeOptionFactory orderExpirationTypeOptionFactory,
            IPlaceStopLimitOrderV2Action placeStopLimitOrderV2Action,
            IUpdateStopLimitOrderV2Action updateStopLimitOrderV2Action,
            ICancelStopLimitOrderV2Action cancelStopLimitOrderV2Action,
            IRequestV2SimulationStopLimitOrderAction requestV2SimulationStopLimitOrderAction,
            ICashEquityOrderSummaryV2POFactory orderSummaryPOFactory,
            ICashEquityOrderSummaryV2Factory orderSummaryFactory)
        {
            // Each dependency is stored unchanged. Construction triggers no validation, simulation
            // or network call.
            _localizationProvider = localizationProvider;
            _stopLimitCashEquityValidatorFactory = stopLimitCashEquityValidatorFactory;
            _orderExpirationTypeOptionFactory = orderExpirationTypeOptionFactory;
            // Placing, updating and cancelling stop orders go through the stop/limit actions, so
            // stop and limit orders share one order path.
            _placeStopLimitOrderV2Action = placeStopLimitOrderV2Action;
            _updateStopLimitOrderV2Action = updateStopLimitOrderV2Action;
            _cancelStopLimitOrderV2Action = cancelStopLimitOrderV2Action;
            _requestV2SimulationStopLimitOrderAction = requestV2SimulationStopLimitOrderAction;
            _orderSummaryPOFactory = orderSummaryPOFactory;
            _orderSummaryFactory = orderSummaryFactory;
        }
    }
}
