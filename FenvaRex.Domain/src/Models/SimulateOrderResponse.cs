/*
 * Mutable result of simulating a single order, carrying a numeric status and a status reason that
 * callers assign after construction. The interface it implements is the element type of
 * SimulateTradeOrderResponse.Orders.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    public class SimulateOrderResponse : ISimulateOrderResponse
    {
        /// <summary>
        /// Both are raw integer codes, and they stay zero until a setter assigns them.
        /// </summary>
        private int _status;
        private int _statusReason;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SimulateOrderResponse() {  }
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

        public bool Successful
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        #endregion
    }
}
