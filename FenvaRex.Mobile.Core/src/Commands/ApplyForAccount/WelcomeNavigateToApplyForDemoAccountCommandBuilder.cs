/*
 * Builds the welcome-screen command for applying for a demo account on top of
 * NavigateToApplyForAccountCommandBuilderBase, which receives all nine services the constructor
 * takes. The demo account types command builder goes to the base and is also kept in a field of
 * its own. That field is needed because the override of the command's action replaces the base
 * action instead of extending it. It never calls base, builds a fresh command from that builder on
 * each run, and awaits that command's execution.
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
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount
{
    /// <summary>
    /// Welcome-screen entry point for the demo account application: it opens the demo account types.
    /// </summary>
    public class WelcomeNavigateToApplyForDemoAccountCommandBuilder : NavigateToApplyForAccountCommandBuilderBase, IWelcomeNavigateToApplyForDemoAccountCommandBuilder
    {
        /// <summary>
        /// Same builder instance that is handed to the base constructor; the override reads only
        /// this field.
        /// </summary>
        private readonly INavigateToDemoAccountTypesViewModelCommandBuilder _navigateToDemoAccountTypesViewModelCommandBuilder;

        /// <summary>
        /// Every argument goes to the base in the same order. The demo builder is the only one also
        /// kept here, so the live account builder is reached only through the base.
        /// </summary>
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
            // Set after the base constructor has finished, since C# runs the base constructor
            // before this body, so the field is still null during any work the base constructor
            // does.
            _navigateToDemoAccountTypesViewModelCommandBuilder = navigateToDemoAccountTypesViewModelCommandBuilder;
        }

        /// <summary>
        /// Opens the demo account types rather than the account options.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _navigateToDemoAccountTypesViewModelCommandBuilder.BuildCommand().ExecuteAsync();
    }
}
