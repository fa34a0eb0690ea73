/*
 * Registers the iOS implementations of the app's services, controls, adapters, menus and factories
 * in the DryIoc container. Registrations made with Reuse.Singleton share one instance per
 * container, instance registrations hand back the object built here, and the rest use DryIoc's
 * default transient reuse, so each resolution builds a new object. A service registered both by
 * interface and by concrete type is two separate registrations, so the two can yield different
 * objects. The crash analytics service also gets an initializer that starts sending stored
 * reports.
 */
using System.Net.Http;
using FenvaRex.Mobile.Core.IoC;
using FenvaRex.Mobile.iOS.UILibrary.Scrolling;
using FenvaRex.Mobile.Shared.Abstractions.Adapters.Frameworks.Http;

namespace FenvaRex.Mobile.iOS.Configuration.IoC
{
    using System;
    using FenvaRex.Mobile.Core.Common;
    using FenvaRex.Mobile.Core.Services.Interfaces;
    using FenvaRex.Mobile.iOS.GestureRecognizers;
    using FenvaRex.Mobile.iOS.Services.Common;
    using FenvaRex.Mobile.iOS.Services.Framework;
    using FenvaRex.Mobile.iOS.Services.Navigation;
    using FenvaRex.Mobile.iOS.Services.System.DataEntry;
    using FenvaRex.Mobile.iOS.Services.System.Preferences;
    using FenvaRex.Mobile.iOS.Services.UI;
    using FenvaRex.Mobile.iOS.Services.UI.Analytics;
    using FenvaRex.Mobile.iOS.UILibrary.Charts;
    using FenvaRex.Mobile.iOS.UILibrary.Charts.Superimpositions;
    using FenvaRex.Mobile.iOS.UILibrary.Controls;
    using FenvaRex.Mobile.iOS.UILibrary.Contract;
    using FenvaRex.Mobile.iOS.UILibrary.Menu;
    using FenvaRex.Mobile.iOS.UILibrary.Popup;
    using FenvaRex.Mobile.iOS.UILibrary.Popup.DateTimePicker;
    using FenvaRex.Mobile.iOS.UILibrary.Popup.PriceRangeInput;
    using FenvaRex.Mobile.iOS.UILibrary.Popup.SearchPicker;
    using FenvaRex.Mobile.iOS.UILibrary.Scrolling;
    using FenvaRex.Mobile.iOS.UILibrary.SearchInput;
    using FenvaRex.Mobile.iOS.UILibrary.Selector;
    using FenvaRex.Mobile.iOS.UILibrary.Sparklines;
    using FenvaRex.Mobile.iOS.UILibrary.Statistic;
    using FenvaRex.Mobile.iOS.UILibrary.WebBrowser;
    using FenvaRex.Mobile.Shared.Abstractions.Adapters.Analytics;
    using FenvaRex.Mobile.Shared.Abstractions.Frameworks.Config;
    using FenvaRex.Mobile.Shared.Abstractions.System.DataEntry;
    using FenvaRex.Mobile.Shared.Abstractions.System.Preferences;
    using FenvaRex.Mobile.Shared.Abstractions.UILibrary.Scrolling;
    using FenvaRex.Mobile.Shared.Abstractions.UILibrary.Scrolling.ScrollComponents;
    using FenvaRex.Mobile.Shared.Infrastructure.Adapters.System.DataEntry;
    using FenvaRex.Mobile.Shared.Infrastructure.Adapters.System.Preferences;
    using FenvaRex.Mobile.Shared.Infrastructure.Frameworks.Config;
    using FenvaRex.Mobile.Shared.Infrastructure.UILibrary.Scrolling;
    using FenvaRex.Mobile.Shared.Infrastructure.UILibrary.Scrolling.ScrollComponents;
    using DryIoc;
    using ObjCRuntime;
    using UIKit;
    using SOLRIRO.Shared.Infrastructure.IoC;

