/*
 * Gives pooled data sources a common read surface: each read interface method is implemented
 * explicitly and forwards to a protected virtual Safe hook through the base class's ExecuteSafe,
 * so a derived pool overrides only the hooks it supports. The second class repeats the same wiring
 * on a base that is generic over a pending-transaction type, and adds a lock object for
 * subclasses.
 */
using FenvaRex.Domain.Collections.Interfaces;
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces.Base;

namespace SOLRIRO.Shared.Abstractions.Pools.Abstractions
{
    public abstract class Pool<T> : TasksSafeOperator, IPool, IGet<T>, IGetAll<T>, IGetById<T>, IGetAllBy<T>
    {
        /// <summary>
        /// The default hooks return a null task instead of a result, so a subclass must override
        /// the hook behind every interface method its callers use. The lambdas below await that
        /// task, and awaiting null throws NullReferenceException.
        /// </summary>
        protected virtual Task<IReadOnlyObservableCollection<T>> GetAllSafe() => null;
        protected virtual Task<IReadOnlyObservableCollection<T>> GetAllBySafe(Predicate<T> filter) => null;
        protected virtual Task<int> GetCountSafe() => null;
        protected virtual Task<int> GetCountBySafe(Predicate<T> filter) => null;
        protected virtual Task<T> GetSafe(int id) => null;
        protected virtual Task<T> GetSafe() => null;

        /// <summary>
        /// Explicit implementations keep Get, GetAll and the count methods off the class's public
        /// surface. Callers reach them only through the interfaces, and each call runs inside
        /// ExecuteSafe.
        /// </summary>
        Task<IReadOnlyObservableCollection<T>> IGetAll<T>.GetAll() => ExecuteSafe(GetAllSafe);
        Task<T> IGetById<T>.Get(int id) => ExecuteSafe(async () => await GetSafe(id));
        Task<T> IGet<T>.Get() => ExecuteSafe(GetSafe);
        Task<IReadOnlyObservableCollection<T>> IGetAllBy<T>.GetAllBy(Predicate<T> filter) => ExecuteSafe(async () => await GetAllBySafe(filter));

        Task<int> IGetAll<T>.GetCount() => ExecuteSafe(async () => await GetCountSafe());
        Task<int> IGetAllBy<T>.GetCountBy(Predicate<T> filter) => ExecuteSafe(async () => await GetCountBySafe(filter));
    }

    public abstract class Pool<T, TPendingTransaction> : TasksSafeOperator<TPendingTransaction>,
        IPool,
        IGet<T>, IGetAll<T>, IGetById<T>, IGetAllBy<T>
        where TPendingTransaction : class, IPendingTransaction
    {
        /// <summary>
        /// Monitor object that derived pools can lock on to synchronize their own state.
        /// </summary>
        protected readonly object Lock = new object();

        protected virtual Task<IReadOnlyObservableCollection<T>> GetAllSafe() => null;
        protected virtual Task<IReadOnlyObservableCollection<T>> GetAllBySafe(Predicate<T> filter) => null;
        protected virtual Task<int> GetCountSafe() => null;
        protected virtual Task<int> GetCountBySafe(Predicate<T> filter) => null;
        protected virtual Task<T> GetSafe(int id) => null;
        protected virtual Task<T> GetSafe() => null;

        Task<IReadOnlyObservableCollection<T>> IGetAll<T>.GetAll() => ExecuteSafe(GetAllSafe);
        Task<T> IGetById<T>.Get(int id) => ExecuteSafe(async () => await GetSafe(id));
        Task<T> IGet<T>.Get() => ExecuteSafe(GetSafe);
        Task<IReadOnlyObservableCollection<T>> IGetAllBy<T>.GetAllBy(Predicate<T> filter) => ExecuteSafe(async () => await GetAllBySafe(filter));

        Task<int> IGetAll<T>.GetCount() => ExecuteSafe(async () => await GetCountSafe());
        Task<int> IGetAllBy<T>.GetCountBy(Predicate<T> filter) => ExecuteSafe(async () => await GetCountBySafe(filter));
    }
}
