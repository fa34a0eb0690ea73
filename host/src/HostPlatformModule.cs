/*
 * Load fills the container with the console head's implementations, each as a singleton that
 * replaces any earlier registration of the same service. Every service the console view implements
 * resolves to the one view passed in. Where several interfaces share an object, one concrete or
 * primary registration is made and the others are delegates that resolve it, so each set yields a
 * single instance. Delegates run on first resolution, not during Load, so a delegate that resolves
 * another service gets whatever is registered under it at that time.
 */
using DryIoc;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Base;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Plugin.Fingerprint.Abstractions;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console head's services in place of the Android/iOS ones: the console view presents the
    /// view models, answers the dialogs, shows the full-screen actions and the secure browser's addresses, the calling thread is the main thread, the device is
    /// this machine (the console answers for its fingerprint reader; no charts, no UI-test backdoors), and the strings come from the
    /// Core's AppResources. Registered after the sweeps, so they replace what those made.
    /// </summary>
    public class HostPlatformModule : IModule
    {
        private readonly ConsoleView _view;
        /// <summary>
        /// Handed out for every IResolver request, whatever container Load is given.
        /// </summary>
        private readonly IContainer _resolver;

        /// <summary>
        /// The container exposed as the resolver is taken apart from the one Load fills; the Host
        /// loader passes the same container for both.
        /// </summary>
        public HostPlatformModule(ConsoleView view, IContainer resolver)
        {
            _view = view;
            _resolver = resolver;
        }

        public void Load(IContainer container)
        {
            // Replace makes these registrations win over any made earlier for the same service,
            // instead of adding alternatives; only the persistent message observer below is
            // appended.
            const IfAlreadyRegistered replace = IfAlreadyRegistered.Replace;
            container.RegisterDelegate<IResolver>(_ => _resolver, Reuse.Singleton, replace);
            // One hub is built on first use, so everything that resolves the messenger, including
            // the snackbar observer, publishes and subscribes on the same hub.
            container.RegisterDelegate<IMvxMessenger>(_ => new MvxMessengerHub(), Reuse.Singleton, replace);
            container.RegisterDelegate<IMvxViewPresenter>(_ => _view, Reuse.Singleton, replace);
            container.RegisterDelegate<INavigationInformationService>(_ => _view, Reuse.Singleton, replace);
            // The dispatcher resolves its presenter from the container, which yields the console
            // view registered above.
            container.RegisterDelegate<IMvxViewDispatcher>(c => new MvxViewDispatcher(c.Resolve<IMvxViewPresenter>()), Reuse.Singleton, replace);
            // Both main-thread dispatcher services forward to the view dispatcher, so all three
            // names resolve to one object.
            container.RegisterDelegate<IMvxMainThreadAsyncDispatcher>(c => c.Resolve<IMvxViewDispatcher>(), Reuse.Singleton, replace);
            container.RegisterDelegate<IMvxMainThreadDispatcher>(c => c.Resolve<IMvxViewDispatcher>(), Reuse.Singleton, replace);
            container.Register<ICiViewModelLocator, CiViewModelLocator>(Reuse.Singleton, replace);
            // Forwards to the app's locator registration, so either interface gives the same
            // locator.
            container.RegisterDelegate<IMvxViewModelLocator>(c => c.Resolve<ICiViewModelLocator>(), Reuse.Singleton, replace);
            container.Register<IMvxViewModelLoader, MvxViewModelLoader>(Reuse.Singleton, replace);
            container.Register<FenvaRex.Mobile.Core.Services.Navigation.Interfaces.IExtendedMvxNavigationService, FenvaRex.Mobile.Core.Services.Navigation.ExtendedMvxNavigationService>(Reuse.Singleton, replace);
            // The MvvmCross navigation service is the extended one, shared through this forwarding
            // delegate.
            container.RegisterDelegate<IMvxNavigationService>(c => c.Resolve<FenvaRex.Mobile.Core.Services.Navigation.Interfaces.IExtendedMvxNavigationService>(), Reuse.Singleton, replace);
            container.Register<IMvxTextProvider, AppResourcesTextProvider>(Reuse.Singleton, replace);
            container.Register<ILocalizationProvider, LocalizationProvider>(Reuse.Singleton, replace);
            container.RegisterDelegate<IDialogService>(_ => _view, Reuse.Singleton, replace);
            container.Register<HostDeviceInfoService>(Reuse.Singleton, replace);
            // Device info and device id both come from the single HostDeviceInfoService instance
            // registered just above.
            container.RegisterDelegate<IDeviceInfoService>(c => c.Resolve<HostDeviceInfoService>(), Reuse.Singleton, replace);
            container.RegisterDelegate<IDeviceIdService>(c => c.Resolve<HostDeviceInfoService>(), Reuse.Singleton, replace);
            container.Register<IConnectivityWatcher, ConnectivityWatcher>(Reuse.Singleton, replace);
            // RegisterMany lets DryIoc choose the service types HostSystemService is registered
            // under, rather than naming one here.
            container.RegisterMany(new[] { typeof(HostSystemService) }, Reuse.Singleton, replace);
            container.RegisterDelegate<IConsoleWindowService>(_ => _view, Reuse.Singleton, replace);
            container.RegisterDelegate<IUiTestBackdoorService>(_ => _view, Reuse.Singleton, replace);
            container.Register<ApplicationStateWatcher>(Reuse.Singleton, replace);
            // The watcher and informer interfaces forward to one ApplicationStateWatcher, so state
            // set through one is seen through the other.
            container.RegisterDelegate<IApplicationStateWatcher>(c => c.Resolve<ApplicationStateWatcher>(), Reuse.Singleton, replace);
            container.RegisterDelegate<IApplicationStateInformer>(c => c.Resolve<ApplicationStateWatcher>(), Reuse.Singleton, replace);
            container.RegisterDelegate<IFingerprint>(_ => _view, Reuse.Singleton, replace);
            container.Register<FenvaRex.Domain.Interfaces.IPlatformCulture, HostPlatformCulture>(Reuse.Singleton, replace);
            container.Register<FenvaRex.Domain.Services.Interfaces.ICurrencySymbolService, HostCurrencySymbolService>(Reuse.Singleton, replace);
            container.Register<SOLRIRO.FenvaRex.Core.Factories.IPlatformClientHandlerProvider, HostClientHandlerProvider>(Reuse.Singleton, replace);
            container.RegisterDelegate<IFullScreenActionsPlatformService>(_ => _view, Reuse.Singleton, replace);
            container.RegisterDelegate<INavigationStacksProvider>(_ => _view, Reuse.Singleton, replace);
            container.Register<FenvaRex.Mobile.Core.Services.Device.Interfaces.IPushTokenProvider, HostPushTokenProvider>(Reuse.Singleton, replace);
            container.RegisterDelegate<SOLRIRO.Shared.Abstractions.Services.ISecureBrowserService>(_ => _view, Reuse.Singleton, replace);
            // The back-navigation service is built once, on first resolution, around the same
            // view.
            container.RegisterDelegate<IBackNavigationService>(_ => new HostBackNavigationService(_view), Reuse.Singleton, replace);
            container.Register<FenvaRex.Mobile.Core.Services.Charts.Interfaces.IChartsLifecycleManager, HostChartsLifecycleManager>(Reuse.Singleton, replace);
            container.Register<IPresentationInfoService, HostPresentationInfoService>(Reuse.Singleton, replace);
            // The crash reporting, started as it is built (the start builds it, as the Android head's auto-activation does).
            container.Register<ICrashAnalyticsService, HostCrashAnalyticsService>(Reuse.Singleton, replace);
            // The lambda given as the initializer is async void, so resolution returns without
            // waiting for Start to finish.
            container.RegisterInitializer<ICrashAnalyticsService>(async (service, _) => await service.Start());
            container.Register<MvvmCross.Views.IMvxViewsContainer, HostViewsContainer>(Reuse.Singleton, replace);
            // Appended, not replaced, so this observer is added alongside any persistent message
            // observers registered before; it takes the concrete view rather than a view
            // interface.
            container.RegisterDelegate<FenvaRex.Mobile.Core.Messenger.Observers.Base.IPersistentMessageObserver>(c => new HostSnackbarMessageObserver(c.Resolve<FenvaRex.Domain.Factories.Interfaces.ITaskFactory>(), _view, c.Resolve<IMvxMessenger>()), Reuse.Singleton, IfAlreadyRegistered.AppendNewImplementation);
            container.Register<HostLocalyticsWrapper>(Reuse.Singleton, replace);
            // The wrapper interface forwards to the concrete registration, so both names share one
            // in-memory inbox.
            container.RegisterDelegate<FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces.ILocalyticsWrapper>(c => c.Resolve<HostLocalyticsWrapper>(), Reuse.Singleton, replace);
            container.Register<FenvaRex.Mobile.Core.Services.Application.Interfaces.IApplicationInfoProvider, HostApplicationInfoProvider>(Reuse.Singleton, replace);
            container.Register<FenvaRex.Mobile.Core.Providers.Interfaces.ILoggerConfigurator, FenvaRex.Mobile.Core.Providers.LoggerConfigurator>(Reuse.Singleton, replace);
            // The ping service used here is the Android head's implementation.
            container.Register<IPingService, FenvaRex.Mobile.Droid.Services.AndroidPingService>(Reuse.Singleton, replace);
            // The platform's HTTP client for plain web requests (the performance-analytics preload), over its client handler.
            container.RegisterDelegate(c => new System.Net.Http.HttpClient(c.Resolve<SOLRIRO.FenvaRex.Core.Factories.IPlatformClientHandlerProvider>().Handler), Reuse.Singleton, replace);
        }
    }
}
