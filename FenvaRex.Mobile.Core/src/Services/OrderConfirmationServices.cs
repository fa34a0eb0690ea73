using System;
using System.Collections.Generic;
using System.Threading;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// Calls a screen back while it is shown, so values that change with time (an expiry's time
    /// left) are shown again; once a minute, as such values are shown to the minute.
    /// </summary>
    public class VolatilePropertiesNotifier : IDisposable
    {
        private static readonly TimeSpan Period = TimeSpan.FromMinutes(1);
        private Timer _timer;

        public void Attach(Action notify)
        {
            _timer?.Dispose();
            _timer = new Timer(_ => notify(), null, Period, Period);
        }

        public void Dispose()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    /// <summary>
    /// The time zone the app shows times in; a change is told through TimezoneUpdated.
    /// </summary>
    public class LocalizationSettingsService
    {
        private TimeZoneInfo _timeZone = TimeZoneInfo.Local;

        public static LocalizationSettingsService Instance { get; } = new LocalizationSettingsService();

        public event EventHandler TimezoneUpdated;

        public TimeZoneInfo TimeZone
        {
            get => _timeZone;
            set
            {
                if (Equals(_timeZone, value))
                    return;
                _timeZone = value;
                TimezoneUpdated?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Whether a screen's data is being refreshed.
    /// </summary>
    public class RefreshableModel
    {
        public bool IsRefreshing { get; private set; }

        public void OnRefreshing() => IsRefreshing = true;

        public void OnRefreshCanceled() => IsRefreshing = false;
    }

    /// <summary>
    /// Keeps the last message of each type asked for: a type is followed from the first time it is
    /// asked for.
    /// </summary>
    public class LastMessagesMessenger
    {
        private readonly IMvxMessenger _messenger;
        private readonly Dictionary<Type, (MvxSubscriptionToken Token, MvxMessage Message)> _last = new();

        public LastMessagesMessenger(IMvxMessenger messenger)
        {
            _messenger = messenger;
        }

        public T GetMessage<T>() where T : MvxMessage
        {
            lock (_last)
            {
                if (_last.TryGetValue(typeof(T), out var last))
                    return (T)last.Message;
                _last[typeof(T)] = (_messenger.Subscribe<T>(Keep), null);
                return null;
            }
        }

        private void Keep<T>(T message) where T : MvxMessage
        {
            lock (_last)
                _last[typeof(T)] = (_last[typeof(T)].Token, message);
        }
    }
}
