/*
 * Decides when to request a store review, using counters and a last-shown time kept in
 * IInAppReviewStorage. Logins and positive actions each bump a capped counter. A positive action
 * then shows the popup if logins are past their threshold and either no popup was ever shown and
 * enough actions were counted, or the configured delay has passed and at least one new action was
 * counted. Both entry points do nothing when in-app review is disabled or automation is enabled.
 */
using SOLRIRO.FenvaRex.Common.Providers;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using NLog;
using Plugin.StoreReview.Abstractions;
using SOLRIRO.Shared.Abstractions.MainThread;
using SOLRIRO.Shared.Abstractions.Services;
using SOLRIRO.Shared.Abstractions.Storage;

namespace SOLRIRO.Shared.Infrastructure.Services;

public class InAppReviewService : IInAppReviewService
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private readonly IInAppReviewStorage _inAppReviewStorage;
    private readonly IStoreReview _storeReview;
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IInterestingItemsRepository _interestingItemsRepository;
    private readonly IConfigService _configService;
    
    /// <summary>
    /// Counts must exceed these values. So any popup needs three counted logins, the first popup
    /// needs three positive actions, and later popups need one action after the delay.
    /// </summary>
    private const ushort SuccessfulLoginCountThreshold = 2;
    private const ushort PositiveActionCountThresholdForInitialPopup = 2;
    private const ushort PositiveActionCountThresholdForConsecutivePopup = 0;
    /// <summary>
    /// 720 hours, used when the repository has no InAppReviewConsecutivePopupDelayInHours item.
    /// </summary>
    private const int DefaultInAppReviewConsecutivePopupDelayInHours = 30 * 24; 

    public InAppReviewService(IInAppReviewStorage inAppReviewStorage, 
        IStoreReview storeReview,
        IMainThreadDispatcher mainThreadDispatcher,
        IInterestingItemsRepository interestingItemsRepository, IConfigService configService)
    {
        _inAppReviewStorage = inAppReviewStorage;
        _storeReview = storeReview;
        _mainThreadDispatcher = mainThreadDispatcher;
        _interestingItemsRepository = interestingItemsRepository;
        _configService = configService;
    }

    public async Task HandlePositiveAction()
    {
        if (ShouldSkip())
        {
            return;
        }
        
        IncrementPositiveActionCount();

        if (ShouldShowInAppReviewPopup)
        {
            // Resetting and stamping before the request means a request that throws still counts
            // as shown, so the next popup waits for the delay plus a new action.
            _inAppReviewStorage.PositiveActionCount = default;
            _inAppReviewStorage.LastPopupShownAt = DateTimeProvider.UtcNow;

            await ShowInAppReviewPopup();
        }
    }

    /// <summary>
    /// Stops incrementing at 3, the first value above 2, so the stored ushort stays bounded and the
    /// initial-popup check stays true once reached.
    /// </summary>
    private void IncrementPositiveActionCount()
    {
        if(_inAppReviewStorage.PositiveActionCount > PositiveActionCountThresholdForInitialPopup)
        {
            return;
        }

        _inAppReviewStorage.PositiveActionCount++;
    }

    public void HandleSuccessfulLogin()
    {
        if (ShouldSkip())
        {
            return;
        }
        
        // Caps the login count at 3, which is enough for
        // SuccessfulLoginCountIsGreaterThanThreshold to hold from then on.
        if (_inAppReviewStorage.SuccessfulLoginCount > SuccessfulLoginCountThreshold)
        {
            return;
        }

        _inAppReviewStorage.SuccessfulLoginCount++;
    }

    private bool ShouldShowInAppReviewPopup => SuccessfulLoginCountIsGreaterThanThreshold &&
                                             (ShouldShowInitialInAppReviewPopup || ShouldShowConsecutiveInAppReviewPopup);

    private bool SuccessfulLoginCountIsGreaterThanThreshold =>
        _inAppReviewStorage.SuccessfulLoginCount > SuccessfulLoginCountThreshold;

    private bool ShouldShowInitialInAppReviewPopup => _inAppReviewStorage.LastPopupShownAt == null &&
                                                      PositiveActionCountIsGreaterThanThresholdForInitialPopup;

    /// <summary>
    /// Example with the default delay: after a popup at hour 0, the count is 0. The first positive
    /// action after hour 720 makes the count 1 and shows the popup again.
    /// </summary>
    private bool ShouldShowConsecutiveInAppReviewPopup => _inAppReviewStorage.LastPopupShownAt is { } lastPopupShownAt &&
                                                          LastPopupShownEarlierThanOneMonthAgo(lastPopupShownAt) &&
                                                          PositiveActionCountIsGreaterThanThresholdForConsecutivePopup;

    private bool PositiveActionCountIsGreaterThanThresholdForInitialPopup =>
        _inAppReviewStorage.PositiveActionCount > PositiveActionCountThresholdForInitialPopup;
    
    private bool PositiveActionCountIsGreaterThanThresholdForConsecutivePopup =>
        _inAppReviewStorage.PositiveActionCount > PositiveActionCountThresholdForConsecutivePopup;
        
    private bool LastPopupShownEarlierThanOneMonthAgo(DateTime lastPopupShownAt)
    {
        var inAppReviewConsecutivePopupDelayInHours = _interestingItemsRepository.GetItem<int?>("InAppReviewConsecutivePopupDelayInHours")??DefaultInAppReviewConsecutivePopupDelayInHours;

        return lastPopupShownAt.AddHours(inAppReviewConsecutivePopupDelayInHours) < DateTimeProvider.UtcNow;
    }
    
    private async Task ShowInAppReviewPopup()
    {
        try
        {
            // Errors from the store request are logged and swallowed, so HandlePositiveAction does
            // not fail because of them.
            await _mainThreadDispatcher.InvokeOnMainThreadAsync(() => _storeReview.RequestReview(false));
        }
        catch (Exception ex)
        {
            var message = ex.Message;
            Logger.Error(ex, $"Method: 'Task ShowInAppReviewPopup()'. Line: ~108. {message}");
        }
    }

    private bool ShouldSkip() => !_configService.InAppReviewEnabled || _configService.AutomationEnabled;
}
