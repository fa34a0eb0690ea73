/*
 * Acts as the iOS application delegate for an MvvmCross app. It passes platform lifecycle and
 * remote-notification callbacks on to services that arrive later through the IInjector<T>.Inject
 * methods. Each Inject stores its service in a field, and callbacks reach those fields through
 * null-conditional calls, so a callback that fires before its service is injected does nothing.
 * Foreground and background changes go first to the state watcher and then out as messenger
 * messages, and entering the foreground also raises a static event. The Localytics injection waits
 * for the configuration service before initializing, and the theme injection hooks process-wide
 * handlers that log unobserved and unhandled exceptions.
 */
using UIKit;
using MvvmCross.Platforms.Ios.Core;
using System;
using System.Threading.Tasks;
using MvvmCross.Binding;
using MvvmCross.IoC;
using Newtonsoft.Json;
using FenvaRex.Mobile.iOS.Configuration;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using Foundation;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Platforms.Ios.Views;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.iOS.PushNotifications;
using FenvaRex.Mobile.Core.Services.Log;
using FenvaRex.Mobile.iOS.Extensions;
using NLog.Config;
using NLog.Targets;
using MvvmCross.Navigation;
using UserNotifications;
using Xamarin.Essentials;
using FenvaRex.Mobile.Shared.Infrastructure.Platform;
using FenvaRex.Mobile.UITests.Backdoors.iOS;

namespace FenvaRex.Mobile.iOS
{
    /// <summary>
    /// Registered with the Objective-C runtime as "AppDelegate", the same name Main passes to
    /// UIApplication.Main, which is how UIKit finds and creates this class.
    /// </summary>
    [Register("AppDelegate")]
    public class AppDelegate
        : MvxApplicationDelegate<Setup, Core.App>,
        IInjector<IApplicationStateInformer>,
        IInjector<IConfigService>,
        IInjector<INotificationsHandler>,
        IInjector<IApplicationStateWatcher>,
        IInjector<IUserRepository>,
        IInjector<IMvxMessenger>,
        IInjector<ILocalyticsWrapper>,
        IInjector<IFileLogsService>,
        IInjector<IThemeRepository>
    {
        const int BackButtonImageSide = 25;

        IApplicationStateInformer _stateInformer;
        INotificationsHandler _notificationsHandler;
        IApplicationStateWatcher _applicationStateWatcher;
        IUserRepository _userRepository;
        IMvxMessenger _messenger;
        IFileLogsService _fileLogsService;
        NSDictionary _launchOptions;
        ILocalyticsWrapper _localyticsWrapper;
        IThemeRepository _themeRepository;
        ILocalizationProvider _localizationProvider;

        /// <summary>
        /// Shared by both exception handlers below and created once, when the type is initialized.
        /// </summary>
        static NLog.Logger AnotarLogger = LogHelper.CreateAnotarLogger();

        /// <summary>
        /// Raised with a null sender and null arguments, so subscribers learn only that the app
        /// entered the foreground. Because it is static, subscribers need no reference to the
        /// delegate instance.
        /// </summary>
        public static event EventHandler AppEnteredForeground;

        public override void DidEnterBackground(UIApplication application)
        {
            // The watcher is notified before any subscriber of the background message.
            _applicationStateWatcher?.AppMovedToBackground();
            _messenger?.Publish(new AppDidEnterBackgroundMessage(this));
        }

        public override void WillEnterForeground(UIApplication application)
        {
            _applicationStateWatcher?.AppMovedToForeground();
            _messenger?.Publish(new AppDidEnterForegroundMessage(this));

            // Fires last, after the watcher and the messenger, and only when a handler is
            // attached.
            AppEnteredForeground?.Invoke(null, null);
        }

        public override void RegisteredForRemoteNotifications(UIApplication application, NSData deviceToken)
        {
            // The device token is handed on unchanged. If no handler has been injected yet, the
            // registration is dropped.
            _notificationsHandler?.RegisteredForRemoteNotifications(application, deviceToken);
        }

        public override void DidReceiveRemoteNotification(UIApplication application, NSDictionary userInfo,
            Action<UIBackgroundFetchResult> completionHandler)
        {
            // No base call: the base optional method throws.
            LogHelper.LogToConsole($"Entered {nameof(DidReceiveRemoteNotification)}\n" +
                                   $"{userInfo.ToSerializedString()}");

            // The completion handler goes to the notifications handler together with the payload,
            // and this method does not invoke it itself.
            _notificationsHandler?.DidReceiveRemoteNotification(application, userInfo, completionHandler);
        }

        /// <summary>
        /// Declared async void so the injector can call it without awaiting. If the config service
        /// resolves at once, the wrapper is initialized at once. Otherwise the method returns to
        /// its caller at the first await while polling goes on.
        /// </summary>
        public async void Inject(ILocalyticsWrapper service)
        {
            _localyticsWrapper = service;
            // A null result takes the waiting branch below.
            var configService = Mvx.IoCProvider.Resolve<IConfigService>();
            if (configService != null)
            {
                service.Initialize(configService.LocalyticsAppKey);
            }
            else
            {
                // Asks, through the messenger, for dependencies to be registered, so that the
                // polling loop below can later resolve the config service.
                _messenger.Publish(new RegisterDependenciesMessage(this));
                // Polls every 100 ms with no limit on the number of attempts. For example, if the
                // config service first resolves after 250 ms, the checks at 100 and 200 ms fail
                // and the third check, at 300 ms, succeeds.
                while (configService == null)
                {
                    await Task.Delay(100);
                    configService = Mvx.IoCProvider.Resolve<IConfigService>();
                }

                service.Initialize(configService.LocalyticsAppKey);
            }
        }
        public void Inject(IFileLogsService service)
        {
            _fileLogsService = service;
        }

        public void Inject(IThemeRepository service)
        {
            _themeRepository = service;

            // The handlers are attached here, so they log only exceptions raised after the theme
            // repository is injected. A second injection would attach them a second time.
            TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
        }

        /// <summary>
        /// Loads one CultureInfo into the localization provider for each entry in the product
        /// catalog's supported list, built from its short culture code. An empty list loads
        /// nothing. A code .NET does not recognize makes the CultureInfo constructor throw.
        /// </summary>
        void SetupSupportedCultureInfo()
        {
            _localizationProvider = Mvx.IoCProvider.Resolve<ILocalizationProvider>();
            foreach (var capiSupportedCulturInfo in Mvx.IoCProvider.Resolve<IConfigService>().ProductCatalog.CapiSupportedCulturInfo)
            {
                _localizationProvider.LoadCultureInfo(new System.Globalization.CultureInfo(capiSupportedCulturInfo.ShortCultureCode));
            }
        }

        void SetStatusBarStyle()
        {
            // A black bar style gets light status-bar content, and every other style gets dark
            // content. Neither change is animated.
            if (_themeRepository.GetPrimaryTheme().BarStyle == UIBarStyle.Black)
            {
                UIApplication.SharedApplication.SetStatusBarStyle(UIStatusBarStyle.LightContent, false);
            }
            else
            {
                UIApplication.SharedApplication.SetStatusBarStyle(UIStatusBarStyle.DarkContent, false);
            }
        }

        private void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Logs the exception carried by the event and does not call SetObserved.
            AnotarLogger.Error(e.Exception, $"Task Scheduler has raised an Unobserved Task Exception.");
        }

