/*
 * Shared base for setup-step screens shown during login, giving them one common layout. Pressing
 * back runs the view model's skip-for-now command instead of navigating back.
 */
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Fragments.Base;
using FenvaRex.Mobile.Droid.Fragments.Interfaces;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace FenvaRex.Mobile.Droid.Fragments.Login.Abstractions
{
    [CiDetailPresentation(
        typeof(Core.ViewModels.LogIn.InitialLoginViewModel),
        Resource.Id.content,
        AddToBackStack = false,
        EnterAnimation = int.MinValue
    )]
    public abstract class SetUpFragment<TViewModel> : FragmentBase<TViewModel>, IHandleBackButtonPressed
        where TViewModel : class, ISetUpViewModel
    {
        #region Constant fields

        protected override int FragmentId => Resource.Layout.set_up_fragment;

        #endregion

        #region Public methods

        public bool TryHandleBackButton()
        {
            ViewModel.SkipForNowCommand.Execute();
            // Returning true reports the back press as handled, so the skip command replaces the
            // normal back navigation.
            return true;
        }

        #endregion
    }
}
