using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Navigation;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
namespace FenvaRex.Mobile.Core.Commands.Common;

/// <summary>
/// Represents command that invokes close view's mechanism for a <see cref="TViewModel"/> with particular parameter with (or without) return
/// value.
/// </summary>
/// <typeparam name="TViewModel">View model that will be closed.</typeparam>
/// <typeparam name="TParameter">Parameter of navigation with result.</typeparam>
/// <typeparam name="TResult">Returning type upon closing navigation as a payload.</typeparam>
public class CloseViewModelCommandBuilder<TViewModel, TParameter, TResult> : CloseViewModelCommandBuilder<TViewModel>,
    ICloseViewModelCommandBuilder<TViewModel, TParameter, TResult>
    where TViewModel : IResultViewModelBase<TParameter, TResult>
    where TParameter : IResultParameter<TResult>
    where TResult : class
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CloseViewModelCommandBuilder{TViewModel,TParameter,TResult}" /> class.
    /// </summary>
    /// <param name="navigationService"><see cref="IExtendedMvxNavigationService"/>.</param>
    public CloseViewModelCommandBuilder(IExtendedMvxNavigationService navigationService)
        : base(navigationService)
    {
    }

    /// <summary>
    /// Defines whether command execution should notify any listener about operation that might take longer-then-usual.
    /// </summary>
    /// <remarks>
    /// Overriding and returning false might improve overall UI performance when showing a loading popup is not important in such scenarios.
    /// </remarks>
    protected override bool ShouldNotifyAboutLongOperation => false;

    private Func<TResult?>? PayloadProvider
    {
        get => ExecutionContext.TryRetrieve<Func<TResult?>>("PayloadProvider", out var payloadProvider)
            ? payloadProvider
            : null;
    }

    /// <inheritdoc />
    protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
    {
        // Observers are stopped before closing so they cannot push updates into a view model that
        // is being torn down.
        DataContext.StopObservers();

        // With no PayloadProvider stored in the execution context, the payload is null and the
        // screen closes with a null result.
        var payload = PayloadProvider?.Invoke();
        // The null-forgiving mark only silences the compiler; a null payload still reaches Close.
        await NavigationService.Close(DataContext, payload!, cancellationToken);
    }
}
