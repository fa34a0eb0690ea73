/*
 * Closes the attached feedback view model through the extended navigation service when the command
 * runs, and marks itself as a long operation for the guarded base class.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Feedback.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Feedback
{
    public class DismissFeedbackCommandBuilder : AsyncGuardedDataContextCommandBuilder<IFeedbackViewModel>, IDismissFeedbackCommandBuilder
    {
        private readonly IExtendedMvxNavigationService _navigationService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DismissFeedbackCommandBuilder(
            IExtendedMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// True asks the base class to treat this command as a long operation; the base decides
        /// what that means.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // DataContext is the page to close, so it must be attached before execution.
            await _navigationService.Close(DataContext);
        }
    }
}