        private void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so a value that is not an Exception is
            // serialized into the message text instead.
            if (e.ExceptionObject is Exception)
            {
                AnotarLogger.Error((Exception)e.ExceptionObject, $"AppDomain has raised an Unhandled Exception.");
            }
            else
            {
                AnotarLogger.Error($"AppDomain has raised an Unhandled Exception. Object {e.ExceptionObject.ToSerializedString()}.");
            }
        }

        void RegisterCategories()
        {
            // Registers categories only on iOS 11 and later. On earlier versions the method does
            // nothing.
            if (UIDevice.CurrentDevice.CheckSystemVersion(11, 0))
            {
                // Four actions, each of which brings the app to the foreground when chosen.
                var accountManagementActions = new UNNotificationAction[]{
                    UNNotificationAction.FromIdentifier(NSAccountManagementCategory.LoggedOutActionId, NSAccountManagementCategory.LoggedOutActionText, UNNotificationActionOptions.Foreground),
                    UNNotificationAction.FromIdentifier(NSAccountManagementCategory.PandingSettlementActionId, NSAccountManagementCategory.PandingSettlementActionText, UNNotificationActionOptions.Foreground),
                    UNNotificationAction.FromIdentifier(NSAccountManagementCategory.ForceResetPasswordId, NSAccountManagementCategory.ForceResetPasswordText, UNNotificationActionOptions.Foreground),
                    UNNotificationAction.FromIdentifier(NSAccountManagementCategory.ForceUpdateAppId, NSAccountManagementCategory.ForceUpdateAppText, UNNotificationActionOptions.Foreground)
                };

                // Attaches no intent identifiers. CustomDismissAction makes the system report when
                // the user dismisses a notification of this category.
                var accountManagementCategory = UNNotificationCategory.FromIdentifier(NSAccountManagementCategory.CategoryIdentifier, accountManagementActions, new string[] { }, UNNotificationCategoryOptions.CustomDismissAction);
                var categoryArray = new UNNotificationCategory[] { accountManagementCategory };

                var notCtr = UNUserNotificationCenter.Current;
                // Setting categories replaces any set registered earlier, so after this call this
                // single category is the app's whole set.
                notCtr.SetNotificationCategories(new NSSet<UNNotificationCategory>(categoryArray));
            }
        }

        /// <summary>
        /// The explicit implementations only store the service for the callbacks above. The public
        /// Inject overloads for ILocalyticsWrapper and IThemeRepository also do extra work.
        /// </summary>
        void IInjector<INotificationsHandler>.Inject(INotificationsHandler service)
        {
            _notificationsHandler = service;
        }

        void IInjector<IApplicationStateInformer>.Inject(IApplicationStateInformer service)
        {
            _stateInformer = service;
        }

        void IInjector<IApplicationStateWatcher>.Inject(IApplicationStateWatcher service)
        {
            _applicationStateWatcher = service;
        }

        void IInjector<IUserRepository>.Inject(IUserRepository service)
        {
            _userRepository = service;
        }

        void IInjector<IMvxMessenger>.Inject(IMvxMessenger service)
        {
            _messenger = service;
        }

        void IInjector<IConfigService>.Inject(IConfigService service)
        {
        }
    }
}
