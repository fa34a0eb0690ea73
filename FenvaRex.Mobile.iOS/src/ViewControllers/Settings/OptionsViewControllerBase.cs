/*
 * Generic screen for choosing one value of an enum: T is an options view model over TEnum, and its
 * Options list and CellSelectedCommand drive the table source. Subclasses only name the view model
 * and the enum type, and inherit all of this binding.
 */
using System;
using FenvaRex.Mobile.Core.ViewModels.AppSettings.Abstractions;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Settings
{
    [Register("OptionsViewControllerBase")]
    public class OptionsViewControllerBase<T, TEnum> : DetailViewControllerBase<T>
        where T : OptionsViewModelBase<TEnum>
        where TEnum : Enum
    {
        #region OVERRIDE METHODS

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, T> set)
        {
            base.Bind(set);

            set.Bind(OptionSource)
               .To(vm => vm.Options);

            // Tapping a row sends it to CellSelectedCommand; what is stored for the chosen value
            // is left to the view model.
            set.Bind(OptionSource)
               .For(v => v.SelectionChangedCommand)
               .To(vm => vm.CellSelectedCommand);
        }

        #endregion

        [Outlet]
        UITableView OptionsTableView { get; set; }

        void ReleaseDesignerOutlets()
        {
        }
    }
}
