/*
 * One void, parameterless call that signals a shake.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IShakeIndicator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IndicateShake();
    }
}
