/*
 * Lists the available themes in a table and forwards row selection to the view model's
 * CellSelectedCommand. The table is reloaded every time the screen is about to appear, on top of
 * the binding to the Themes collection.
 */
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Environments;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Settings
{
    [Register("SelectThemeViewController")]
    public class SelectThemeViewController : DetailViewControllerBase<SelectThemeViewModel>
    {
        #region OVERRIDE METHODS
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Rows are redrawn from whatever the bound source holds at this moment, not only when
            // the Themes collection raises a change.
            ThemesTableView.ReloadData();
        }

        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, SelectThemeViewModel> set)
        {
            base.Bind(set);

            // Themes supplies the rows through ThemeSource, the table source, rather than binding
            // to the table view directly.
            set.Bind(ThemeSource)
               .To(vm => vm.Themes);

            set.Bind(ThemeSource)
               .For(v => v.SelectionChangedCommand)
               .To(vm => vm.CellSelectedCommand);
        }

        #endregion

        #region PRIVATE METHODS

        void ThemeRepositoryOnThemeChanged(object sender, Theme e)
        {
        }

        #endregion

        #region OUTLETS

        [Outlet]
        UITableView ThemesTableView { get; set; }

        void ReleaseDesignerOutlets()
        {
        }

        #endregion
    }
}
