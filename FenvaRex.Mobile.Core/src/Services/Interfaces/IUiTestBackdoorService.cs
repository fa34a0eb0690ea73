/*
 * Helper for UI tests: it can be switched on, configured, attached to a view, and cleared of its
 * values. Those values can be read back as one serialized string.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IUiTestBackdoorService
    {
        string SerializedValuesDictionary { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool Enabled { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Configure();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AttachToView();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearValues();
    }
}
