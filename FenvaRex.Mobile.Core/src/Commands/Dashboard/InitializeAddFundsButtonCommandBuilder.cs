/*
 * Fetches an add-funds URL and, when one comes back, builds a localized button whose command opens
 * that URL in an in-app web browser page, then hands the button to a subclass to place on its view
 * model. When the URL is null or whitespace, the subclass is asked to clear any button instead.
 * Subclasses supply only those two hooks, while URL lookup, analytics and error handling live
 * here. Every run ends with Initialized set to true, and the command accepts only the Intent
 * action source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Dashboard.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Dashboard;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.Dashboard
{
    public abstract class InitializeAddFundsButtonCommandBuilder<TAddFundsViewModel> : AsyncGuardedDataContextCommandBuilder<TAddFundsViewModel>, IInitializeAddFundsButtonCommandBuilder<TAddFundsViewModel> where TAddFundsViewModel : IAddFundsViewModel
    {
        private readonly ILocalizationProvider _localizationProvider;
        private readonly MvvmCross.Navigation.IMvxNavigationService _navigationService;
        private readonly ICreateAddFundsUrlAction _createAddFundsUrlAction;
        private readonly IAnalyticsService _analyticsService;

        /// <summary>
        /// Receives each newly built button; the subclass decides which view model property holds
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract void AddButtonPoToViewModel(AddFundsButtonPO button);

        /// <summary>
        /// Runs when no usable URL came back, so that a button set by an earlier run is taken away.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract void EnsureNoLeftoverButtonLeft();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected InitializeAddFundsButtonCommandBuilder(
            MvvmCross.Navigation.IMvxNavigationService navigationService,
            ILocalizationProvider localizationProvider,
            ICreateAddFundsUrlAction createAddFundsUrlAction,
            IAnalyticsService analyticsService)
        {
            _navigationService = navigationService;
            _localizationProvider = localizationProvider;
            _createAddFundsUrlAction = createAddFundsUrlAction;
            _analyticsService = analyticsService;
        }

        /// <summary>
        /// Set only in the finally block of ExecuteCommandAction, so it becomes true after the
        /// first run whether the URL was usable, blank or threw; nothing here sets it back to
        /// false.
        /// </summary>
        public bool Initialized { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            switch (actionSource)
            {
                // Intent is the only accepted source; any other value throws as soon as it is
                // attached.
                case ActionSource.Intent:
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"No logic is implemented for {nameof(ActionSource)} {actionSource}");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddButton(string url)
        {
            // The same localized text serves as the button label and as the browser page title.
            var text = _localizationProvider[LocalisedStringIds.AccountAddFundsButtonText];
            // Navigation is deferred into the command, so the browser page opens only when the
            // button is pressed, using the url captured from this run.
            var button = new AddFundsButtonPO(
                text,
                new MvxAsyncCommand(async () => await _navigationService.Navigate<WebBrowserViewModel, IWebBrowserPrepareParams>(new WebBrowserPrepareParams { Title = text, Url = url })));

            AddButtonPoToViewModel(button);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            try
            {
                var url = await _createAddFundsUrlAction.ExecuteAsync();

                // Null, empty and whitespace-only values all count as no URL; for example " " goes
                // to the else branch.
                if (string.IsNullOrWhiteSpace(url) == false)
                {
                    AddNewFundsButtonToDashboardItems(null, url);
                }
                else
                {
                    EnsureNoLeftoverButtonLeft();
                }
            }
            catch (Exception e)
            {
                // Exceptions from the URL action or either hook go to HandleException instead of
                // escaping the command.
                e.HandleException();
            }
            finally
            {
                Initialized = true;
            }
        }

        /// <summary>
        /// Empty explicit interface member: calling it through IInitializationCommandBuilder leaves
        /// Initialized unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IInitializationCommandBuilder.SetInitialized()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddNewFundsButtonToDashboardItems(AddFundsButtonPO button, string url)
        {
            // The ManageFunds analytics page is set for each usable URL, before the button is
            // built.
            _analyticsService.SetCurrentPage(AnalyticsScreenNames.ManageFunds);
            AddButton(url);
        }
    }
}
