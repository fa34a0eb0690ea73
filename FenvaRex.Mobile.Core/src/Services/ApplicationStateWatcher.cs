/*
 * Tracks whether the app is in the foreground or background, publishing each change through the
 * messenger and raising ApplicationStateChanged. State changes wait until IsAppInitialized has
 * been set at least once. Setting it to true reports Foreground, and setting it to false reports
 * Background. Later changes arrive through IApplicationStateInformer.Inform.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Loggers;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Messenger.Messages;
using NLog;
using SOLRIRO.FenvaRex.Common;
using State = FenvaRex.Mobile.Core.Enums.ApplicationState;

namespace FenvaRex.Mobile.Core.Services
{
    public class ApplicationStateWatcher : IApplicationStateWatcher, IApplicationStateInformer
    {
        public event EventHandler<State> ApplicationStateChanged;

        public bool IsAppInitialized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isAppInitialized = value;

                // The notification starts before the task is completed, so it waits on the task
                // and goes ahead once the next line sets the result.
                _ = NotifyStateChange(value
                    ? State.Foreground
                    : State.Background);

                // TrySetResult succeeds only once, so the first value assigned decides for good
                // whether notifications are delivered. If that value is false, every later
                // notification returns early.
                _stateWatcherSource.TrySetResult(value);
            }
        }

        public State State
        {
            get => _state;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                _state = value;

                _mvxMessenger.Publish(new ApplicationStateMessage(this, value));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApplicationStateWatcher(IMvxMessenger mvxMessenger)
        {
            _mvxMessenger = mvxMessenger;
            _stateWatcherSource = new TaskCompletionSource<bool>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IApplicationStateInformer.Inform(State state) => _ = NotifyStateChange(state);

        private async Task NotifyStateChange(State state)
        {
            if (!await _stateWatcherSource.Task)
                return;

            // A repeated state publishes nothing and raises no event.
            if (state == State)
                return;

            // Setting State publishes the message before the event is raised.
            State = state;

            ApplicationStateChanged?.Invoke(this, state);
        }

        private readonly IMvxMessenger _mvxMessenger;
        private TaskCompletionSource<bool> _stateWatcherSource;
        private bool _isAppInitialized;
        private State _state;
        private static Logger AnotarLogger = LogManager.GetLogger(ApplicationStateHelpers.ApplicationStatePrefix + ".ApplicationStateWatcher");
    }
}
