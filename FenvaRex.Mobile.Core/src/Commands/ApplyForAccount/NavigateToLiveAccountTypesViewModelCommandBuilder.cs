/*
 * Opens the account types screen for live accounts by running an injected navigation action with a
 * parameter that has IsLiveAccount set to true and the standard-account title. It mirrors the demo
 * builder except for that flag and that title.
 */
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount
{
    public class NavigateToLiveAccountTypesViewModelCommandBuilder :
        AsyncGuardedCommandBuilder, INavigateToLiveAccountTypesViewModelCommandBuilder
    {
        /// <summary>
        /// Set once in the constructor and reused for every execution of the command.
        /// </summary>
        private readonly INavigateToViewModelAction<IAccountTypesViewModel, IOpenAccountTypePrepareParam> _navigateToViewModelAction;

        public NavigateToLiveAccountTypesViewModelCommandBuilder(INavigateToViewModelAction<IAccountTypesViewModel, IOpenAccountTypePrepareParam> navigateToViewModelAction)
        {
            _navigateToViewModelAction = navigateToViewModelAction;
        }

        /// <summary>
        /// False opts this navigation out of the base builder's long-operation notification.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        /// <summary>
        /// Each run builds a fresh parameter, so one execution cannot change the values that a
        /// later one sends; the title is read from AppResources when the command runs.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _navigateToViewModelAction.ExecuteGuarded(new OpenAccountTypePrepareParam { IsLiveAccount = true, Title = AppResources.OpenAStandardAccount }, cancellationToken);
    }
}
