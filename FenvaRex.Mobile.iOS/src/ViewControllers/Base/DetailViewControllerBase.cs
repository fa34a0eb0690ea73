using System;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.iOS.Resources;
using FenvaRex.Mobile.iOS.Views;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;
using static System.String;

namespace FenvaRex.Mobile.iOS.ViewControllers.Base
{
    /// <summary>
    /// Only the xib constructor is offered, so subclasses must be created from a nib.
    /// </summary>
    public abstract class DetailViewControllerBase<TViewModel> : ViewControllerBase<TViewModel>
        where TViewModel : ViewModelBase
    {
        #region Constructors

        /// <summary>
        /// This constructor needs to be explicitly defined only for framework backward compatibility (iOS6),
        /// otherwise app is crashing for iOS6 if controller is loaded from xib
        /// </summary>
        protected DetailViewControllerBase(string nibName, NSBundle bundle)
            : base(nibName, bundle)
        {
        }

        #endregion
    }
}
