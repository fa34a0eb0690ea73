using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options.Interfaces
{
    public interface IStopLossTransactionOptionFactory
    {
        /// <summary>
        /// A stop-loss for the market, filled in from the order or position given (if any).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IStopLossSelectableTransactionOption Create(TransactionMode mode, IMarket market, ITransactionResultBase transactionResultBase = null);
    }
}
