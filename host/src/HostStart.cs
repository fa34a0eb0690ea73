using System;
using System.Reflection;
using DryIoc;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.Implementations.Interfaces;
using FenvaRex.Mobile.Core.Config.EnvironmentConfig;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.IoC;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Analytics;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.Utilities;
using MvvmCross;
using MvvmCross.ViewModels;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.Shared.Abstractions.Services;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Host
{
    /// <summary>
    /// What a platform head does at start, with the app's own classes: the container and the IoC
    /// provider over it, the settings read, the Core's loader with this head's platform module, the
    /// app created with the resolver and initialized, the app start registered, the last-chance
    /// initialization and global observers, the app marked initialized, the maps registered, and the app start run.
    /// </summary>
    public static class HostStart
    {
        public const EnvironmentType Environment = EnvironmentType.Development;

        public static App Start(ConsoleView view)
        {
            // The sweeps take the loaded assemblies, so the Core's own and theirs are loaded first.
            foreach (var assembly in typeof(App).Assembly.GetReferencedAssemblies())
            {
                foreach (var reference in Assembly.Load(assembly).GetReferencedAssemblies())
                    Assembly.Load(reference);
            }

            // A start in a process that started an app before (the tests start one after another) replaces it: the earlier app
            // no longer hears the device's connection or watches for inactivity.
            if (Mvx.IoCProvider?.CanResolve<IConnectivityWatcher>() == true)
            {
                Mvx.IoCProvider.Resolve<IConnectivityWatcher>().StopWatching();
                Mvx.IoCProvider.Resolve<IActivityWatcher>().StopWatching();
            }

            var container = new Container();
            _ = new DryMvxIocProvider(container);
            // As MvvmCross's set-up does, the IoC provider is registered for those that take it (the tag popularity action).
            Mvx.IoCProvider.RegisterSingleton<MvvmCross.IoC.IMvxIoCProvider>(Mvx.IoCProvider);

            // The settings, the debug analytics, the exception guard and the navigation extensions are registered by hand (no
            // sweep or module takes them); the settings are read before anything resolves them.
            container.Register<IFileHelper, FileHelper>(Reuse.Singleton);
            container.Register<IConfigService, ConfigService>(Reuse.Singleton);
            container.Register<IFeatureFlagsService, FeatureFlagsService>(Reuse.Singleton);
            container.Register<IDebugAnalyticsService, DebugAnalyticsService>(Reuse.Singleton);
            container.Register<IExceptionGuard, ExceptionGuard>(Reuse.Singleton);
            container.Register<INavigationServiceExtensionsService, NavigationServiceExtensionsService>(Reuse.Singleton);
            // No store on this head: a review the full-screen chart asks for is logged.
            container.Register<Plugin.StoreReview.Abstractions.IStoreReview, Plugin.StoreReview.LoggingStoreReview>(Reuse.Singleton);
            // The decimal formatter (marked for manual registration) that the domain's formatting extension goes through.
            container.Register<IDecimalFormatterService, DecimalFormatterService>(Reuse.Singleton);
            // The file logs (SOLRIRO.Shared.Abstractions.Services' copy, marked for manual registration) that the log targets and the crash reporting write and read.
            container.Register<IFileLogsService, FileLogsService>(Reuse.Singleton);

            // The credentials the REST endpoints' clients (registered by the Core's endpoints module) send.
            container.Register<ICredentialsHolder, CredentialsHolder>(Reuse.Singleton);
            container.RegisterDelegate<ICredentialsHolderReadOnly>(c => c.Resolve<ICredentialsHolder>(), Reuse.Singleton);
            container.Register<IHttpClientHandlerFactoryFactory, SOLRIRO.FenvaRex.Core.Factories.HttpClientHandlerFactoryFactory>(Reuse.Singleton);
            container.Register<ITradingAccountsService, TradingAccountsService>(Reuse.Singleton);
            container.Register<SOLRIRO.FenvaRex.Core.Services.Interfaces.IFenvaRexService, SOLRIRO.FenvaRex.Core.Services.FenvaRexService>(Reuse.Singleton);
            container.Register<IStreamingClientsHolder, FenvaRex.Mobile.Core.Services.Streaming.StreamingClientsHolder>(Reuse.Singleton);
            container.Register<SOLRIRO.FenvaRex.Services.Dralelia.Interfaces.IStreamingClient, HostStreamingClient>(Reuse.Singleton);
            new HostContainerDependencyLoader(view, container).Load(container);

            var configService = container.Resolve<IConfigService>();
            configService.FenvaRexEnvironment = Environment;
            configService.BrandConfigEnvironment = Environment;
            configService.ReadConfiguration();
            ConfigService.Instance = configService;
            // The REST clients and the streaming client talk to the servers the settings name.
            container.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(
                configService[ConfigKeys.Urls.CiApi], configService[ConfigKeys.Urls.CiApi], configService[ConfigKeys.Urls.Dralelia]);
            FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions.NavigationServiceExtensions.SetImplementation(container.Resolve<INavigationServiceExtensionsService>());
            FenvaRex.Domain.Extensions.DecimalFormatterExtension.SetImplementation(container.Resolve<IDecimalFormatterService>());
            FenvaRex.Mobile.Core.Localization.LocalizationProviderLocator.SetImplementation(container.Resolve<FenvaRex.Mobile.Core.Localization.Interfaces.ILocalizationProvider>());
            ((FeatureFlagsService)container.Resolve<IFeatureFlagsService>()).LoadFeatureFlags();
            _ = new Settings(container.Resolve<IStorage>());
            // The crash reporting starts once the settings (its key) are read.
            container.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.ICrashAnalyticsService>();
            // The theme repository (marked for manual registration; the sweeps took the empty one) with its colour files'
            // readers, loaded on the stored or default theme.
            container.Register<IThemeResourcesProvider, LocalJsonThemesResourceProvider>(Reuse.Singleton);
            container.Register<IThemeRepository, ThemeRepository>(Reuse.Singleton, ifAlreadyRegistered: IfAlreadyRegistered.Replace);
            var themes = container.Resolve<IThemeRepository>();
            themes.ReloadThemes().Wait();
            themes.CurrentTheme = themes.DefaultTheme;
            var upDownTheme = container.Resolve<SOLRIRO.Shared.Abstractions.Storage.IThemeStorage>().GetUpDownTheme();
            if (upDownTheme == FenvaRex.Mobile.Core.Enums.Theme.UpDownTheme.NotSpecified)
                themes.SetDefaultUpDownTheme();
            else
                themes.CurrentUpDownTheme = upDownTheme;
            FenvaRex.Mobile.Core.Services.Themes.ThemeRepositoryLocator.SetImplementation(themes);

            var app = new App();
            ((IInjector<IResolver>)app).Inject(container);
            Mvx.IoCProvider.RegisterSingleton<IMvxApplication>(app);
            app.Initialize();

            container.Register<IMvxAppStart, FenvaRexAppStart>(Reuse.Singleton);

            app.InitializeLastChance();
            app.StartGlobalObservers();
            container.Resolve<IConnectivityWatcher>().StartWatching();
            container.Resolve<IApplicationStateWatcher>().IsAppInitialized = true;
            // The maps register their conversions when they are built, as a head's start does; the conversions compiled from an
            // earlier start's maps (Mapster's settings are the process's) are dropped, so this start's users and accounts are mapped.
            var maps = container.Resolve<FenvaRex.Domain.Adapter.Maps.Interfaces.IMapsRegistrationService>();
            maps.Register();
            maps.ClearAllMaps();

            container.Resolve<IMvxAppStart>().Start();
            return app;
        }
    }
}
