/*
 * Gives subclasses value equality: objects are equal when their runtime types match and their
 * equality properties match in order. The hash XORs those properties' hashes, counting null as
 * zero.
 */
using System.Collections.Generic;

namespace FenvaRex.Domain.Values.Base
{
    public abstract class ValueObject
    {
        protected abstract IEnumerable<object> GetEqualityProperties();

        protected ValueObject()
        {
        }

        public override bool Equals(object obj) =>
            obj != null && obj.GetType() == GetType() && GetEqualityProperties().SequenceEqual(((ValueObject)obj).GetEqualityProperties());

        public override int GetHashCode() => GetEqualityProperties().Aggregate(0, (hash, x) => hash ^ (x?.GetHashCode() ?? 0));
    }
}
