/*
 * Registers the Android implementations of the app's platform services in a DryIoc container. Some
 * are singletons tagged with AutoActivated metadata, and some have initializers that run on their
 * instances when they are resolved. A Salesforce Marketing Cloud SDK is added only when its
 * feature flag is on. Load resolves IFeatureFlagsService partway through, so that service must
 * already be registered when this module loads.
 */
using Anotar.NLog;
using Android.App;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Mobile.Core.IoC;
using FenvaRex.Mobile.Core.Security;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Droid.BroadcastReceivers;
using FenvaRex.Mobile.Droid.Handlers;
using FenvaRex.Mobile.Droid.Messenger.Observers;
using FenvaRex.Mobile.Droid.Salesforce;
using FenvaRex.Mobile.Droid.Services;
using FenvaRex.Mobile.Droid.Services.Analytics;
using FenvaRex.Mobile.Droid.Services.Device;
using FenvaRex.Mobile.Droid.Services.Ime;
using FenvaRex.Mobile.Droid.Services.Interfaces;
using FenvaRex.Mobile.Droid.Services.PushNotificationPermissionRequest;
using FenvaRex.Mobile.Droid.Services.PushNotifications;
using FenvaRex.Mobile.Droid.Services.UI;
using FenvaRex.Mobile.Droid.Services.WebBrowser;
using DryIoc;
using Firebase.Messaging;
using MvvmCross.Plugin.Messenger;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Salesforce.MarketingCloud.Android.Notifications;
using Salesforce.MarketingCloud.Android.SFMCSDK;
using Salesforce.MarketingCloud.Core;
using Salesforce.MarketingCloud.Core.Registration;
using Salesforce.MarketingCloud.Core.Shared;
using System.Net.Http;
using static Salesforce.MarketingCloud.Core.Registration.RegistrationConfig;
using MarketingCloudSdk = Salesforce.MarketingCloud.Android.MarketingCloudSdk;

