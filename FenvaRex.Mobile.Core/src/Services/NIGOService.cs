/*
 * Tracks the signed-in user's contract for its NIGO flag and leads the user to document
 * verification. Subscribe and Unsubscribe go through the ContractChanged accessors. These attach
 * OnContractChanged to the current user's contract, read from the user repository, and detach it
 * from whichever contract _contract holds at that time. Each change the contract raises is stored
 * by contract id and announced with a ContractChangedMessage. IsNIGOResponse relies on the cached
 * contract, while CheckIsNIGO and ShowNIGOMessageIfNeededAsync read the user afresh; the latter
 * shows a dialog and, on its first button, opens the verification page.
 */
using SOLRIRO.Analytics.NLogConfigurations;
using FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Messenger.Messages.User;
using FenvaRex.Domain.Constants;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Services
{
#pragma warning disable S101
    [SingleInstanceIoCRegistration(false)]
    public class NIGOService : INIGOService
    {
        /// <summary>
        /// Written only by OnContractChanged, whose indexer assignment replaces any earlier change
        /// for the same contract id, so at most one entry per contract remains.
        /// </summary>
        private readonly ConcurrentDictionary<int, ContractChange> _contractChanges;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IDialogService _dialogService;
        private readonly ILocalizationProvider _localizationProvider;
        private readonly ICreateDocumentVerificationUrlAction _createDocumentVerificationUrlAction;
        private readonly IInitialSpotlightInformationService _initialSpotlightInformationService;
        private readonly IUserRepository _userRepository;
        private readonly IMvxMessenger _mvxMessenger;

        /// <summary>
        /// Set when a handler is added and replaced by the sender on each change. It stays null
        /// when the user, account information or contract is missing; then adding or removing
        /// handlers does nothing and IsNIGOResponse returns false.
        /// </summary>
        private IContract _contract;
        private readonly IMvxAsyncCommand<IWebBrowserPrepareParams> _navigateToWebViewCommand;

        /// <summary>
        /// The streamed changes of the user's contract: a handler added follows the current user's contract (kept as
        /// _contract), and is removed from that contract.
        /// </summary>
        public event EventHandler<ContractChange> ContractChanged
        {
            add
            {
                // Each add reads the user again and overwrites _contract, so after a user switch a
                // new Subscribe follows the new user's contract, and a later remove acts on that
                // contract.
                _contract = _userRepository.GetUser()?.AccountInformation?.Contract;
                if (_contract != null)
                    _contract.ValueChanged += value;
            }
            remove
            {
                if (_contract != null)
                    _contract.ValueChanged -= value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NIGOService(
            IInterestingItemsRepository interestingItemsRepository,
            IDialogService dialogService,
            ILocalizationProvider localizationProvider,
            ICreateDocumentVerificationUrlAction createDocumentVerificationUrlAction,
            IInitialSpotlightInformationService initialSpotlightInformationService,
            IUserRepository userRepository,
            INavigateToViewModelCommandBuilder<WebBrowserViewModel, IWebBrowserPrepareParams> navigateToWebViewCommandBuilder,
            IMvxMessenger mvxMessenger)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _dialogService = dialogService;
            _localizationProvider = localizationProvider;
            _createDocumentVerificationUrlAction = createDocumentVerificationUrlAction;
            _initialSpotlightInformationService = initialSpotlightInformationService;
            _userRepository = userRepository;
            _navigateToWebViewCommand = navigateToWebViewCommandBuilder.BuildCommand();
            _mvxMessenger = mvxMessenger;

            _contractChanges = new ConcurrentDictionary<int, ContractChange>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe()
        {
            // Each call adds another subscription, so calling it twice makes OnContractChanged run
            // twice per change until Unsubscribe has been called as often.
            ContractChanged += OnContractChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe()
        {
            ContractChanged -= OnContractChanged;
        }

        /// <summary>
        /// True only when the order was not accepted and the cached contract is NIGO. A null
        /// response or order, or IsAccepted false or null, counts as not accepted, while an
        /// accepted order always gives false. Without a prior Subscribe, _contract is null and the
        /// result is false.
        /// </summary>
        public bool IsNIGOResponse(FenvaRex.Mobile.Core.Actions.Trade.Interfaces.ITradeResponse response) =>
            response?.TradeOrder?.IsAccepted != true && _contract?.IsNIGO == true;

        /// <summary>
        /// Reads the repository on each call, so unlike IsNIGOResponse it does not depend on
        /// Subscribe having cached a contract.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckIsNIGO() => _userRepository.GetUser()?.AccountInformation?.Contract?.IsNIGO == true;

        /// <summary>
        /// For a NIGO contract: the NIGO message (the interesting items' text, else the default), whose
        /// first button opens the document verification page in the web view.
        /// </summary>
        public async Task ShowNIGOMessageIfNeededAsync()
        {
            if (!CheckIsNIGO())
                return;

            // A null or empty item falls back to the localized default body below.
            var message = _interestingItemsRepository.GetItem(InterestingItems.MobileNIGOMessage);
            var dialog = DialogBuilder.Builder.AddTitle(_localizationProvider["DefaultNIGOMessageTitle"])
                .AddMessage(string.IsNullOrEmpty(message) ? _localizationProvider["DefaultNIGOMessageBody"] : message)
                .AddFirstButton(_localizationProvider["DocumentVerification"]).AddSecondButton(_localizationProvider["Cancel"]).Create();
            // A null result or any option other than the first, such as Cancel, ends here without
            // creating the URL.
            if ((await _dialogService.ShowDialog(dialog))?.Option != DialogOption.First)
                return;

            // The URL is awaited while the parameters are built, so the web view opens only once
            // the verification address exists.
            await _navigateToWebViewCommand.ExecuteAsync(new WebBrowserPrepareParams
            {
                Title = _localizationProvider["DocumentVerification"],
                Url = await _createDocumentVerificationUrlAction.ExecuteGuarded()
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnContractChanged(object sender, ContractChange e)
        {
            // The change is kept under its contract's id, and the shell, the menu and the ticket are told.
            _contract = (IContract)sender;
            _contractChanges[_contract.ContractId] = e;
            _mvxMessenger.Publish(new ContractChangedMessage(this));
        }
    }
}
