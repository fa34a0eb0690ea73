/*
 * Shows the regulatory pop-ups after log-in: a prompt asking MiFID clients to verify personal
 * details, and the anti-money-laundering notices fetched in the background through the task
 * monitoring service. Each Show method records in its own TaskCompletionSource whether it showed
 * anything. PresentedPopup completes when both have been recorded, so a caller can wait for both
 * flows. The ShouldShow checks answer without opening a dialog, and Reset drops both completion
 * sources so the next round starts fresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Anotar.NLog;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Constants;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public class RegulatoryMessagesService : IRegulatoryMessagesService
    {
        /// <summary>
        /// Inclusive range of whole days since account creation in which the first wording of the
        /// personal-details prompt is used.
        /// </summary>
        private const int ConfirmYourDetailsMin = 1;
        private const int ConfirmYourDetailsMax = 7;

        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IUserRepository _userRepository;
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IConfigService _configService;
        private readonly IBackNavigationService _backNavigationService;
        private readonly ITasksMonitoringService _tasksMonitoringService;
        private readonly INavigateToViewModelAction<WebBrowserViewModel, IWebBrowserPrepareParams> _navigateToViewModelAction;

        /// <summary>
        /// Created lazily by the Show methods. Because the result is set with TrySetResult, the
        /// first result stays until Reset drops the source.
        /// </summary>
        private TaskCompletionSource<bool> _piiTcs;
        private TaskCompletionSource<bool> _amlTcs;

        public RegulatoryMessagesService(
            IInterestingItemsRepository interestingItemsRepository,
            IUserRepository userRepository,
            IDialogService dialogService,
            ILocalizationProvider localizationProvider,
            INavigateToViewModelAction<WebBrowserViewModel, IWebBrowserPrepareParams> navigateToViewModelAction,
            IConfigService configService,
            IBackNavigationService backNavigationService,
            ITasksMonitoringService tasksMonitoringService)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _userRepository = userRepository;
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
            _configService = configService;
            _backNavigationService = backNavigationService;
            _tasksMonitoringService = tasksMonitoringService;
            _navigateToViewModelAction = navigateToViewModelAction;
        }

        public Task PresentedPopup => Task.WhenAll(_piiTcs.Task, _amlTcs.Task);

        /// <summary>
        /// Asks a MiFID client who has not provided the personal-details profile to verify it
        /// (the first text in the first week after the account was opened); true when shown.
        /// </summary>
        public async Task<bool> ShowPIIMessageIfNeeded()
        {
            _piiTcs ??= new TaskCompletionSource<bool>();
            var shown = ShouldShowPIIPopup();
            if (shown)
            {
                // TimeSpan.Days counts whole days. An account opened 1 day 23 hours ago gives 1,
                // so variant 1 is used. The same day (0), day 10, or a creation date in the future
                // gives variant 2.
                var days = (DateTime.Now - Regulatory.ClientAccountCreationDate).Days;
                var variant = days >= ConfirmYourDetailsMin && days <= ConfirmYourDetailsMax ? 1 : 2;
                await ShowMessage(_localizationProvider[$"RegulatoryPIITitle{variant}"], _localizationProvider[$"RegulatoryPIIMessage{variant}"],
                    _localizationProvider["RegulatoryPIIVerify"], _localizationProvider["RegulatoryPIIWebViewTitle"],
                    _interestingItemsRepository.GetItem(InterestingItems.MobileMyAccountPIIKey));
            }
            // Recorded even when nothing was shown, so PresentedPopup does not wait on a prompt
            // that never appears.
            _piiTcs.TrySetResult(shown);
            return shown;
        }

        /// <summary>
        /// Shows the fetched anti-money-laundering messages one after another, in their order;
        /// true when any was shown.
        /// </summary>
        public async Task<bool> ShowAmlMessagesIfNeeded()
        {
            _amlTcs ??= new TaskCompletionSource<bool>();
            // Awaits the monitored fetch that StartupInitializationService starts under the same
            // key. A null result counts as no messages.
            var messages = await _tasksMonitoringService.GetResult<IList<IAmlMessage>>(TaskMonitoringKey.AmlMessages) ?? new List<IAmlMessage>();
            // Each dialog is awaited, so the next one opens only after the previous one is closed
            // or its page navigation returns. Messages with a lower Order come first.
            foreach (var message in messages.OrderBy(m => m.Order))
            {
                // The message name serves as both the dialog title and the browser page title, and
                // the mobile link is preferred over the general one.
                await ShowMessage(message.Name, message.Text, _localizationProvider["ViewMyAccount"], message.Name, message.MobileLink ?? message.Link);
            }
            _amlTcs.TrySetResult(messages.Any());
            return messages.Any();
        }

        public bool ShouldShowAnyPopups() => ShouldShowPIIPopup() || ShouldShowAmlPopup();

        /// <summary>
        /// True once the monitored fetch of the AML messages has brought any.
        /// </summary>
        public bool ShouldShowAmlPopup()
        {
            var messages = _tasksMonitoringService.GetResult<IList<IAmlMessage>>(TaskMonitoringKey.AmlMessages);
            // Does not wait for the fetch. While it is still running, or after it failed, this is
            // false. A null list also makes the lifted comparison false.
            return messages.IsCompletedSuccessfully && messages.Result?.Count > 0;
        }

        /// <summary>
        /// Evaluated on every access, so each use reads the user repository again. It is null when
        /// there is no user or no account information.
        /// </summary>
        private IRegulatory Regulatory => _userRepository.TryGetUser(out var user) ? user.AccountInformation?.Regulatory : null;

        /// <summary>
        /// The property pattern fails on a null Regulatory, so no user means no prompt. The
        /// interesting-items flag must also be on.
        /// </summary>
        private bool ShouldShowPIIPopup() =>
            Regulatory is { IsMiFIDRegulator: true, IsPiisProvided: false }
            && _interestingItemsRepository.GetItemAsBool(InterestingItems.PlatformPIIMessageKey);

        /// <summary>
        /// The first button opens the page of the notice in the in-app browser; "not now" closes it.
        /// </summary>
        private async Task ShowMessage(string title, string message, string openButton, string pageTitle, string url)
        {
            var result = await _dialogService.ShowDialog(DialogBuilder.Builder.AddTitle(title).AddMessage(message)
                .AddFirstButton(openButton).AddSecondButton(_localizationProvider["RegulatoryPIINotNow"]).Create());
            // A null dialog result or the second button closes without navigating. So does a
            // first-button press when the URL is null or empty.
            if (result?.Option == DialogOption.First && !string.IsNullOrEmpty(url))
            {
                await _navigateToViewModelAction.ExecuteGuarded(WebBrowserPrepareParams.Create(pageTitle, url));
            }
        }

        public void Reset()
        {
            _amlTcs = null;
            _piiTcs = null;
        }
    }
}
