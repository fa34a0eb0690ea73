/*
 * One navigation history record. It holds the view model type and invocation origin fixed at
 * creation, an inner view model type and inner origin that can be set later, and a list of closed
 * entries that starts empty.
 */
using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;

namespace FenvaRex.Mobile.Core.Models
{
    public class HistoryEntry
    {
        private readonly Type _viewModelType;
        /// <summary>
        /// Unlike the outer type, this stays null until a caller assigns InnerViewModelType.
        /// </summary>
        private Type _innerViewModelType;
        private readonly InvocationOrigin _invocationOrigin;
        private InvocationOrigin? _innerInvocationOrigin;
        private readonly List<HistoryEntry> _closedEntries;

        public HistoryEntry(Type viewModelType, InvocationOrigin invocationOrigin)
        {
            _viewModelType = viewModelType;
            _invocationOrigin = invocationOrigin;
            // Created once here and never replaced, so every reader sees the same list.
            _closedEntries = new List<HistoryEntry>();
        }
        
        public Type ViewModelType => _viewModelType;

        public Type InnerViewModelType
        {
            get => _innerViewModelType;
            set => _innerViewModelType = value;
        }

        public InvocationOrigin InvocationOrigin => _invocationOrigin;

        public InvocationOrigin? InnerInvocationOrigin
        {
            set => _innerInvocationOrigin = value;
        }

        /// <summary>
        /// The same list instance is returned each time, so callers add and remove closed entries
        /// in place.
        /// </summary>
        public List<HistoryEntry> ClosedEntries => _closedEntries;

        /// <summary>
        /// The screen and how it was reached, one line for the history overlay.
        /// </summary>
        public string Description => $"{_viewModelType.Name} ({_invocationOrigin})";
    }
}
