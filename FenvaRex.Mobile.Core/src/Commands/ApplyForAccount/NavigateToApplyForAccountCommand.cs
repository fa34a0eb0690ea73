/*
 * Builds the command that opens the account options screen through the MvvmCross navigation
 * service. The concrete builder passes its nine injected services to the abstract base. The base
 * stores them, builds a fixed list of the three demo link types and performs the navigation. Each
 * run goes through the guarded command base, which calls ExecuteCommandAction with the caller's
 * cancellation token. Only the brand provider, the analytics service and the demo type list are
 * protected, so subclasses can read them; the other services are private to the base.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.WebLinks.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount
{
    /// <summary>
    /// Adds no behaviour of its own: the constructor hands every service to the base unchanged. It
    /// also implements INavigateToApplyForAccountCommandBuilder, which the abstract base does not,
    /// so this is the type that interface resolves to.
    /// </summary>
    public class NavigateToApplyForAccountCommandBuilder :
        NavigateToApplyForAccountCommandBuilderBase, INavigateToApplyForAccountCommandBuilder
    {
        public NavigateToApplyForAccountCommandBuilder(IBrandInfoProvider brandInfoProvider,
                                                       IDialogService dialogService,
                                                       IDeviceInfoService deviceInfoService,
                                                       IApplyForAccountWebBrowserHandlerService applyForAccountWebBrowserHandlerService,
                                                       IConfigService configService,
                                                       IAnalyticsService analyticsService,
                                                       INavigateToLiveAccountTypesViewModelCommandBuilder navigateToLiveAccountTypesViewModelCommandBuilder,
                                                       INavigateToDemoAccountTypesViewModelCommandBuilder navigateToDemoAccountTypesViewModelCommandBuilder,
                                                       IMvxNavigationService navigationService)
            : base(brandInfoProvider,
                   dialogService,
                   deviceInfoService,
                   applyForAccountWebBrowserHandlerService,
                   configService,
                   analyticsService,
                   navigateToLiveAccountTypesViewModelCommandBuilder,
                   navigateToDemoAccountTypesViewModelCommandBuilder,
                   navigationService)
        {
        }
    }

    /// <summary>
    /// Abstract, so it is only used through a subclass. It derives from AsyncGuardedCommandBuilder
    /// and overrides that base's ExecuteCommandAction and ShouldNotifyAboutLongOperation.
    /// </summary>
    public abstract class NavigateToApplyForAccountCommandBuilderBase :
        AsyncGuardedCommandBuilder
    {
        protected const int OneElementCount = 1;

        private readonly IDeviceInfoService _deviceInfoService;

        private readonly IApplyForAccountWebBrowserHandlerService _applyForAccountWebBrowserHandlerService;

        private readonly IConfigService _configService;

        private readonly IDialogService _dialogService;

        private readonly IMvxNavigationService _navigationService;

        private readonly INavigateToLiveAccountTypesViewModelCommandBuilder _navigateToLiveAccountTypesViewModelCommandBuilder;
        private readonly INavigateToDemoAccountTypesViewModelCommandBuilder _navigateToDemoAccountTypesViewModelCommandBuilder;

        /// <summary>
        /// These two are protected and readable by subclasses; the services declared above them are
        /// private to this class.
        /// </summary>
        protected readonly IBrandInfoProvider BrandInfoProvider;
        protected readonly IAnalyticsService AnalyticsService;
        /// <summary>
        /// Declared as IEnumerable, so a subclass can enumerate the demo link types or test
        /// membership but gets no Add or Remove through this type.
        /// </summary>
        protected readonly IEnumerable<OpenAccountLinkType> DemoAccountsType;

        public NavigateToApplyForAccountCommandBuilderBase(IBrandInfoProvider brandInfoProvider,
                                                           IDialogService dialogService,
                                                           IDeviceInfoService deviceInfoService,
                                                           IApplyForAccountWebBrowserHandlerService applyForAccountWebBrowserHandlerService,
                                                           IConfigService configService,
                                                           IAnalyticsService analyticsService,
                                                           INavigateToLiveAccountTypesViewModelCommandBuilder navigateToLiveAccountTypesViewModelCommandBuilder,
                                                           INavigateToDemoAccountTypesViewModelCommandBuilder navigateToDemoAccountTypesViewModelCommandBuilder,
                                                           IMvxNavigationService navigationService)
        {
            // Each dependency is assigned as given with no null check, so a null navigation
            // service only surfaces when the command runs.
            BrandInfoProvider = brandInfoProvider;
            _dialogService = dialogService;
            _deviceInfoService = deviceInfoService;
            _applyForAccountWebBrowserHandlerService = applyForAccountWebBrowserHandlerService;
            _configService = configService;
            AnalyticsService = analyticsService;
            _navigateToLiveAccountTypesViewModelCommandBuilder = navigateToLiveAccountTypesViewModelCommandBuilder;
            _navigateToDemoAccountTypesViewModelCommandBuilder = navigateToDemoAccountTypesViewModelCommandBuilder;
            _navigationService = navigationService;

            // A new list is made for each builder instance, holding FxDemo, CfdDemo and SpreadDemo
            // in that order; no live link type is in it.
            DemoAccountsType = new List<OpenAccountLinkType>
            {
                OpenAccountLinkType.FxDemo,
                OpenAccountLinkType.CfdDemo,
                OpenAccountLinkType.SpreadDemo
            };
        }

        /// <summary>
        /// False keeps the base builder from raising its long-operation notification for this quick
        /// navigation; both account-type builders make the same choice.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;

        /// <summary>
        /// Opens the screen where the user picks a live or a demo account.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _navigationService.Navigate<AccountOptionsViewModel>(cancellationToken: cancellationToken);
    }
}