namespace FenvaRex.Mobile.Droid.Configuration.IoC
{
    internal class PlatformSpecificDependenciesModule : SOLRIRO.Shared.Infrastructure.IoC.IModule
    {
        public void Load(IContainer container)
        {
            LoadAssembliesForDomain();

            // The fingerprint plugin's static Current object is registered as is, so every resolve
            // returns that same object.
            container.RegisterInstance<IFingerprint>(CrossFingerprint.Current);

            // DryIoc refuses disposable transients by default. This setting permits them, and
            // whoever resolves one is responsible for disposing it.
            container.Register<INavigationInformationService, NavigationInformationService>(setup: Setup.With(allowDisposableTransient: true));
            container.Register<IKeyboardStateService, KeyboardStateService>(setup: Setup.With(allowDisposableTransient: true));

            // This runs on IFingerprint resolution. It gives the plugin a resolver that reads
            // MAUI's current activity at the moment the plugin asks, not at registration time.
            container.RegisterInitializer<IFingerprint>(
                (b, c) =>
                {
                    CrossFingerprint.SetCurrentActivityResolver(() => Microsoft.Maui.ApplicationModel.Platform.CurrentActivity);
                });

            container.Register<IFingerprintWrapper, FingerprintWrapper>();

            container.Register<IApplicationStateWatcher, ApplicationStateWatcher>(
                Reuse.Singleton,
                setup: Setup.With(metadata: global::FenvaRex.Mobile.Core.IoC.Metadata.AutoActivated.It));

            // IApplicationStateInformer resolves to the same watcher singleton instead of a second
            // instance.
            container.RegisterMapping<IApplicationStateInformer, IApplicationStateWatcher>();

            container.Register<ICrashAnalyticsService, DroidCrashAnalyticsService>(
                Reuse.Singleton,
                Setup.With(metadata: global::FenvaRex.Mobile.Core.IoC.Metadata.AutoActivated.It));

            // The async lambda is used where a void-returning callback is expected. Resolving the
            // service therefore returns once Start reaches its first incomplete await, without
            // waiting for it to finish.
            container.RegisterInitializer<ICrashAnalyticsService>(
                async (service, b) =>
                {
                    await service.Start();
                });

            container.Register<IDroidLocalyticsWrapper, DroidLocalyticsWrapper>(
                Reuse.Singleton,
                Setup.With(metadata: global::FenvaRex.Mobile.Core.IoC.Metadata.AutoActivated.It));

            // Both wrapper interfaces share the one Android Localytics singleton.
            container.RegisterMapping<ILocalyticsWrapper, IDroidLocalyticsWrapper>();
            container.Register<IGoogleAnalyticsWrapper, DroidGoogleAnalyticsWrapper>(Reuse.Singleton);

            container.Register<SOLRIRO.FenvaRex.Core.Factories.IPlatformClientHandlerProvider, DroidPlatformClientHandlerProvider>();

            container.Register<IShakeListenerService, DroidShakeListenerService>(
                Reuse.Singleton,
                Setup.With(metadata: global::FenvaRex.Mobile.Core.IoC.Metadata.AutoActivated.It));

            container.Register<IUiTestBackdoorService, DroidUiTestBackdoorService>(Reuse.Singleton);
            container.RegisterInitializer<IUiTestBackdoorService>((service, b) => service.Configure());

            container.Register<IPlatformCulture, DroidPlatformCulture>();

            container.Register<SOLRIRO.Shared.Abstractions.Services.IExternalAppOpener, DroidExternalAppOpener>();

            container.Register<IWebViewProvider, WebViewProvider>(Reuse.Singleton);
            container.Register<IChartsLifecycleManager, DroidChartsLifecycleManager>(Reuse.Singleton);

            container.Register<LocaleChangeBroadcastReceiver>(Reuse.Singleton);

            container.Register<IApplicationInfoProvider, DroidApplicationInfoProvider>();

            // AppendNewImplementation keeps any other registrations for the same service types.
            // Resolving a collection of them then includes this observer alongside the others.
            container.RegisterMany<SnackbarMessageObserver>(
                Reuse.Singleton,
                ifAlreadyRegistered: IfAlreadyRegistered.AppendNewImplementation);

            // One HttpClient, built on AndroidMessageHandler so requests go through Android's
            // native networking stack, is shared by every consumer.
            container.RegisterDelegate(_ => new HttpClient(new Xamarin.Android.Net.AndroidMessageHandler()), Reuse.Singleton);

            container.Register<SOLRIRO.FenvaRex.Common.IConnectivityWatcher, DroidConnectivityWatcher>(Reuse.Singleton);

            container.Register<ICiRecyclerViewPoolsManager, CiRecyclerViewPoolsManager>(Reuse.Singleton);

            container.Register<IPlatformCleanService, DroidPlatformCleanService>();

            container.Register<IAppTrackingService, DroidAppTrackingService>();

            container.Register<SOLRIRO.Notifications.PushNotifications.Services.PushNotificationPermissionRequest.IPushNotificationPermissionRequestService, PushNotificationPermissionRequestService>();

            // The flag is read once at load time, so changing it later neither adds nor removes
            // the Salesforce registration.
            var featureFlagsService = container.Resolve<SOLRIRO.Shared.Abstractions.Services.IFeatureFlagsService>();
            if (featureFlagsService[Core.Enums.FeatureFlagsKeys.EnableSalesforcePushNotifications])
            {
                // The delegate runs on first resolve, and the SDK is then kept as a singleton. The
                // first RegistrationConfig argument asks Firebase for the push token and hands the
                // completed task to the SFMC SDK. The notification options supply the small icon,
                // launch intent and channel id. SDK errors are logged, and McSdkListener gets
                // MAUI's application context.
                container.RegisterDelegate<ISalesforceSdk>(
                    () =>
                        new SalesforceSdk(
                            new RegistrationConfig(
                                () =>
                                {
                                    FirebaseMessaging.Instance.GetToken().AddOnCompleteListener(new Listeners.Firebase.GmsOnCompleteListener(gmcTask =>
                                    {
                                        SFMCSdk.RequestSdk(new SfmcRequestPushTokenSetup(gmcTask));
                                    }));
                                },
                                NotificationCustomizationOptions
                                    .Create(
                                        Resource.Drawable.ic_notification_small,
                                        new SfmcLaunchIntentProvider(new PushNotificationBuilder()),
                                        new SfmcNotificationChannelIdProvider()),
                                e => LogTo.ErrorException("Salesforce exception", e),
                                new McSdkListener(Microsoft.Maui.ApplicationModel.Platform.AppContext))),
                    Reuse.Singleton);
            }
        }
        private static void LoadAssembliesForDomain()
        {
        }
    }
}
