using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;

namespace FenvaRex.Mobile.Core.Services.Charts
{
    /// <summary>
    /// The chart settings are client preferences (indicators, volatility, orientation): Init loads them.
    /// </summary>
    public class ChartSettingsService : IChartSettingsService
    {
        private readonly IClientPreferencesRepository _clientPreferencesRepository;

        public ChartSettingsService(IClientPreferencesRepository clientPreferencesRepository) =>
            _clientPreferencesRepository = clientPreferencesRepository;

        public void Init() => _clientPreferencesRepository.FetchData(false).FireAndForget();
    }
}
