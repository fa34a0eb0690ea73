using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Controllers.ProgressBar;
using FenvaRex.Mobile.Core.Controllers.ProgressBar.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.RequestRunnerMapped;
using FenvaRex.Mobile.Core.ExceptionHandlers.RequestRunnerMapped.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Exception.Interfaces;
using FenvaRex.Mobile.Core.Loaders.Interfaces;
using FenvaRex.Mobile.Core.Models.Api;
using FenvaRex.Mobile.Core.Navigators.Base.Interfaces;
using FenvaRex.Mobile.Core.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Branch.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Repositories;
using FluentValidation;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    /// <summary>
    /// Command for calling customer service from a trade ticket. It overrides nothing, so running
    /// it does only what the guarded base command does.
    /// </summary>
    public class CallCustomerServiceCommandBuilder
        : AsyncGuardedDataContextCommandBuilder<ITradeTicketViewModelBase>,
            ICallCustomerServiceCommandBuilder
    {
        #region Constructors

        /// <summary>
        /// Parameterless constructor, so the builder takes no injected dependencies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CallCustomerServiceCommandBuilder()
        { }

        #endregion
    }
}
