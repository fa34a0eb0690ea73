/*
 * Market analysis screen: a concrete controller for MarketAnalysisViewModel built on a generic
 * base that any view model derived from MarketAnalysisViewModel can reuse, with the analysis table
 * connected as an outlet.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;
using FenvaRex.Mobile.iOS.TableSources.Markets.MarketAnalysis;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.UILibrary.HeaderViews;
using FenvaRex.Mobile.iOS.UILibrary.TabViews;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Orders.CreateOrderViewController;
using Cirrious.FluentLayouts.Touch;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Markets.MarketAnalysis
{
    public class MarketAnalysisViewController : MarketAnalysisViewControllerBase<MarketAnalysisViewModel>
    {
		public MarketAnalysisViewController()
		{
		}
	}

	/// <summary>
	/// The generic constraint lets subclasses supply a more specific analysis view model while
	/// keeping this outlet and binding override.
	/// </summary>
	[Register("MarketAnalysisViewController")]
	public class MarketAnalysisViewControllerBase<TViewModel> : DetailViewControllerBase<TViewModel>
		where TViewModel : MarketAnalysisViewModel
	{
		/// <summary>
		/// Private outlet, filled in by the runtime from the registered interface rather than
		/// created in code.
		/// </summary>
		[Outlet]
		private UITableView MarketAnalysisTableView { get; set; }

		protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet <MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, TViewModel > set)
		{
		}
	}
}
