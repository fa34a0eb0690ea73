/*
 * Runs the startup sequence after log-in. It first starts the background fetch of
 * anti-money-laundering messages under a monitoring key, then awaits the client startup call and
 * stores its cultures and currencies locally. After that come the account switch, the interesting
 * items and the client preferences, strictly one after another. Each await is configured not to
 * resume on the captured context, so the steps after the first await can run on a thread-pool
 * thread. RegulatoryMessagesService later reads the fetched AML messages through the same
 * monitoring key.
 */
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Messages;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO;
using SOLRIRO.FenvaRex.Endpoints.Messages.DTO.Response;
using System.Diagnostics.CodeAnalysis;
using Anotar.NLog;
using FenvaRex.Domain.Adapter.Storages.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.Preferences;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Enums;
using FenvaRex.Domain.Adapter.Service.BackgroundCallsMonitoringService.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    public class StartupInitializationService : IStartupInitializationService
    {   
        private readonly IClientStartupEndpoint _startupEndpoint;
        private readonly IAccountInformationEndpoint _accountInformationEndpoint;
        private readonly IMessagesEndpoint _messagesEndpoint;

        private readonly IUserRepository _userRepository;
        private readonly ICulturesLocalStorage _culturesLocalStorage;
        private readonly ICurrenciesLocalStorage _currenciesLocalStorage;       
        private readonly IPreferencesLocalStorage _preferencesLocalStorage;
        private readonly IClientPreferencesLocalStorage _clientPreferencesLocalStorage;

        // no OK warning as injections doesn't directly rely on this property.
#pragma warning disable CA1823
        private readonly IClientPreferencesKeysProvider _clientPreferencesKeysProvider;
#pragma warning restore CA1823
       
        private readonly IMapper _mapper;

        private readonly ISwitchAccountAfterLoginIfNeededAction _switchAccountAfterLoginIfNeededAction;

        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly ICulturesRepository _culturesRepository;
        private readonly IAmlMessagesRepository _amlMessagesRepository;
        private readonly ITasksMonitoringService _tasksMonitoringService;

        private string _initialCallRequestDtoJson;

        public StartupInitializationService(IClientStartupEndpoint startupEndpoint,
            IAccountInformationEndpoint accountInformationEndpoint,
            IMessagesEndpoint messagesEndpoint,
            IUserRepository userRepository,
            ICulturesLocalStorage culturesLocalStorage,
            ICurrenciesLocalStorage currenciesLocalStorage,           
            IPreferencesLocalStorage preferencesLocalStorage,
            IClientPreferencesLocalStorage clientPreferencesLocalStorage,
            IClientPreferencesKeysProvider clientPreferencesKeysProvider,
            IMapper mapper,
            ISwitchAccountAfterLoginIfNeededAction switchAccountAfterLoginIfNeededAction,
            IInterestingItemsRepository interestingItemsRepository,
            IClientPreferencesRepository clientPreferencesRepository,
            ICulturesRepository culturesRepository,
            IAmlMessagesRepository amlMessagesRepository,
            ITasksMonitoringService tasksMonitoringService)
        {
            _startupEndpoint = startupEndpoint;
            _accountInformationEndpoint = accountInformationEndpoint;
            _messagesEndpoint = messagesEndpoint;

            _userRepository = userRepository;
            _culturesLocalStorage = culturesLocalStorage;
            _currenciesLocalStorage = currenciesLocalStorage;            
            _preferencesLocalStorage = preferencesLocalStorage;
            _clientPreferencesLocalStorage = clientPreferencesLocalStorage;

            _mapper = mapper;

            _switchAccountAfterLoginIfNeededAction = switchAccountAfterLoginIfNeededAction;

            _interestingItemsRepository = interestingItemsRepository;
            _clientPreferencesRepository = clientPreferencesRepository;
            _clientPreferencesKeysProvider = clientPreferencesKeysProvider;
            _culturesRepository = culturesRepository;
            _amlMessagesRepository = amlMessagesRepository;
            _tasksMonitoringService = tasksMonitoringService;
        }

        /// <summary>
        /// The startup lookups go to the local storages (the cultures chosen again from them),
        /// then the switch to the account the user should be on after log-in, then the interesting items (the user's MetaTrader flag is read from them) and the client's
        /// preferences are loaded. The client's anti-money-laundering messages are fetched alongside, monitored
        /// for the log-in's regulatory messages.
        /// </summary>
        public async Task Initialize()
        {
            // Started first and not awaited, so the AML fetch overlaps the rest of the sequence.
            // Anyone reading the AmlMessages key afterwards gets the result of this task.
            _tasksMonitoringService.StartAndMonitor(TaskMonitoringKey.AmlMessages, _amlMessagesRepository.GetAmlMessages);
            // Every following step waits for this call. If it throws, the exception leaves
            // Initialize and none of the later steps run.
            var startup = await _startupEndpoint.GetClientStartup().ConfigureAwait(false);
            _culturesLocalStorage.Replace(startup.Cultures);
            // Cleared right after the storage is replaced, so the repository holds nothing from
            // before this startup call.
            _culturesRepository.Clear();
            _currenciesLocalStorage.Replace(startup.Currencies);
            // The interesting items and the client preferences are loaded only after this action
            // has completed.
            await _switchAccountAfterLoginIfNeededAction.ExecuteGuarded().ConfigureAwait(false);
            await _interestingItemsRepository.LoadInterestingItems().ConfigureAwait(false);
            // The flag is read only after LoadInterestingItems has completed, so its value comes
            // from the freshly loaded items. GetUser must return the logged-in user at this point.
            _userRepository.GetUser().IsMetaTraderUser = _interestingItemsRepository.GetItemAsBool(FenvaRex.Domain.Constants.InterestingItems.IsMetaTraderUser);
            // Last step: Initialize completes only when this preferences fetch completes.
            await _clientPreferencesRepository.FetchData(true).ConfigureAwait(false);
        }
    }
}
