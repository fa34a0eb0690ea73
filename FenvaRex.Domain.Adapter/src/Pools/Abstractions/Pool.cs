/*
 * Declares the abstract pool variant with the same read contracts as the two-parameter pool, built
 * on the plain TasksSafeOperator base with no pending-transaction type.
 */
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Pools.Abstractions;
using FenvaRex.Domain.Pools.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools.Abstractions
{
    public abstract class Pool<T> : TasksSafeOperator, IPool, IGet<T>, IGetAll<T>, IGetById<T>, IGetAllBy<T>
    {
        protected Pool()
        {
        }
    }
}
