/*
 * Opens the account types screen for demo accounts by running an injected navigation action with a
 * parameter that marks the account as not live and carries the demo title. It differs from the
 * live-account builder only in that flag and that title.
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
     /// <summary>
     /// Builder that holds a navigation action targeting AccountTypesViewModel with an
     /// IOpenAccountTypePrepareParam for a demo account.
     /// </summary>
     public class NavigateToDemoAccountTypesViewModelCommandBuilder :
         AsyncGuardedCommandBuilder, INavigateToDemoAccountTypesViewModelCommandBuilder
    {
         /// <summary>
         /// The injected action is typed by the target view model interface and the parameter
         /// interface, so the same action type serves the live and the demo builders.
         /// </summary>
         private readonly INavigateToViewModelAction<IAccountTypesViewModel, IOpenAccountTypePrepareParam> _navigateToViewModelAction;
        public NavigateToDemoAccountTypesViewModelCommandBuilder(INavigateToViewModelAction<IAccountTypesViewModel, IOpenAccountTypePrepareParam> navigateToViewModelAction)
        {
            _navigateToViewModelAction = navigateToViewModelAction;
        }

        /// <summary>
        /// False opts this navigation out of the base builder's long-operation notification.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        /// <summary>
        /// A new parameter is built on every run, and the title is read from AppResources at that
        /// moment rather than when the builder is created.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _navigateToViewModelAction.ExecuteGuarded(new OpenAccountTypePrepareParam { IsLiveAccount = false, Title = AppResources.OpenADemoAccount }, cancellationToken);
    }
}
