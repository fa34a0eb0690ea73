/*
 * Top-level settings menu: the option rows come from the view model's Options, and selecting one
 * passes that row to NavigateCommand.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Environments;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.iOS.Services;
using FenvaRex.Mobile.iOS.Sources;
using FenvaRex.Mobile.iOS.Styles;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Settings
{
    [Register("SettingsViewController")]
    public class SettingsViewController : DetailViewControllerBase<SettingsViewModel>
    {
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, SettingsViewModel> set)
        {
            base.Bind(set);

            set.Bind(OptionSource)
               .To(vm => vm.Options);

            set.Bind(OptionSource)
               .For(v => v.SelectionChangedCommand)
               .To(vm => vm.NavigateCommand);
        }

        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, SettingsViewModel> set)
        {
            base.StyleViews(set);

            // Forces the table to redraw while styling; which rows exist still depends on the
            // Options binding made in Bind.
            SettingsTableView.ReloadData();
        }

        [Outlet] UITableView SettingsTableView { get; set; }

        void ReleaseDesignerOutlets()
        {
        }
    }
}
