/*
 * Child-presented markets list controller bound to MarketsViewModel, with its table connected as
 * an outlet under the registered MarketView name.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.TableSources.Markets;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Cirrious.FluentLayouts.Touch;
using Foundation;
using Newtonsoft.Json;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Markets
{
	/// <summary>
	/// Child presentation pushes this screen inside the current navigation stack instead of
	/// replacing the root.
	/// </summary>
	[MvvmCross.Platforms.Ios.Presenters.Attributes.MvxChildPresentationAttribute]
	[Register("MarketView")]
	public class MarketsViewController : DetailViewControllerBase<MarketsViewModel>
	{
		protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet <MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, MarketsViewModel > set)
		{
		}

		[Outlet]
		private UITableView MarketTable { get; set; }
	}
}
