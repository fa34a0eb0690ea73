/*
 * Satisfies ICiInteraction by forwarding its explicit Raise to the MvvmCross base Raise, which
 * notifies Requested subscribers.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Common
{
    public class CiInteraction : MvxInteraction, ICiInteraction
    {
        #region Members

        void ICiInteraction.Raise()
        {
            Raise();
        }

        #endregion Members
    }
}
