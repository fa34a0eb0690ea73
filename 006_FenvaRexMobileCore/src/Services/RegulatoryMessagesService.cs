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

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Registered as a single instance, so the two completion sources below are shared by every
    /// caller until Reset runs.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class RegulatoryMessagesService : IRegulatoryMessagesService
    {
        /// <summary>
        /// Lower bound of the confirm-your-details range; ConfirmYourDetailsMax is the upper bound,
        /// giving the range 1 to 7.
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
        /// One completion source for the personal-details notice and one for the
        /// anti-money-laundering notice; each stays null until it is created.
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

        /// <summary>
        /// Completes only after both notices have completed; if either completion source is still
        /// null, reading this property throws a NullReferenceException.
        /// </summary>
        public Task PresentedPopup => Task.WhenAll(_piiTcs.Task, _amlTcs.Task);

        /// <summary>
        /// Clears both completion sources so the next login starts over; PresentedPopup must not be
        /// read again until both are created anew.
        /// </summary>
        public void Reset()
        {
            _amlTcs = null;
            _piiTcs = null;
        }
    }
}
