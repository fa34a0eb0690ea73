/*
 * A disposable throttler. Throttle takes an action under a string key, and GenerateStandardKey
 * builds such a key from a sender and a parameter.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Actions.Common.Interfaces
{
    public interface IThrottlingAction : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Throttle(string key, Action action);
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GenerateStandardKey(object sender, object parameter);
    }
}
