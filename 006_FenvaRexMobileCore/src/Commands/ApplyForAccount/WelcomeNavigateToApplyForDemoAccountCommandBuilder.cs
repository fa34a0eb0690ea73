using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount
{
    /// <summary>
    /// Welcome-screen entry point for the demo account application. It adds nothing of its own, so
    /// navigation and any checks come entirely from NavigateToApplyForAccountCommandBuilderBase.
    /// </summary>
    public class WelcomeNavigateToApplyForDemoAccountCommandBuilder : NavigateToApplyForAccountCommandBuilderBase, IWelcomeNavigateToApplyForDemoAccountCommandBuilder
    {
        public WelcomeNavigateToApplyForDemoAccountCommandBuilder(IBrandInfoProvider brandInfoProvider,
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

        /// <summary>
        /// Forwards straight to the base logic; the override only keeps a place for demo-specific
        /// steps.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            await base.ExecuteCommandAction(cancellationToken);
        }
    }
}
