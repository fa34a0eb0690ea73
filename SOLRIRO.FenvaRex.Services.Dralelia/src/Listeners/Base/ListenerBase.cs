/*
 * Buffers real-time table updates and delivers them in batches. OnUpdate and OnMockedUpdate store
 * each non-snapshot update in a concurrent dictionary keyed by the value in its channel-key field,
 * so a later update for the same key replaces an earlier one that is still pending. Once
 * StartUpdates has run, each UpdatesProcessingCycle raised by the updates processor calls
 * ProcessLastUpdates. That method takes and clears the buffered updates under the same lock
 * OnUpdate uses, then maps each update through the mapper and passes the result to the update
 * action. StopUpdates and Dispose detach that handler and stop the processor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using Dralelia.DotNetStandard.Client;
using NLog;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities.Interfaces;
using Timer = System.Timers.Timer;

#region Using directives

#endregion

namespace SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base
{
    public abstract class ListenerBase<T> : IListenerBase<T>, IHandyTableListener where T : class, new()
    {
        /// <summary>
        /// Holds only the latest pending update per channel key between cycles; for example,
        /// updates for keys A, A, B leave two entries, with A holding the second update.
        /// </summary>
        private readonly ConcurrentDictionary<string, IUpdateInfo> _channelUpdatesDictionary;
        private readonly IMapperBase<T> _mapper;
        private readonly Action<T> _updateReceivedAction;
        /// <summary>
        /// Shared by OnUpdate and ProcessLastUpdates, because the read-then-clear in
        /// ProcessLastUpdates is not atomic even on a concurrent dictionary.
        /// </summary>
        private readonly object _updatesAccessLock;
        private readonly IUpdatesProcessor _updatesProcessor;
        /// <summary>
        /// When true, real updates arriving through OnUpdate(int, string, IUpdateInfo) are dropped;
        /// it is set only through SetIsListenerMocked.
        /// </summary>
        private bool _isListenerMocked;
        private static Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ListenerBase(
            Action<T> updateReceivedAction,
            IMapperBase<T> mapper,
            IUpdatesProcessor updatesProcessor = null)
        {
            _updatesAccessLock = new object();
            _channelUpdatesDictionary = new ConcurrentDictionary<string, IUpdateInfo>();
            _updateReceivedAction = updateReceivedAction;
            _updatesProcessor = updatesProcessor;
            _mapper = mapper;
            // The schema is read from the mapper once, so the listener and the mapper agree on
            // field positions.
            Schema = mapper.Schema;
        }

        public string Schema { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Field position that holds the channel key; null falls back to position 1, because
        /// Dralelia field positions start at 1.
        /// </summary>
        protected virtual int? ChannelKeyPositionInUpdateInfo { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        /// <summary>
        /// Position of a field in the mapper's schema, as the key of an update.
        /// </summary>
        protected int GetPosition(string propertyName) => _mapper.GetPosition(propertyName);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIsListenerMocked(bool isListenerMocked)
        {
            _isListenerMocked = isListenerMocked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnMockedUpdate(IUpdateInfo update)
        {
            // Stored even while the listener is mocked; only real updates are ignored then.
            OnUpdate(update, true);
        }

        /*
        This method will be automatically called when a new real-time update for an item of interest has been received.
    */

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnUpdate(int itemPos, string itemName, IUpdateInfo update)
        {
            // The item position and name are not used; the channel key comes from the update's own
            // fields.
            OnUpdate(update, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUpdate(IUpdateInfo update, bool isMockedUpdate)
        {
            try
            {
                // Snapshot updates and real updates while mocked are ignored. Updates injected via
                // OnMockedUpdate are stored regardless of the flag.
                if ((isMockedUpdate || !_isListenerMocked) && !update.IsSnapshot())
                {
                    // Without this lock, an update written between the ToList and the Clear in
                    // ProcessLastUpdates would be erased unseen.
                    lock (_updatesAccessLock)
                    {
                        // An update whose key field is null, empty or whitespace is dropped, since
                        // it has no channel to be stored under.
                        if (!string.IsNullOrWhiteSpace(update.GetNewValue(ChannelKeyPositionInUpdateInfo ?? 1)))
                        {
                            var channelKey = update.GetNewValue(ChannelKeyPositionInUpdateInfo ?? 1);
                            _channelUpdatesDictionary.AddOrUpdate(channelKey, update, (key, value) => update);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under the concrete type's name and not rethrown, so the
                // caller of OnUpdate never sees them.
                AnotarLogger.Error(ex, GetType().Name + ".OnUpdate");
            }
        }

        /// <summary>
        /// This callback and the three that follow take no action; only OnUpdate feeds the buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnSnapshotEnd(int itemPos, string itemName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnRawUpdatesLost(int itemPos, string itemName, int lostUpdates)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnUnsubscr(int itemPos, string itemName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnUnsubscrAll()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // The processor is optional in the constructor, so Dispose skips this step when none
            // was given.
            if (_updatesProcessor != null)
            {
                _updatesProcessor.UpdatesProcessingCycle -= ProcessLastUpdates;

                _updatesProcessor.Stop();
            }

            AnotarLogger.Debug(GetType().Name + ".Dispose");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartUpdates()
        {
            // Starts the processor, then hooks ProcessLastUpdates to its cycle event; StopUpdates
            // undoes both steps.
            _updatesProcessor.Start();
            _updatesProcessor.UpdatesProcessingCycle += ProcessLastUpdates;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopUpdates()
        {
            _updatesProcessor.Stop();
            _updatesProcessor.UpdatesProcessingCycle -= ProcessLastUpdates;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessLastUpdates(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Waits at most 100 ms for the lock. On timeout this cycle is skipped, and the
                // buffered updates stay for the next cycle.
                if (Monitor.TryEnter(_updatesAccessLock, 100))
                {
                    var channelUpdates = _channelUpdatesDictionary.Select(d => d.Value).ToList();
                    _channelUpdatesDictionary.Clear();
                    // The lock is released before mapping and callbacks run, so slow actions don't
                    // hold up incoming updates.
                    Monitor.Exit(_updatesAccessLock);
                    ExecuteUpdateActionsForEveryChannel(channelUpdates);
                }
                else
                {
                    AnotarLogger.Debug("Cannot start, 100 ms timeout expired");
                }
            }
            catch (Exception ex)
            {
                AnotarLogger.Error("EXCEPTION:" + ex.Message);
                AnotarLogger.Error("STACK TRACE:" + ex.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteUpdateActionsForEveryChannel(IEnumerable<IUpdateInfo> channelUpdates)
        {
            foreach (var channelUpdate in channelUpdates)
            {
                // Each update becomes a new T. An exception here ends the batch and is logged by
                // ProcessLastUpdates; entries not yet handled were already cleared.
                _updateReceivedAction(_mapper.Map(channelUpdate));
            }
        }
    }
}
