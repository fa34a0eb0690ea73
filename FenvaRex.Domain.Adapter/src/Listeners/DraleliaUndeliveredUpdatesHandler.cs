/*
 * Declares a single-instance listener that tracks order updates waiting to be delivered, with its
 * dependencies injected through the constructor: a time-span provider, a timer wrapper factory and
 * a mock API service. Its state is a thread-safe dictionary of order data keyed by string, a
 * thread-safe bag of string ids, a timer wrapper, a react flag, an optional maximum wait and a
 * timeout event that hands subscribers an IDraleliaUndeliveredOrderData. A private callback with
 * the System.Timers elapsed-handler signature and two logging helpers sit beside the public
 * register, reset, clear and delivered members.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Timers;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Timers;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using NLog;
using SOLRIRO.Shared.Abstractions.Timers;

namespace FenvaRex.Domain.Adapter.Listeners
{
    [SingleInstanceIoCRegistration(false)]
    public class DraleliaUndeliveredUpdatesHandler : IDraleliaUndeliveredUpdatesHandler
    {
        readonly ITimeSpanProvider _timeSpanProvider;
        readonly ITimerWrapperFactory _timerWrapperFactory;
        readonly IMockApiAndLsService _mockApiAndLsService;
        /// <summary>
        /// ConcurrentDictionary lets several threads add, read and remove entries at once; a second
        /// entry under the same string key cannot coexist with the first.
        /// </summary>
        readonly ConcurrentDictionary<string, IDraleliaUndeliveredOrderData> _forcedUpdateRequests;
        /// <summary>
        /// ConcurrentBag keeps no order and accepts duplicates, so the same id may be held more
        /// than once.
        /// </summary>
        readonly ConcurrentBag<string> _lsUpdatesHistoryIds;
        ITimerWrapper _checkForceUpdateRequestsTimer;
        bool _shouldReactOnUpdates;
        /// <summary>
        /// Nullable, so null stands for no waiting time set.
        /// </summary>
        TimeSpan? _maxWaitingTimeForUpdate;
        /// <summary>
        /// Backing delegate for the UndeliveredUpdateTimeout event, whose add and remove accessors
        /// are declared explicitly.
        /// </summary>
        EventHandler<IDraleliaUndeliveredOrderData> _undeliveredUpdateTimeout;
        /// <summary>
        /// Static, so one logger is shared by every instance of the class.
        /// </summary>
        static NLog.Logger AnotarLogger;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DraleliaUndeliveredUpdatesHandler(ITimeSpanProvider timeSpanProvider,
            ITimerWrapperFactory timerWrapperFactory, IMockApiAndLsService mockApiAndLsService)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterOrderUpdate<TOrderData>(params TOrderData[] orderDatas)
            where TOrderData : IDraleliaUndeliveredOrderData
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetShouldReactOnUpdates(bool shouldReactOnUpdates)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DraleliaUpdateDelivered(string id)
        {
        }

        public event EventHandler<IDraleliaUndeliveredOrderData> UndeliveredUpdateTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
            }
        }

        TimeSpan MaxWaitingTimeForUpdate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Matches ElapsedEventHandler, so it can be attached to a System.Timers timer's Elapsed
        /// event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CheckForcedUpdateRequests(object sender, ElapsedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void LogCheckForcedUpdateRequestsException(Exception exception)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void LogError(IDraleliaUndeliveredOrderData draleliaUndeliveredOrderData)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DraleliaUndeliveredUpdatesHandler()
        {
        }
        
        /// <summary>
        /// Three states an update can be in: delivered, still waiting, or undelivered.
        /// </summary>
        enum UpdateProcessingStatus
        {
            Delivered,
            Waiting,
            Undelivered
        }
    }
}
