/*
 * A data-context command builder for view models that also exposes its FluentValidation failures
 * as the Errors list. TViewModel is contravariant, so a builder for a base view model can stand in
 * where a derived one is expected.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FluentValidation.Results;

namespace FenvaRex.Mobile.Core.Commands.Base.Interfaces
{
    public interface IValidatingAsyncGuardedViewModelCommandBuilder<in TViewModel> : IAsyncGuardedDataContextCommandBuilder<TViewModel>
        where TViewModel : IViewModelBase
    {
        IList<ValidationFailure> Errors { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
