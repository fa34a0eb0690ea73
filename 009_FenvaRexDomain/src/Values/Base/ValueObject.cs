using System.Collections.Generic;

namespace FenvaRex.Domain.Values.Base
{
    /// <summary>
    /// Base for types compared by value. Subclasses list the values that make two instances equal.
    /// </summary>
    public abstract class ValueObject
    {
        protected abstract IEnumerable<object> GetEqualityProperties();

        protected ValueObject()
        {
        }
    }
}
