/*
 * Shows notification settings in a table whose items come straight from the view model's
 * Notifications collection.
 */
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Settings
{
    [Register("NotificationsSettingsViewController")]
    public class NotificationsSettingsViewController : DetailViewControllerBase<NotificationSettingsViewModel>
    {
        #region OVERRIDE METHODS

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, NotificationSettingsViewModel> set)
        {
            base.Bind(set);

            // The table view itself, not a separate source object, is the target of the
            // Notifications collection.
            set.Bind(NotificationSettingsTableView)
               .To(vm => vm.Notifications);
        }

        #endregion

        [Outlet]
        UITableView NotificationSettingsTableView { get; set; }

        void ReleaseDesignerOutlets()
        {
        }
    }
}
