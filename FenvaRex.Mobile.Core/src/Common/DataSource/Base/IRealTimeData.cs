using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Common.DataSource.Base
{
    /// <summary>
    /// Data read from the server, held by key.
    /// </summary>
    public interface IRealTimeData<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>
    {
    }

    /// <summary>
    /// Data read from the server, held by key.
    /// </summary>
    public class RealTimeData<TKey, TValue> : Dictionary<TKey, TValue>, IRealTimeData<TKey, TValue>
    {
    }
}
