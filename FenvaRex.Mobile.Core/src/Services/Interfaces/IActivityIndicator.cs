/*
 * A single void, parameterless call that signals activity.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IActivityIndicator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IndicateActivity();
    }
}
