using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Config
{
    public interface ICiViewModelLocator : IMvxViewModelLocator
    {
        /// <summary>
        /// Lets cached view models be dropped so that later lookups create new ones.
        /// </summary>
        void ClearCache();

        /// <summary>
        /// How many view models the locator keeps.
        /// </summary>
        int ResolveViewModelCount();
    }
}
