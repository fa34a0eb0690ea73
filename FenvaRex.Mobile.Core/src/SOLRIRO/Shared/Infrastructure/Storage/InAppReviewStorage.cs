/*
 * Persists the in-app review counters and last-popup time in IStorage, each keyed by its property
 * name. The counters read 0 and the timestamp reads null when nothing is stored yet, which
 * InAppReviewService treats as no logins, no actions and never shown.
 */
using SOLRIRO.Shared.Abstractions.Storage;

namespace SOLRIRO.Shared.Infrastructure.Storage
{
    public class InAppReviewStorage : IInAppReviewStorage
    {
        private readonly IStorage _storage;

        public InAppReviewStorage(IStorage storage)
        {
            _storage = storage;
        }

        public ushort SuccessfulLoginCount
        {
            get => _storage.GetValueOrDefault(nameof(SuccessfulLoginCount), (ushort) 0);
            set => _storage.AddOrUpdateValue(nameof(SuccessfulLoginCount), value);
        }

        public ushort PositiveActionCount
        {
            get => _storage.GetValueOrDefault(nameof(PositiveActionCount), (ushort) 0);
            set => _storage.AddOrUpdateValue(nameof(PositiveActionCount), value);
        }

        public DateTime? LastPopupShownAt
        {
            get => _storage.GetValueOrDefault<DateTime?>(nameof(LastPopupShownAt), null);
            set => _storage.AddOrUpdateValue(nameof(LastPopupShownAt), value);
        }
    }
}
