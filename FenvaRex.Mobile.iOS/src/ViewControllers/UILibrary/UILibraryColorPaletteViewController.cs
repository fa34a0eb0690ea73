/*
 * Shows the colour palette screen as a table whose rows come from the view model's Items, with a
 * done button and a title label also bound to the view model. ViewDidLoad registers the cell nib
 * and sets a localized title, and StyleViews builds the table source and its bindings.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Binding.BindingContext;
using UIKit;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.iOS.TableViewSources.Library;
using FenvaRex.Mobile.iOS.Helpers.Library;
using FenvaRex.Mobile.iOS.Views.TableViewCells.Library;
using FenvaRex.Mobile.iOS.Helpers.UILibrary;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibraryColorPaletteViewController")]
    public class UILibraryColorPaletteViewController : ViewControllerBase<UILibraryColorPaletteViewModel>
    {
		public override void ViewDidLoad()
		{
			// The cell nib is registered before base.ViewDidLoad so the table already knows the
			// cell key when the base class's load steps run.
			TableViewCellRegistry.RegisterNibForCellReuse(UILibraryColorTableViewCell.Key, TableView);

			base.ViewDidLoad();

            Title = Localize["ViewTitle[UILibraryColorPaletteViewController]"];
		}

		protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryColorPaletteViewModel> set)
		{
		}

		protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryColorPaletteViewModel> set)
		{
			var source = new UILibraryColorsSource(TableView);

			// A new binding set is created here instead of using the passed set. With no target
			// property named, each view binds to its default MvvmCross binding target.
			var bindingSet = this.CreateBindingSet<UILibraryColorPaletteViewController, UILibraryColorPaletteViewModel>();
			bindingSet.Bind(source).To(vm => vm.Items);
			bindingSet.Bind(DoneButton).To(vm => vm.DoneButton);
			bindingSet.Bind(TitleLabel).To(vm => vm.TitleLabel);
			bindingSet.Apply();

			TableView.Source = source;
		}

		[Outlet]
		private UIButton DoneButton { get; set; }

		[Outlet]
		private UITableView TableView { get; set; }

		[Outlet]
		private UILabel TitleLabel { get; set; }
	}
}
