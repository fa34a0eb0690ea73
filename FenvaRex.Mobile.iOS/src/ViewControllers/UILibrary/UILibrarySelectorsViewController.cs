/*
 * Shows a checkbox-style selector and a percentage progress circle, both bound to the view model
 * in Bind once the designer outlets have been set.
 */
using System.Runtime.CompilerServices;
using CIABase.Abstractions;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.Controls.Progress;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibrarySelectorsViewController")]
    public class UILibrarySelectorsViewController :
        ViewControllerBase<UILibrarySelectorsViewModel>
    {
        /// <summary>
        /// Both fields are filled by the outlet setters below before Bind reads them.
        /// </summary>
        private CiSelector _checkbox;
        private PercentageProgressCircleView _percentage;

        [UsedImplicitly]
        [Outlet(nameof(Checkbox))]
        private CiSelector Checkbox
        {
            set { _checkbox = value; }
        }

        [UsedImplicitly]
        [Outlet(nameof(Percentage))]
        private PercentageProgressCircleView Percentage
        {
            set
            { _percentage = value; }
        }

        protected override bool ShouldBindBackground
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, UILibrarySelectorsViewModel> set)
        {
            // The checkbox reflects IsChecked, and toggling it invokes ToggleIsCheckedCommand()
            // through the lambda.
            set
                .BindToggle(_checkbox, v => v.IsChecked, v => v.ToggleIsCheckedCommand(), true);

            // The progress circle follows CountDownPercentage from the view model; the last
            // argument is left null.
            set
                .BindUpdateProgress(ViewModel, _percentage, v => v.CountDownPercentage, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
        }
    }
}
