/*
 * Hosts the icon gallery screen. The nib supplies IconsCollectionView through its outlet, Bind
 * adds no view-model bindings, and the base class's background binding is switched on.
 */
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;
using CoreGraphics;
using FenvaRex.Mobile.iOS.CollectionViewSources.UILibrary;

namespace FenvaRex.Mobile.iOS.ViewControllers.UILibrary
{
    [Register("UILibraryIconsViewController")]
    public class UILibraryIconsViewController : ViewControllerBase<UILibraryIconsViewModel>
    {
        #region Constants

        const float ItemWidth = 85;
        const float ItemHeight = 125;

        #endregion

        #region View Handling Methods

        protected override bool ShouldBindBackground { get; } = true;

		protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, UILibraryIconsViewModel> set)
		{
		}

		#endregion

		/// <summary>
		/// This is a plain auto-property, so unlike the banner and button outlets it runs no setup
		/// when the loader assigns it.
		/// </summary>
		[Outlet]
		private UICollectionView IconsCollectionView { get; set; }
	}
}
