/*
 * Non-generic interaction contract adding a parameterless Raise on top of IMvxInteraction.
 */
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Common
{
    public interface ICiInteraction : IMvxInteraction
    {
        public void Raise();
    }
}
