/*
 * Maps a TimeSpanType value to the concrete TimeSpan that callers use for it.
 */
using System;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Services.Interfaces
{
    public interface ITimeSpanProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        TimeSpan GetTimeSpanFor(TimeSpanType timeSpanType);
    }
}
