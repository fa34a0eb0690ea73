using System;
using System.Collections.Generic;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure
{
    /// <summary>
    /// Key-value store with an Attached event, which ExecutionContextHolder subscribes to.
    /// </summary>
    public class ExecutionContext : IExecutionContext
    {
        private readonly Dictionary<string, object> _dictionary;
        private EventHandler<AttachedOnExecutionContextEventArgs> _attached;

        public ExecutionContext() => _dictionary = new Dictionary<string, object>();

        public event EventHandler<AttachedOnExecutionContextEventArgs> Attached
        {
            add => _attached += value;
            remove => _attached -= value;
        }

        /// <summary>
        /// Empties the entries but leaves the event subscribers in place.
        /// </summary>
        public void Clear() => _dictionary.Clear();
    }
}
