/*
 * A store of typed values keyed by strings. Attach adds a value and returns an ExecutionContext,
 * so calls can chain. Retrieve reads a value, with one overload falling back to a caller's
 * default. TryRetrieve reports through a bool whether a value was found, ContainsKey tests for a
 * key, and Clear empties the store.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces
{
    public interface IExecutionContext
    {
        // this event is thrown after adding to context.
        event EventHandler<AttachedOnExecutionContextEventArgs> Attached;
        [MethodImpl(MethodImplOptions.NoInlining)]
        ExecutionContext Attach<T>(string key, T value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        T Retrieve<T>(string key);
        [MethodImpl(MethodImplOptions.NoInlining)]
        T Retrieve<T>(string key, T defaultValue);
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool TryRetrieve<T>(string key, out T value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool TryRetrieve(string key, out object value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ContainsKey(string key);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();
    }
}
