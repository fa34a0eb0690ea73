/*
 * Generic counterpart where the explicit ICiInteraction<T>.Raise passes the request straight to
 * MvxInteraction<T>.Raise, which hands it to Requested subscribers.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Common
{
    public class CiInteraction<T> : MvxInteraction<T>, ICiInteraction<T>
    {
        #region Members

        void ICiInteraction<T>.Raise(T request)
        {
            Raise(request);
        }

        #endregion Members
    }
}
