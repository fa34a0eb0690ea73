/*
 * Exposes memory use two ways: an observable stream of strings, and a read-only current figure in
 * bytes held as a long.
 */
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Diagnostics
{
    public interface IMemoryMonitor
    {
        IObservable<string> MemoryObservable { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        long CurrentMemoryUsageInBytes { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
