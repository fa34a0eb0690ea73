/*
 * Converts Xamarin.Essentials connectivity changes into this app's NetworkAccess values and
 * reports each one in two ways: the ConnectivityChanged event and an MvvmCross
 * InternetConnectionChangedMessage. Platform events passed in through StartWatching are always
 * forwarded, while RefreshNetworkState polls and forwards only a value that differs from the last
 * one reported. Every path goes through NotifyAboutConnectionChanged, which records that value;
 * setting IsInternetRestricted to a new value also goes through it.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using MapsterMapper;
using MvvmCross.Plugin.Messenger;
using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Events;
using SOLRIRO.FenvaRex.Common.Enums;
using Xamarin.Essentials;
using NetworkAccess = SOLRIRO.FenvaRex.Common.Enums.NetworkAccess;

namespace FenvaRex.Mobile.Core.Services
{
    public class ConnectivityWatcher : IConnectivityWatcher
    {
        protected readonly Lazy<IDebugAnalyticsService> DebugAnalyticsService;
        private readonly IMvxMessenger _mvxMessenger;
        private readonly IMapper _mapper;

        private EventHandler<ConnectivityStatusChangedEventArgs> _connectivityChanged;
        /// <summary>
        /// Last value passed to NotifyAboutConnectionChanged; RefreshNetworkState compares against
        /// it to skip repeats.
        /// </summary>
        private NetworkAccess _toldNetworkAccess;

        public event EventHandler<ConnectivityStatusChangedEventArgs> ConnectivityChanged
        {
            add
            {
                _connectivityChanged = (EventHandler<ConnectivityStatusChangedEventArgs>)Delegate.Combine(_connectivityChanged, value);
            }

            remove
            {
                _connectivityChanged = (EventHandler<ConnectivityStatusChangedEventArgs>)Delegate.Remove(_connectivityChanged, value);
            }
        }

        /// <summary>
        /// Read live and mapped on every access, so two reads can differ.
        /// </summary>
        public NetworkAccess CurrentNetworkAccess => _mapper.Map<NetworkAccess>(Connectivity.CurrentNetworkAccess);

        private bool _isInternetRestricted = false;
        public bool IsInternetRestricted
        {
            get { return _isInternetRestricted; }
            protected set
            {
                if (_isInternetRestricted == value) return;
                // Stored before notifying because the arguments carry only the network access;
                // listeners must read this property to see the new flag.
                _isInternetRestricted = value;
                NotifyAboutConnectionChanged(CurrentNetworkAccess);
            }
        }

        public ConnectivityWatcher(IMvxMessenger mvxMessenger, IMapper mapper, Lazy<IDebugAnalyticsService> debugAnalyticsService)
        {
            _mvxMessenger = mvxMessenger;
            _mapper = mapper;
            DebugAnalyticsService = debugAnalyticsService;
        }

        //IConnectivityWatcher
        public virtual void StartWatching()
        {
            // Each call adds another subscription, so calling it twice delivers each change twice
            // until StopWatching has also run twice.
            Connectivity.ConnectivityChanged += OnConnectivityChanged;
        }

        public virtual void StopWatching()
        {
            Connectivity.ConnectivityChanged -= OnConnectivityChanged;
        }

        /// <summary>
        /// Reads the network access again and tells the listeners only when it changed since it was last told.
        /// </summary>
        public virtual Task RefreshNetworkState()
        {
            var networkAccess = CurrentNetworkAccess;
            if (networkAccess != _toldNetworkAccess)
                NotifyAboutConnectionChanged(networkAccess);
            return Task.CompletedTask;
        }

        protected void NotifyAboutConnectionChanged(NetworkAccess networkAccess)
        {
            _toldNetworkAccess = networkAccess;
            // Copied to a local so the null check and the call use the same delegate, even if
            // handlers change in between.
            EventHandler<ConnectivityStatusChangedEventArgs> connectivityChanged = _connectivityChanged;
            if (connectivityChanged != null)
            {
                connectivityChanged(this, new ConnectivityStatusChangedEventArgs(networkAccess));
            }

            _mvxMessenger.Publish(new InternetConnectionChangedMessage(this, networkAccess));
        }

        private void OnConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
        {
            // Nothing is compared with the last reported value here, so a platform event that
            // repeats the same access is still forwarded.
            NotifyAboutConnectionChanged(_mapper.Map<NetworkAccess>(e.NetworkAccess));
        }
    }
}
