using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Pools.Abstractions;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Pools
{
    /// <inheritdoc />
    /// <summary>
    /// <see cref="T:FenvaRex.Domain.Pools.Interfaces.ISmartSignalsPool" /> adapter project implementation
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class SmartSignalsPool : Pool<ISmartSignal, IPendingSmartSignalsTransaction>, ISmartSignalsPool
    {
        private readonly ISmartSignalsRepository _smartSignalsRepository;
        private readonly INotifyAboutSignalsUpdateService _notifyAboutSignalsUpdateService;
        private readonly IMapper _mapper;

        private readonly Dictionary<int, ISmartSignal> _smartSignalsDictionary;

        private ISmartSignalsAggregate _smartSignalsAggregate;
        private bool _subscribed;

        /// <inheritdoc cref="Pool{TModel,TTransaction}"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmartSignalsPool(ISmartSignalsRepository smartSignalsRepository, 
                                INotifyAboutSignalsUpdateService notifyAboutSignalsUpdateService,
                                IMapper mapper)
        {
            _smartSignalsRepository = smartSignalsRepository;
            _notifyAboutSignalsUpdateService = notifyAboutSignalsUpdateService;
            _mapper = mapper;
            _smartSignalsDictionary = new Dictionary<int, ISmartSignal>();

            Subscribe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Subscribe()
        {
            // Removing the handler before adding it keeps exactly one registration even if this
            // method runs more than once.
            _notifyAboutSignalsUpdateService.SmartSignalStateChanged -= OnSmartSignalChange;
            _notifyAboutSignalsUpdateService.SmartSignalStateChanged += OnSmartSignalChange;
        }

        /// <summary>
        /// Handles the SmartSignalChange event created from the SignalR notification.
        /// The event has the following properties:
        /// <see cref="FenvaRex.Domain.ChangesNotifications.SmartSignalChange.Action"/>
        /// - is the type of the change
        /// - could have the following values: <see cref="FenvaRex.Domain.ChangesNotifications.SmartSignalChange.SmartSignalAction.Updated"/>
        /// or <see cref="FenvaRex.Domain.ChangesNotifications.SmartSignalChange.SmartSignalAction.Deleted"/>
        /// <see cref="FenvaRex.Domain.ChangesNotifications.SmartSignalChange.From"/>
        /// - is a nullable long that is the time ticks of the moment of the change (and it is used by the methods that need to sign up on SignalR notifications).
        /// At the moment of the implementation of this method, the only supported value is <see cref="FenvaRex.Domain.ChangesNotifications.SmartSignalChange.SmartSignalAction.Updated"/>.
        /// </summary>
        /// <returns>The alert state change.</returns>
        /// <param name="sender">Sender.</param>
        /// <param name="smartSignalChange">Smart signal change.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OnSmartSignalChange(object sender, SmartSignalChange smartSignalChange)
        {
            switch (smartSignalChange.Action)
            {
                case SmartSignalChange.SmartSignalAction.Updated:
                    // Only signals changed since the stored progression are fetched, so the result
                    // can be a partial set rather than the full list.
                    var aggregate = await _smartSignalsRepository.GetSmartSignals(smartSignalChange.From);

                    foreach (var smartSignal in aggregate.Objects)
                    {
                        // Writing by Id merges the partial result into what is already known: a
                        // new Id adds a signal and an existing Id overwrites the older copy, so no
                        // Id appears twice.
                        _smartSignalsDictionary[smartSignal.Id] = smartSignal;
                    }
                    
                    // After the aggregate is updated we should also update the list - let others know about the new list of smart signals
                    await Objects.ReplaceAsync(_smartSignalsDictionary.Values, Compare);
                    
                    // Progression is passed to the repository - from that time we need to retrieve updates
                    _smartSignalsAggregate.Progression = aggregate.Progression;
                    
                    break;
                default:
                    // Any action other than Updated, including Deleted, throws here; since the
                    // handler is async void, the exception does not reach the code that raised the
                    // event.
                    throw new ArgumentOutOfRangeException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceAndSubscribeSmartSignals(ISmartSignalsAggregate smartSignalsAggregate)
        {
            // The aggregate must be stored before any update notification arrives, because the
            // update handler writes its progression.
            _smartSignalsAggregate = smartSignalsAggregate;

            AddSmartSignals(_smartSignalsAggregate.Objects);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void AddSmartSignals(IEnumerable<ISmartSignal> smartSignals)
        {
            // Starts from a snapshot of the current list and adds the aggregate's signals to it,
            // so signals already in the list are kept.
            var collection = Objects.ToList();

            // Aggregate signals and add them to objects
            foreach (var signal in smartSignals)
            {
                collection.Add(signal);
                // The dictionary is filled here as well, so later partial updates merge into the
                // initial set rather than replacing it.
                _smartSignalsDictionary[signal.Id] = signal;
            }
            
            lock (Lock)
            {
                _subscribed = true;
            }

            await Objects.ReplaceAsync(collection, Compare);
        }
    }
}
