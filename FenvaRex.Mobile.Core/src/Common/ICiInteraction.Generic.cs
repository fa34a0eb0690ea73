/*
 * Extends IMvxInteraction<T> with a Raise method so callers can trigger a request through the
 * interface.
 */
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Common
{
    public interface ICiInteraction<T> : IMvxInteraction<T>
    {
        void Raise(T request);
    }
}
