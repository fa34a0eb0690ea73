/*
 * Declares an abstract pool base that combines the IPool, IGet, IGetAll, IGetById and IGetAllBy
 * contracts over a TasksSafeOperator parameterized by a class-constrained pending-transaction
 * type.
 */
using FenvaRex.Domain.Adapter.Pools.Extensions;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces.Base;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Pools.Abstractions;
using FenvaRex.Domain.Pools.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools.Abstractions
{
    public abstract class Pool<T, TPendingTransaction> : TasksSafeOperator<TPendingTransaction>, IPool, IGet<T>,
        IGetAll<T>, IGetById<T>, IGetAllBy<T>
        where TPendingTransaction : class, IPendingTransaction
    {
        protected Pool()
        {
        }
    }
}
