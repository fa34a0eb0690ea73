using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.LinkedAccounts
{
    /// <summary>
    /// Re-fetches client preferences from the network.
    /// </summary>
    public class RefreshClientPreferencesAction : GuardedAction, IRefreshClientPreferencesAction
    {
        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        public RefreshClientPreferencesAction(IClientPreferencesRepository clientPreferencesRepository)
        {
            _clientPreferencesRepository = clientPreferencesRepository;
        }

        protected override Task Execute(CancellationToken cancellationToken = default) =>
            _clientPreferencesRepository.FetchData(true, cancellationToken);
    }
}
