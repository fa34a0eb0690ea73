/*
 * Handles application start-up, with services taken from a DryIoc resolver that must be injected
 * through IInjector first, since Initialize and the other methods all read it. Initialize only
 * checks for a first run and, on one, removes the stored user session before it returns.
 * InitializeLastChance resolves a fixed set of services inside a security stopwatch and keeps only
 * the messenger. The other results are dropped, so those calls matter only because they make the
 * container build each service. StartGlobalObservers builds the app-wide message observers and
 * starts each on the shared messenger, along with every registered persistent observer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Events.ApplicationEvents;
using FenvaRex.Mobile.Core.Events.NavigationEvents.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Messenger.Observers.Commands;
using FenvaRex.Mobile.Core.Messenger.Observers.Connection;
using FenvaRex.Mobile.Core.Messenger.Observers.Navigation;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.MultiDirection;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.SameDirection;
using FenvaRex.Mobile.Core.Messenger.Observers.PushNotifications;
using FenvaRex.Mobile.Core.Messenger.Observers.Shell;
using FenvaRex.Mobile.Core.Messenger.Observers.ViewModels;
using FenvaRex.Mobile.Core.Services.Interfaces;
using DryIoc;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using SOLRIRO.Common;
using SOLRIRO.ModularisationBucket.Infrastructure;

namespace FenvaRex.Mobile.Core
{
    public class App : MvxApplication, IInjector<IResolver>
    {
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        private IMvxMessenger _messenger;

        /// <summary>
        /// Set only by Inject; every other method in the class reads it without a null check.
        /// </summary>
        private IResolver _resolver;

        public ICiViewModelLocator Locator { private get; set; }

        [SuppressMessage("ReSharper", "UnusedVariable")]
        public override void Initialize()
        {
            // This throws if Inject has not yet supplied the resolver, because the helper resolves
            // its services through it.
            CleanSecureStorageOnFirstRunService();
        }

        public void StartGlobalObservers()
        {
            // Resolved only so the container builds it; the instance is not kept.
            this._resolver.Resolve<IDeepLinkService>();

            // The app's own observers, on whatever screen is up: a command's failure, no internet for a
            // request, a change of the connection and a push received in the foreground each show to the user; a long-running
            // operation and a request to close the screens of a kind are heard on whatever screen is up; a log-out ends the
            // shell start's NIGO follow; a modal's close asks the screen below for the snackbar of how it ended.
            var messenger = this._resolver.Resolve<IMvxMessenger>();
            // Each type is built by the MvvmCross container rather than the DryIoc resolver, so
            // its constructor arguments come from there. Each call builds new instances, so
            // calling this method twice starts a second set of observers. A type that is not an
            // IMessageObserver fails the cast with an InvalidCastException.
            foreach (var observerType in new[] { typeof(CommandExceptionMessageObserver), typeof(NoInternetConnectionMessageObserver), typeof(ConnectionChangedSnackbarMessageObserver), typeof(NewNotificationMessageObserver), typeof(BusyOnLongRunningAsyncOperation), typeof(CloseAllSpecificViewModelsMessageObserver), typeof(SameDirectionSuccessfulClosePositionsMessageObserver), typeof(SameDirectionDealerApprovalClosePositionMessageObserver), typeof(SameDirectionQuoteClosePositionTransactionObserver), typeof(MultiDirectionSuccessfulClosePositionsMessageObserver), typeof(MultiDirectionDealerApprovalClosePositionMessageObserver), typeof(MultiDirectionQuoteClosePositionTransactionObserver), typeof(UserLoggedOutShellMessageObserver), typeof(RequestSnackbarMessageObserver) })
            {
                ((IMessageObserver)Mvx.IoCProvider.IoCConstruct(observerType)).Start(messenger);
            }

            // The head's own persistent observers (its snackbar's display), registered alongside one another.
            foreach (var observer in this._resolver.ResolveMany<IPersistentMessageObserver>())
            {
                // With no persistent observers registered, the loop does nothing; they start in
                // the order ResolveMany returns them.
                observer.Start(messenger);
            }
        }

        public void InitializeLastChance()
        {
            // The stopwatch opened here is closed at the end of the method, so it times every
            // resolution below.
            var securityInitializationStopWatch = StopWatchLogger.InitializeSecurity();
            this._resolver.Resolve<IPatchInitializer>();
            this._resolver.Resolve<IRecomendationPool>();
            this._resolver.Resolve<ISpreadBettingPool>();
            this._resolver.Resolve<IKnockoutMinDistancePool>();
            this._resolver.Resolve<IShuttle>();
            this._resolver.Resolve<IEventAggregator>();
            this._resolver.Resolve<IDeviceSecurityService>();
            this._resolver.Resolve<IMarketDelayService>();
            this._resolver.Resolve<IManualOrderTicketViewModel>();

            // The messenger comes from the MvvmCross container, unlike the services around it, and
            // is kept in the field.
            this._messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            this._resolver.Resolve<ILanguageService>();

            this._resolver.Resolve<IApplicationEventsStateManager>();

            this._resolver.Resolve<IAfterAuthenticateActionsAggregator>();

            this._resolver.Resolve<IChartingService>();
            StopWatchLogger.DisposeSecurity(securityInitializationStopWatch);
        }

        /// <summary>
        /// This is an explicit implementation, so the resolver can only be set through an
        /// IInjector&lt;IResolver&gt; reference.
        /// </summary>
        void IInjector<IResolver>.Inject(IResolver service)
        {
            this._resolver = service;
        }

        private void CleanSecureStorageOnFirstRunService()
        {
            var checkIfFirstRun = this._resolver.Resolve<ICheckIfFirstRunService>();

            var isFirstRun = checkIfFirstRun.IsFirstRun();

            // Not a first run, so the stored session is left as it is.
            if (isFirstRun == false)
            {
                return;
            }

            var userSessionService = this._resolver.Resolve<IUserSessionService>();

            // Task.Run moves the async removal onto the thread pool, so its continuations do not
            // need the calling thread, and Wait blocks Initialize until the removal ends. A
            // failure surfaces as an AggregateException.
            Task.Run(async () => await userSessionService.RemoveUserSession()).Wait();
        }
    }
}
