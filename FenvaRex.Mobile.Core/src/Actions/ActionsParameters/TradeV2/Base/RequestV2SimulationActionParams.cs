/*
 * Abstract base that stores the market, direction, optional quantity and transaction id shared by
 * V2 simulation request parameters. Its constructor is protected, so instances come only through
 * subclasses such as RequestV2SimulationStopLimitOrderParams, which pass these four values up and
 * add their own. The fields are read-only and the properties return them as given.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Base
{
    public abstract class RequestV2SimulationActionParams : IRequestV2SimulationActionParams
    {
        private readonly IMarket _market;
        private readonly Direction _direction;
        /// <summary>
        /// Nullable, so a simulation request may be built without a quantity; nothing here rejects
        /// null or zero.
        /// </summary>
        private readonly decimal? _quantity;
        private readonly Guid _transactionId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RequestV2SimulationActionParams(IMarket market, Direction direction, decimal? quantity, Guid transactionId)
        {
            _market = market;
            _direction = direction;
            _quantity = quantity;
            _transactionId = transactionId;
        }

        public IMarket Market
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _market;
        }

        public Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _direction;
        }

        public decimal? Quantity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _quantity;
        }

        public Guid TransactionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _transactionId;
        }
    }
}
