/*
 * Declares a partial command builder bound to a trade ticket view model through the guarded async
 * data-context base; its constructor takes no services and sets no fields.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    public partial class CallCustomerServiceCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<ITradeTicketViewModelBase>,
            ICallCustomerServiceCommandBuilder
    {
        #region Constructors

        /// <summary>
        /// NoInlining keeps this empty constructor as a call of its own rather than folding it into
        /// its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CallCustomerServiceCommandBuilder()
        { }

        #endregion
    }
}
