/*
 * Event data for a value attached to an execution context under a string key;
 * ExecutionContextHolder switches on Key to decide how to cast Value.
 */
using System;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure
{
    public class AttachedOnExecutionContextEventArgs : EventArgs
    {
        private readonly string _key;
        private readonly object _value;

        public AttachedOnExecutionContextEventArgs(string key, object value)
        {
            _key = key;
            _value = value;
        }

        public string Key => _key;
        public object Value => _value;
    }
}
