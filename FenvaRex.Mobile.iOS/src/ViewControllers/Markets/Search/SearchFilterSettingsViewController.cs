/*
 * Modal search filter settings screen, shown over the current context with a cross-dissolve so the
 * screen beneath stays in place behind it. Its parts come from outlets: an alpha view, a
 * container, a filter list with an adjustable height constraint, title and subtitle labels, and OK
 * and Cancel buttons. It also overrides key-value observing along with the load, binding and
 * accessibility hooks.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Markets.Search;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using Cirrious.FluentLayouts.Touch;
using Foundation;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using System;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Markets.Search
{
	[MvxModalPresentation(WrapInNavigationController = false, 
		ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext, 
			ModalTransitionStyle = UIModalTransitionStyle.CrossDissolve, 
				Animated = true)]
	[Register("SearchFilterSettingsViewController")]
	public class SearchFilterSettingsViewController : DetailViewControllerBase<SearchFilterSettingsViewModel>
	{
		[Outlet]
		private UIView AlphaView { get; set; }

		[Outlet]
		private UIButton CancelButton { get; set; }

		/// <summary>
		/// Exposed as an outlet so the filter list's height can be changed in code rather than
		/// being fixed by the interface file.
		/// </summary>
		[Outlet]
		private NSLayoutConstraint ConstraintFilterListHeight { get; set; }

		[Outlet]
		private UIView ContainerView { get; set; }

		[Outlet]
		private UITableView FilterList { get; set; }

		[Outlet]
		private UIButton OkButton { get; set; }

		[Outlet]
		private UILabel SubtitleLabel { get; set; }

		[Outlet]
		private UILabel TitleLabel { get; set; }

		public override void AfterLoad()
		{
		}

		public override void ObserveValue(NSString keyPath, NSObject ofObject, NSDictionary change, nint context)
		{
		}

		protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet <MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, SearchFilterSettingsViewModel > set)
		{
		}

		protected override void SetupAccessibilityIdentifiers()
		{
		}
	}
}
