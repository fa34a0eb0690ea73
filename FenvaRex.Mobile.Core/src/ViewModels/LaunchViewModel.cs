/*
 * A development launch screen's view model that shows what the app is configured for. Each time
 * the view resumes, it asks the mock service whether it is reachable and publishes the answer as
 * status text through a notifying property.
 */
using System;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using Microsoft.Extensions.Options;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using MvvmCross;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public class LaunchViewModel : ViewModelBase
    {
        private readonly IConfigService _configService;
        private readonly IMockApiAndLsService _mockApiAndLsService;
        private readonly IAppStartInitializer _appStartInitializer;

        public LaunchViewModel(IConfigService configService
            , IMockApiAndLsService mockApiAndLsService
            , IAppStartInitializer appStartInitializer)
        {
            this._configService = configService;
            this._mockApiAndLsService = mockApiAndLsService;
            this._appStartInitializer = appStartInitializer;
        }

        public string LaunchInfo => "The launch view is used in development to provide you with a nice overview of what the app is currently configured for and lets you choose a 2FA type to complete login with." +
                                    "\nAlways welcome developers, enjoy!";

        public string LaunchButtonText { get; }

        public string MocksEnabledStatus { get; }

        /// <summary>
        /// Shows the configured host from the config service.
        /// </summary>
        public string MockServerAddress => this._configService.Host;

        private string _mockServerStatus;

        public string MockServerStatus
        {
            get => this._mockServerStatus;
            // SetProperty stores the value and raises a change notification only when the text
            // actually differs, so repeating the same status notifies nobody.
            set => this.SetProperty(ref this._mockServerStatus, value);
        }

        /// <summary>
        /// The check runs on every resume, not just the first, so coming back to the screen
        /// refreshes the status.
        /// </summary>
        public override async void ViewResume()
        {
            // The base resume finishes before the reachability check starts.
            base.ViewResume();

            // async void: an exception after the await cannot reach the caller. WaitDefault yields
            // the default value, false, when the check does not complete normally, which shows as
            // unreachable.
            var isReachable = await this._mockApiAndLsService.CheckReachability().WaitDefault();
            // The field starts null, so bound views show no status until the first check
            // completes.
            this.MockServerStatus = isReachable
                                        ? "Mock Server is reachable"
                                        : "Mock Server IS NOT reachable";
        }
    }
}
