using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using MvvmCross;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Common.Extensions
{
    /// <summary>
    /// Builds the command that opens a screen, from the container's navigate command builder of that screen.
    /// </summary>
    public static class ViewModelRequestCommandBuilder
    {
        public static IMvxAsyncCommand<TParameter> BuildNavigateeViewModelCommandFor<TViewModel, TParameter>() =>
            Mvx.IoCProvider.Resolve<INavigateToViewModelCommandBuilder<TViewModel, TParameter>>().BuildCommand();

        /// <summary>
        /// Runs the command with the parameter only when it can run with it.
        /// </summary>
        public static Task SafeExecuteAsync<TParameter>(this IMvxAsyncCommand<TParameter> command, TParameter parameter) =>
            command.CanExecute(parameter) ? command.ExecuteAsync(parameter) : Task.CompletedTask;

        /// <summary>
        /// Runs the signal's trade action guarded, as its callers await it.
        /// </summary>
        public static Task ExecuteAsync<TResult>(this INavigateToTradeFromSignalAction action, ISmartSignalPO parameter, CancellationToken cancellationToken) =>
            action.ExecuteGuarded(parameter, cancellationToken);
    }
}
