/*
 * Abstract view controller base that only forwards a nib name and bundle to ViewControllerBase and
 * adds no behaviour of its own.
 */
using FenvaRex.Mobile.Core.ViewModels.Base;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base
{
    public abstract class TabViewControllerBase<TViewModel> : ViewControllerBase<TViewModel> where TViewModel : ViewModelBase
    {
        protected TabViewControllerBase(string nibName, NSBundle bundle) : base(nibName, bundle)
        {
        }
    }
}
