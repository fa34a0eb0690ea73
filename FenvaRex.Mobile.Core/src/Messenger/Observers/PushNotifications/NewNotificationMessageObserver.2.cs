/*
 * Handles push notifications that arrive while the app is not in the background, routing each one
 * by its category code to the price alert, stop-limit alert or order alert foreground action. Each
 * action's guarded run reports whether it handled the payload. Unhandled payloads are stored in
 * Settings.Notification for a later attempt, and handled ones clear that setting. The application
 * state watcher and the user repository act as gates checked before any routing.
 */
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers.Interfaces;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.Messenger.Observers.PushNotifications;

public class NewNotificationMessageObserver : MessageObserver<NewNotificationMessage>, IPersistentMessageObserver
{
    /// <summary>
    /// Category codes compared exactly against the payload's Category; any other code reaches no
    /// action and ends up stored as unhandled.
    /// </summary>
    private const string PriceAlertCategory = "PA";
    private const string StopLimitAlertCategory = "OSL";
    private const string OrderAlertCategory = "OE";

    private readonly IPriceAlertNotificationFromForegroundAction _priceAlertNotificationFromForegroundAction;
    private readonly IOrderAlertNotificationFromForegroundAction _orderAlertNotificationFromForegroundAction;
    private readonly IStopLimitAlertNotificationFromForegroundAction _stopLimitAlertNotificationFromForegroundAction;
    private readonly IApplicationStateWatcher _applicationStateWatcher;
    private readonly IUserRepository _userRepository;

    public NewNotificationMessageObserver(
        IPriceAlertNotificationFromForegroundAction priceAlertNotificationFromForegroundAction,
        IOrderAlertNotificationFromForegroundAction orderAlertNotificationFromForegroundAction,
        IStopLimitAlertNotificationFromForegroundAction stopLimitAlertNotificationFromForegroundAction,
        IApplicationStateWatcher applicationStateWatcher,
        IUserRepository userRepository) : base(performWhileComposed: false)
    {
        _priceAlertNotificationFromForegroundAction = priceAlertNotificationFromForegroundAction.NotNull();
        _orderAlertNotificationFromForegroundAction = orderAlertNotificationFromForegroundAction.NotNull();
        _stopLimitAlertNotificationFromForegroundAction = stopLimitAlertNotificationFromForegroundAction.NotNull();
        _applicationStateWatcher = applicationStateWatcher.NotNull();
        _userRepository = userRepository.NotNull();
    }

    #region Overrides of MessageObserver<NewNotificationMessage>

    protected override async Task OnMessageArrived(NewNotificationMessage messageToHandle)
    {
        // In the background nothing runs and Settings.Notification is left unchanged.
        if (_applicationStateWatcher.State == ApplicationState.Background)
        {
            return;
        }

        // Without a user the method returns before touching Settings, so a previously stored
        // notification is kept.
        if (!_userRepository.TryGetUser(out var user))
        {
            return;
        }

        // Cash equity users don't handle order and stop limit notifications
        var pushCategoryName = messageToHandle.Payload.Payload.Category;
        // Example: a cash equity user receiving "OSL" skips both the stop-limit and the order
        // branch, localActionCompleted stays false, and the payload is stored as unhandled. A "PA"
        // payload is handled for every user.
        var isSkippedForCashEquityUser = user.Roles.IsCashEquityUser
            && (pushCategoryName == StopLimitAlertCategory || pushCategoryName == OrderAlertCategory);

        var localActionCompleted = false;

        // Price alerts are checked first and ignore the cash equity flag.
        if (messageToHandle.Payload.Payload.Category == PriceAlertCategory)
        {
            localActionCompleted = await _priceAlertNotificationFromForegroundAction.ExecuteGuarded(messageToHandle.Payload);
        }
        else if (!isSkippedForCashEquityUser && pushCategoryName == StopLimitAlertCategory)
        {
            localActionCompleted = await _stopLimitAlertNotificationFromForegroundAction.ExecuteGuarded(messageToHandle.Payload);
        }
        else if (!isSkippedForCashEquityUser && pushCategoryName == OrderAlertCategory)
        {
            localActionCompleted = await _orderAlertNotificationFromForegroundAction.ExecuteGuarded(messageToHandle.Payload);
        }

        // A false result from ExecuteGuarded and an unmatched category are treated alike.
        if (!localActionCompleted)
        {
            // Saving as "LastUnhandledNotification" to try handle the notification after user sign in and app update
            Settings.Notification = messageToHandle.Payload;
            return;
        }
        
        // Reached only on success, clearing any earlier stored notification.
        Settings.Notification = null;
    }

    #endregion
}
