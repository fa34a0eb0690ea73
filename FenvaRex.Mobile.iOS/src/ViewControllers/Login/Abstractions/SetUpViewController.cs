/*
 * Generic base for set-up screens whose view model implements ISetUpViewModel. A subclass hands
 * over its SetUpView through the write-only SetUpView property. On load, the controller adds a
 * gesture recognizer to that view, built by the helper from the view's submit button so that
 * return submits.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.Forms;
using FenvaRex.Mobile.iOS.UILibrary.TextInputs;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using MvvmCross.Binding.BindingContext;
using UIKit;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.iOS.Views.Login;
using FenvaRex.Mobile.Core.Utilities.Logging;

namespace FenvaRex.Mobile.iOS.ViewControllers.Login.Abstractions
{
    public class SetUpViewController<TViewModel> : ViewControllerBase<TViewModel> 
        where TViewModel : ViewModelBase, ISetUpViewModel
    {
         SetUpView _setUpView;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected SetUpViewController()
        {
        }

        /// <summary>
        /// Must be assigned before ViewDidLoad runs, because ViewDidLoad dereferences the field
        /// without a null check.
        /// </summary>
        protected SetUpView SetUpView { set { _setUpView = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            var submitOnReturn = GestureRecognizerHelper.CreateSubmitOnReturnGestureRecogniser(_setUpView.SubmitButton);
            _setUpView.View.AddGestureRecognizer(submitOnReturn);
        }

        /// <summary>
        /// Empty here, so each subclass declares its own bindings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, TViewModel> set)
        {
            
        }
    }
}
