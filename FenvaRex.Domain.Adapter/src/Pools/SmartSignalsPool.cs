using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Adapter.Pools.Transactions;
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
        private readonly System.Collections.ObjectModel.ObservableCollection<ISmartSignal> Objects = new System.Collections.ObjectModel.ObservableCollection<ISmartSignal>();
        private readonly IReadOnlyObservableCollection<ISmartSignal> _readonlySmartSignals;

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
            _readonlySmartSignals = new Collections.ReadOnlyObservableCollection<ISmartSignal>(Objects);

            Subscribe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Subscribe()
        {
            if (_smartSignalsAggregate == null)
                return;
            // Each aggregate is subscribed once; removing a handler from a subscription ends it, so
            // nothing is removed before adding.
            _smartSignalsAggregate.ValueChanged += OnSmartSignalChange;
        }

        public Task<IList<ISmartSignal>> GetSmartSignals(long? from = null) =>
            ExecuteSafe(async () => (await _smartSignalsRepository.GetSignalsAggregate(null, from, ct: CancellationToken)).GetSmartSignals());

        public Task EmptyPool() => Clear();

        protected override async Task InitializeSafe() =>
            ReplaceAndSubscribeSmartSignals(await _smartSignalsRepository.GetSignalsAggregate(null, ct: CancellationToken));

        protected override Task ClearSafe()
        {
            if (_smartSignalsAggregate != null)
                _smartSignalsAggregate.ValueChanged -= OnSmartSignalChange;
            _smartSignalsAggregate = null;
            _smartSignalsDictionary.Clear();
            Objects.Clear();
            lock (Lock)
            {
                _subscribed = false;
            }
            return Task.CompletedTask;
        }

        protected override async Task RefreshSafe()
        {
            await ClearSafe();
            await InitializeSafe();
        }

        protected override async Task<IPendingSmartSignalsTransaction> StartRefreshTransactionSafe() =>
            new PendingSmartSignalsTransaction(await _smartSignalsRepository.GetSignalsAggregate(null, ct: CancellationToken));

        protected override async Task CommitRefreshTransactionSafe(IPendingSmartSignalsTransaction pendingTransaction)
        {
            await ClearSafe();
            ReplaceAndSubscribeSmartSignals(pendingTransaction.SmartSignalsAggregate);
        }

        protected override Task<IReadOnlyObservableCollection<ISmartSignal>> GetAllSafe() => Task.FromResult(_readonlySmartSignals);

        protected override Task<IReadOnlyObservableCollection<ISmartSignal>> GetAllBySafe(Predicate<ISmartSignal> filter) =>
            Task.FromResult<IReadOnlyObservableCollection<ISmartSignal>>(new Collections.ReadOnlyObservableCollection<ISmartSignal>(Objects, filter));

        protected override Task<int> GetCountSafe() => Task.FromResult(Objects.Count);

        protected override Task<int> GetCountBySafe(Predicate<ISmartSignal> filter) => Task.FromResult(Objects.Count(smartSignal => filter(smartSignal)));

        protected override Task<ISmartSignal> GetSafe(int id) => Task.FromResult(_smartSignalsDictionary.GetValueOrDefault(id));

        private void Replace(IEnumerable<ISmartSignal> smartSignals)
        {
            var items = smartSignals.ToList();
            Objects.Clear();
            items.ForEach(Objects.Add);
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
                    var aggregate = await _smartSignalsRepository.GetSignalsAggregate(null, smartSignalChange.From);

                    foreach (var smartSignal in aggregate.GetSmartSignals())
                    {
                        // Writing by Id merges the partial result into what is already known: a
                        // new Id adds a signal and an existing Id overwrites the older copy, so no
                        // Id appears twice.
                        _smartSignalsDictionary[smartSignal.SignalId] = smartSignal;
                        _notifyAboutSignalsUpdateService.Notify(smartSignal.SignalId);
                    }
                    
                    // After the aggregate is updated we should also update the list - let others know about the new list of smart signals
                    Replace(_smartSignalsDictionary.Values);
                    
                    // Progression is passed to the repository - from that time we need to retrieve updates
                    _smartSignalsAggregate.Progression = aggregate.Progression;
                    
                    break;
                case SmartSignalChange.SmartSignalAction.Deleted:
                    // The deleted signal leaves the known set and the list others see.
                    _smartSignalsDictionary.Remove(smartSignalChange.SignalId);
                    Replace(_smartSignalsDictionary.Values);
                    break;
                default:
                    // Any other action throws here; since the handler is async void, the exception
                    // does not reach the code that raised the event.
                    throw new ArgumentOutOfRangeException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceAndSubscribeSmartSignals(ISmartSignalsAggregate smartSignalsAggregate)
        {
            // The aggregate must be stored before any update notification arrives, because the
            // update handler writes its progression.
            _smartSignalsAggregate = smartSignalsAggregate;
            Subscribe();

            AddSmartSignals(_smartSignalsAggregate.GetSmartSignals());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddSmartSignals(IEnumerable<ISmartSignal> smartSignals)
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
                _smartSignalsDictionary[signal.SignalId] = signal;
            }
            
            lock (Lock)
            {
                _subscribed = true;
            }

            Replace(collection);
        }
    }
}
