/*
 * Mutable result of simulating a whole trade. It holds the status and reason codes, simulated and
 * actual cash, simulated and actual total margin requirement, a currency id, an adjustment amount
 * and the per-order results in Orders. Every field is set through its property after the
 * parameterless constructor runs. Successful is not stored: it is recomputed from Status on each
 * read, so assigning Status is enough to change it.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    public class SimulateTradeOrderResponse : ISimulateTradeOrderResponse
    {
        /// <summary>
        /// Status is an int, so any code can be stored, including codes with no
        /// TradeSimulationStatus member. Successful casts the Success member to int for the
        /// comparison and returns false for every other code.
        /// </summary>
        private int _status;
        private int _statusReason;
        /// <summary>
        /// Cash and margin come in simulated/actual pairs. Nothing here computes one from the other
        /// or checks them against each other; each setter stores whatever it is given.
        /// </summary>
        private decimal _simulatedCash;
        private decimal _actualCash;
        private decimal _simulatedTotalMarginRequirement;
        private decimal _actualTotalMarginRequirement;
        private int _currencyId;
        /// <summary>
        /// This is null until assigned. The setter keeps the array reference, so later changes to
        /// the caller's array show through Orders.
        /// </summary>
        private ISimulateOrderResponse[] _orders;
        private decimal _adjust;

        #region .ctor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SimulateTradeOrderResponse() {}
        #endregion

        #region Properties

        public int Status
        {
            get => this._status;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._status = value;
            }
        }

        public int StatusReason
        {
            get => this._statusReason;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._statusReason = value;
            }
        }

        public decimal SimulatedCash
        {
            get => this._simulatedCash;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._simulatedCash = value;
            }
        }

        public decimal ActualCash
        {
            get => this._actualCash;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._actualCash = value;
            }
        }

        public decimal SimulatedTotalMarginRequirement
        {
            get => this._simulatedTotalMarginRequirement;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._simulatedTotalMarginRequirement = value;
            }
        }

        public decimal ActualTotalMarginRequirement
        {
            get => this._actualTotalMarginRequirement;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._actualTotalMarginRequirement = value;
            }
        }

        public int CurrencyId
        {
            get => this._currencyId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._currencyId = value;
            }
        }

        public ISimulateOrderResponse[] Orders
        {
            get => this._orders;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orders = value;
            }
        }

        /// <summary>
        /// The simulated trade could be placed (its status is TradeSimulationStatus.Success).
        /// </summary>
        public bool Successful
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Status == (int)TradeSimulationStatus.Success;
        }

        public decimal Adjust
        {
            get => this._adjust;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._adjust = value;
            }
        }

        #endregion

    }
}
