using SOLRIRO.Shared.Abstractions.Storage;

namespace SOLRIRO.Spotlight.Services
{
    /// <summary>
    /// Keeps whether the spotlight tours are hidden in the app's storage, so the choice outlives the session.
    /// </summary>
    public class SpotlightInteractor : ISpotlightInteractor
    {
        private const string SpotlightsHiddenKey = "SpotlightsHidden";
        private readonly IStorage _storage;

        public SpotlightInteractor(IStorage storage)
        {
            _storage = storage;
        }

        public void HideAll() => _storage.AddOrUpdateValue(SpotlightsHiddenKey, true);

        public void UnhideAll() => _storage.AddOrUpdateValue(SpotlightsHiddenKey, false);

        public bool AreAllHidden => _storage.GetValueOrDefault<bool>(SpotlightsHiddenKey);
    }
}