    internal class PlatformSpecificDependenciesModule : IModule
    {
        public void Load(IContainer container)
        {
            // Register app shared framework components
            container.RegisterInstance<ICrashAnalyticsService>(new iOSCrashAnalyticsService());
            // The container receives an async lambda, so resolution does not wait for the unsent
            // reports to finish sending.
            container.RegisterInitializer<ICrashAnalyticsService>(async (service, resolver) => await service.SendUnsentReports());
            container.RegisterInstance<IUiTestBackdoorService>(new iOSUiTestBackdoorService());

            // Register services
            container.Register<IViewLayoutChangedService, iOSLayoutObservableService>(Reuse.Singleton);
            // Registered only under its concrete type.
            container.RegisterInstance(new iOSClipboardService());
            // Replace swaps out any earlier registration of this type instead of adding a second
            // one.
            container.Register<iOSActivityIndicator>(Reuse.Singleton, ifAlreadyRegistered: IfAlreadyRegistered.Replace);

#pragma warning disable CA1416 // Validate platform compatibility
            var systemServiceFactory = new iOSSystemServiceFactory();
#pragma warning restore CA1416 // Validate platform compatibility
            // The service type is taken from the declared return type of
            // BuildWindowActionsService.
            container.RegisterInstance(systemServiceFactory.BuildWindowActionsService());
#pragma warning disable CA1416 // Validate platform compatibility
            container.Register<IDropDownPositioningService, iOSDropDownPositioningService>(Reuse.Singleton);
#pragma warning restore CA1416 // Validate platform compatibility
            // This container-built singleton is a different object from the instance registered
            // under ICrashAnalyticsService above.
            container.Register<iOSCrashAnalyticsService>(Reuse.Singleton);
            container.Register<iOSDialogService>(Reuse.Singleton);
            container.Register<iOSDbSchemaCreatorService>(Reuse.Singleton);
            container.Register<iOSCandleLongPressBackdoor>(Reuse.Singleton);
            container.Register<iOSStateRestoreBackdoor>(Reuse.Singleton);
            container.Register<iOSStateCaptureBackdoor>(Reuse.Singleton);
            // As with crash analytics, this singleton is separate from the instance registered
            // under IUiTestBackdoorService.
            container.Register<iOSUiTestBackdoorService>(Reuse.Singleton);

            // Register controls
            container.Register<CiScrollViewSnapHelper>();
            // The open generic is closed with UIView and ICiInfiniteScrollViewDelegate; it is
            // transient, so each consumer gets its own extender.
            container.Register<ICiInfiniteScrollViewExtender, CiInfiniteScrollViewExtender<UIView, ICiInfiniteScrollViewDelegate>>();
            container.Register<ICiScrollViewDelegate, iOSCiScrollViewDelegate>();
            container.Register<ICiInfiniteScrollViewDelegate, iOSCiInfiniteScrollViewDelegate>();
            // With DryIoc's default of appending, both horizontal and vertical handlers stay under
            // ICiScrollViewHandler and can be resolved together as a collection.
            container.Register<ICiScrollViewHandler, iOSHorizontalCiScrollViewHandler>();
            container.Register<ICiScrollViewHandler, iOSVerticalCiScrollViewHandler>();

            // Adapters
            container.Register<IDateTimePickerInitializer, DateTimePicker>();
            container.Register<IPriceRangeInputInitializer, PriceRangeInputInitializer>();
            container.Register<IDateTimePickerProvider, DateTimePicker>();
            container.Register<IPriceRangeInputProvider, PriceRangeInputInitializer>();

            // Register menu items
            container.Register<iOSHamburgerMenuService>(Reuse.Singleton);
            // The hamburger menu and its service are both singletons.
            container.Register<iOSHamburgerMenu>(Reuse.Singleton);

            // Register sparklines
            container.Register<iOSSparklineProvider>(Reuse.Singleton);

            container.Register<IDateTimeOffsetFormattingService, iOSDateTimeOffsetFormattingService>();
            container.Register<ICloseButtonModalPresentationService, iOSCloseButtonModalPresentationService>();

            // Register charts framework provider
            container.Register<iOSChartsFrameworkProvider>(Reuse.Singleton);

            // Register backdoor menu service
#pragma warning disable CA1416 // Validate platform compatibility
            container.Register<IiOSDevelopmentMenuService, iOSDevelopmentMenuService>(Reuse.Singleton);
#pragma warning restore CA1416 // Validate platform compatibility

            // Register factories
            container.Register<ITouchSnackbarDismissGestureRecognizerFactory, TouchSnackbarDismissGestureRecognizerFactory>();
            container.Register<ILocalNavigationService, iOSNavigationService>(Reuse.Singleton);
            container.Register<INativeSharingService, iOSNativeSharingService>(Reuse.Singleton);
            container.Register<ILocalisationService, CIPlutusLocalisationService>(Reuse.Singleton);
            container.Register<IDevicePreferencesService, iOSDevicePreferencesService>(Reuse.Singleton);

            // The service type is inferred as HttpClient; being transient, each resolution creates
            // a new client with its own handler.
            container.RegisterDelegate(_ => new HttpClient(new HttpClientHandler()));

            container.Register<IUITestKeyboardService, iOSUITestKeyboardService>(Reuse.Singleton);

            // Transient, so each consumer gets its own alert handler.
            container.Register<IPlatformAgnosticAlertHandlingService, iOSAlertHandlerService>();
        }
    }
}
