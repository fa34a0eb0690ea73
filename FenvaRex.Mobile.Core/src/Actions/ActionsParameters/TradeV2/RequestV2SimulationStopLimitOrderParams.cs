/*
 * Extends the simulation request base with a price and a V2 transaction type for stop or limit
 * order simulations. The market, direction, quantity and transaction id go to the base
 * constructor, which sets them before this constructor stores the two extra values.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Base;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2
{
    public class RequestV2SimulationStopLimitOrderParams : RequestV2SimulationActionParams, IRequestV2SimulationStopLimitOrderParam
    {
        /// <summary>
        /// Nullable like the quantity, so a simulation may be requested without a price.
        /// </summary>
        private readonly decimal? _price;
        private readonly TransactionTypeV2 _transactionType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestV2SimulationStopLimitOrderParams(IMarket market,
            Direction direction,
            decimal? quantity,
            Guid transactionId,
            decimal? price,
            TransactionTypeV2 transactionType)
            : base(market, direction, quantity, transactionId)
        {
            _price = price;
            _transactionType = transactionType;
        }

        public decimal? Price
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _price;
        }

        public TransactionTypeV2 TransactionType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _transactionType;
        }
    }
}
