using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    /// <summary>
    /// The sessions' models and the screen a session runs on.
    /// </summary>
    public partial class OrderV2SessionService : IInjector<INavigationInformationService>
    {
        private readonly ConcurrentDictionary<Guid, object> _sessionModels = new ConcurrentDictionary<Guid, object>();
        private INavigationInformationService _navigationInformationService;

        public void Inject(INavigationInformationService service) => _navigationInformationService = service;

        /// <summary>
        /// The type of an open session (the first found); null when none is open.
        /// </summary>
        public OrderV2SessionType? GetActiveSessionType() =>
            _activeSessions.IsEmpty ? null : _activeSessions.Values.First();

        /// <summary>
        /// Starts the session with the model the streamed changes update.
        /// </summary>
        public void StartSession(Guid sessionId, OrderV2SessionType sessionType, object sessionModel)
        {
            StartSession(sessionId, sessionType);
            _sessionModels[sessionId] = sessionModel;
        }

        public bool TryGetSessionModel(Guid sessionId, out object sessionModel) =>
            _sessionModels.TryGetValue(sessionId, out sessionModel);

        /// <summary>
        /// Ends the session and lets its model go.
        /// </summary>
        public void ReleaseSession(Guid sessionId)
        {
            EndSession(sessionId);
            _sessionModels.TryRemove(sessionId, out _);
        }

        /// <summary>
        /// The screen shown while the order sessions run.
        /// </summary>
        public Task<IMvxViewModel> GetOrderV2SessionViewModel() =>
            _navigationInformationService?.GetCurrentPageViewModel() ?? Task.FromResult<IMvxViewModel>(null);
    }
}
