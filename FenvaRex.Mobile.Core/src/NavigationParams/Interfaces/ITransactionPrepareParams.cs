/*
 * Shared parameters for preparing a transaction screen, on top of IMarketHolder. They give an
 * optional smart signal, the side, a formatted quantity and the screen state. They also give the
 * general transaction type and an order.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface ITransactionPrepareParams : IMarketHolder
    {
        /// <summary>
        /// Passed as a presentation object, so the screen can read the signal's values directly.
        /// </summary>
        ISmartSignalPO Signal { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IFormattedDecimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        State State { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        TransactionGeneralType TransactionGeneralType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The order the transaction is about, where there is one.
        /// </summary>
        IOrder Order { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
