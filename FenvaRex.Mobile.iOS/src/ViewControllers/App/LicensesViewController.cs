/*
 * Shows the licenses screen as a table of option cells built from the view model's list. Every row
 * tap is forwarded to the view model's OnTap.
 */
using FenvaRex.Mobile.Core.ViewModels.App;
using FenvaRex.Mobile.iOS.Controls.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewCells.TableViewCells.App;
using FenvaRex.Mobile.iOS.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Binding;
using Foundation;
using FenvaRex.Mobile.iOS.Resources;

namespace FenvaRex.Mobile.iOS.ViewControllers.App
{
	public partial class LicensesViewController: ViewControllerBase<LicensesViewModel>
	{
		/// <summary>
		/// The adapter is created here rather than in BeforeBinding, so it exists before the OnTap
		/// binding below is declared. The binding takes effect when the base applies the set. The
		/// base Bind is empty, so skipping it loses nothing.
		/// </summary>
		protected override void Bind(MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, LicensesViewModel> set)
		{
			UITableViewAdapter = new UITableViewAdapter(LicensesTableView);
			UITableViewAdapter.Create<LicensesViewItem, OptionTableViewCell>(this.CreateBindingSet<LicensesViewController, LicensesViewModel>());
			// The view model's license entries go to the adapter together with the view model's
			// name strings, in this fixed order.
			UITableViewAdapter.Set(ViewModel.LicensesList, new []{ 
				ViewModel.ApplicationDevelopmentName,
				ViewModel.ApplicationUiName,
				ViewModel.IosNameOfCompany,
				ViewModel.IosAppSettingsName,
				ViewModel.Ios3rdPartyName,
				ViewModel.LocalyticsName,
			});

			set.Bind(UITableViewAdapter).For(adapter => adapter.OnTap).To(viewModel => viewModel.OnTap);
        }
    }
}
