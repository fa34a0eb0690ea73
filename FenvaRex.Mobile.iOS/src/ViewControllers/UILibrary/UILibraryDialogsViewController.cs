/*
 * Shows sample dialogs in a self-sizing table. StyleViews creates a UILibraryDialogsSource, binds
 * it to the view model's Items, assigns it to the table and reloads it.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.TableViewSources.Library;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibraryDialogsViewController")]
    public class UILibraryDialogsViewController : ViewControllerBase<UILibraryDialogsViewModel>
    {
		protected override bool ShouldBindBackground { get; } = true;

		protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryDialogsViewModel> set)
		{
		}

		protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryDialogsViewModel> set)
		{
			var source = new UILibraryDialogsSource(TableView);

			var bindingSet = this.CreateBindingSet<UILibraryDialogsViewController, UILibraryDialogsViewModel>();
			bindingSet.Bind(source).To(vm => vm.Items);
			bindingSet.Apply();
			
			TableView.Source = source;

			// The estimate lets UIKit lay out the table before rows are measured, and
			// AutomaticDimension then sizes each row from its cell constraints.
			TableView.EstimatedRowHeight = 50;
			TableView.RowHeight = UITableView.AutomaticDimension;

			// The reload comes after the source is assigned so the rows are drawn from it.
			TableView.ReloadData();
		}

		[Outlet]
		private UITableView TableView { get; set; }
	}
}
