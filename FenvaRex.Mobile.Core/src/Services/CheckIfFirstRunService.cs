using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The first run is the one that finds no run recorded in the app's storage; it records one.
    /// </summary>
    public class CheckIfFirstRunService : ICheckIfFirstRunService
    {
        private const string HasRunKey = "__app_has_run";
        private readonly IStorage _storage;

        public CheckIfFirstRunService(IStorage storage)
        {
            _storage = storage;
        }

        public bool IsFirstRun()
        {
            var isFirstRun = !_storage.GetValueOrDefault<bool>(HasRunKey);
            if (isFirstRun)
            {
                _storage.AddOrUpdateValue(HasRunKey, true);
            }

            return isFirstRun;
        }
    }
}
