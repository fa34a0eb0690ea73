/*
 * Exposes one method that takes a TChange; ISubscription builds on it alongside its ValueChanged
 * event.
 */
namespace FenvaRex.Domain.Models.Subscriptions.Base
{
    using System.Runtime.CompilerServices;

    public interface IValueChangedRiser<TChange>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InvokeValueChange(TChange change);
    }
}
