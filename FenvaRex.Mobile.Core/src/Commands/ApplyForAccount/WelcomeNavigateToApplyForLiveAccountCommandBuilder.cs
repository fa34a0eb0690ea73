/*
 * Builds the welcome-screen command for applying for a live account without adding anything to
 * NavigateToApplyForAccountCommandBuilderBase. The constructor forwards its nine services and the
 * action override only awaits the base action. Unlike the demo builder it keeps no field, so
 * whatever the command does with the live and demo account types builders and the other services
 * is decided in the base.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Services.Device.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount
{
    /// <summary>
    /// Welcome-screen entry point for the live account application, relying wholly on the shared
    /// base behaviour.
    /// </summary>
    public class WelcomeNavigateToApplyForLiveAccountCommandBuilder : NavigateToApplyForAccountCommandBuilderBase, IWelcomeNavigateToApplyForLiveAccountCommandBuilder
    {
        /// <summary>
        /// Both account types builders are forwarded, the demo one included, because the base
        /// constructor takes them all; nothing is stored here.
        /// </summary>
        public WelcomeNavigateToApplyForLiveAccountCommandBuilder(IBrandInfoProvider brandInfoProvider,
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
        /// Pure pass-through to the base, like the demo variant.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // Hands on the same cancellation token. With no step before or after this call, the
            // command behaves just as the base action does.
            await base.ExecuteCommandAction(cancellationToken);
        }
    }
}
