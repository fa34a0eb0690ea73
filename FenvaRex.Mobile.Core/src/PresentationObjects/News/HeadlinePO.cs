/*
 * Represents one news headline whose relative publish time is re-announced to bindings while its
 * refresh timer runs. StartRefreshTimer sets a flag and runs Refresh through the task factory;
 * Refresh raises PublishDate and re-arms a one-shot timer whose tick calls Refresh again.
 * StopRefreshTimer clears the flag and stops the timer, ending the cycle.
 */
using System;
using System.Diagnostics;
using System.Timers;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.Shared.Abstractions.Timers;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using Humanizer;

namespace FenvaRex.Mobile.Core.PresentationObjects.News
{
    [DebuggerDisplay("{StoryId}: {Title}")]
    public class HeadlinePO : POBase, IHeadlinePO
    {
        private readonly ITaskFactory _taskFactory;
        private readonly ITimerWrapper _refreshTimer;
        private readonly double _refreshInterval;
        private bool _canStartTimer;
        private readonly string _title;
        private readonly DateTime _publishDate;
        private bool _isReadByUser;
        private readonly int _storyId;

        public HeadlinePO(string title, DateTime publishDate, bool isReadByUser, int storyId,
            ITaskFactory taskFactory, ITimerWrapperFactory timerWrapperFactory)
        {
            _refreshInterval = 60000;
            _publishDate = publishDate;
            _title = title;
            _isReadByUser = isReadByUser;
            _storyId = storyId;

            _taskFactory = taskFactory;

            _refreshTimer = timerWrapperFactory.Create(_refreshInterval);
            // One-shot, so the cycle continues only because Refresh restarts it, and only while
            // _canStartTimer is true.
            _refreshTimer.AutoReset = false;
            _refreshTimer.Elapsed += OnRefresh;
        }

        public string Title => _title;

        public DateTime PublishDate => _publishDate;

        public bool IsReadByUser
        {
            get => _isReadByUser;
            set => SetProperty(ref _isReadByUser, value);
        }

        public int StoryId => _storyId;

        /// <summary>
        /// Two headlines are equal when their StoryId matches, whatever their title or read state.
        /// </summary>
        public bool Equals(IHeadlinePO other) => other != null && other.StoryId == StoryId;

        public void StartRefreshTimer()
        {
            _canStartTimer = true;
            _taskFactory.CreateAndRun(Refresh);
        }

        public void StopRefreshTimer()
        {
            _canStartTimer = false;
            _refreshTimer.Stop();
        }

        private void OnRefresh(object sender, ElapsedEventArgs e)
            => Refresh();

        private void Refresh()
        {
            // A tick that arrives after StopRefreshTimer ends here without restarting the timer.
            if (!_canStartTimer)
                return;

            RaisePropertyChanged(nameof(PublishDate));

            if (_refreshInterval.Equals(60000))
            {
                // Dates that Humanizer renders as text ending in "ago" keep a 60000 ms refresh;
                // any other text sets int.MaxValue ms, about 24.8 days.
                var intervalForRefresh = _publishDate.Humanize()
                    .EndsWith("ago") ? 60000 : int.MaxValue;

                _refreshTimer.Interval = intervalForRefresh;
            }

            _refreshTimer.Start();
        }
    }
}
