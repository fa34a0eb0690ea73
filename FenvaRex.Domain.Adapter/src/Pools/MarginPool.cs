/*
 * Holds the client account margin in memory, read from the margin repository. Initializing falls
 * back to an empty margin from the factory when the repository gives null, while a plain refresh
 * stores whatever comes back. The transaction path splits a refresh in two: the start step fetches
 * into a PendingMarginTransaction, and the commit step assigns it. GetSafe only returns the held
 * value and never fetches.
 */
using SOLRIRO.Shared.Abstractions.Pools.Abstractions;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using Task = System.Threading.Tasks.Task;
using FenvaRex.Domain.Adapter.Pools.Transactions;

namespace FenvaRex.Domain.Adapter.Pools
{
    [SingleInstanceIoCRegistration(false)]
    public partial class MarginPool : Pool<IMargin, IPendingMarginTransaction>, IMarginPool
    {
        private readonly IMarginRepository _marginRepository;
        private readonly IMarginFactory _marginFactory;
        private IMargin _margin;
        
        public MarginPool(IMarginRepository marginRepository, IMarginFactory marginFactory)
        {
            _marginRepository = marginRepository;
            _marginFactory = marginFactory;
        }

        protected override async Task InitializeSafe()
        {
            // A null result is replaced by the factory's empty margin, so GetSafe does not return
            // null straight after initializing.
            _margin = await _marginRepository.GetClientAccountMargin(CancellationToken) ?? _marginFactory.CreateEmpty();
        }

        protected override Task ClearSafe()
        {
            _margin = null;
            return Task.CompletedTask;
        }

        protected override async Task RefreshSafe()
        {
            // Unlike initializing, there is no fallback here, so a null result replaces the held
            // margin with null.
            _margin = await _marginRepository.GetClientAccountMargin(CancellationToken);
        }

        protected override Task<IMargin> GetSafe() => Task.FromResult(_margin);

        /// <summary>
        /// Fetches but stores nothing, and _margin keeps its old value until this transaction is
        /// committed.
        /// </summary>
        protected override async Task<IPendingMarginTransaction> StartRefreshTransactionSafe() =>
            new PendingMarginTransaction(await _marginRepository.GetClientAccountMargin(CancellationToken));

        protected override Task CommitRefreshTransactionSafe(IPendingMarginTransaction pendingTransaction)
        {
            _margin = pendingTransaction.Margin;
            return Task.CompletedTask;
        }
    }
}
