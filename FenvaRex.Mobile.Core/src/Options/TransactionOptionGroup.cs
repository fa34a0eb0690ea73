using System;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// The options of a ticket that are set together (the stop/limit options placed with a trade).
    /// </summary>
    public class TransactionOptionGroup<T>
    {
        private readonly Func<IEnumerable<T>> _options;

        public TransactionOptionGroup(Func<IEnumerable<T>> options)
        {
            _options = options;
        }

        public IEnumerable<T> AllOptions => _options();
    }

    /// <summary>
    /// A distance (in pips) a ticket's slider is set to.
    /// </summary>
    public class DistanceOption
    {
        public decimal? Value { get; set; }
    }
}
