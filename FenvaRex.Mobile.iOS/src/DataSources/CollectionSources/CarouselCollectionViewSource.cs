/*
 * Feeds a UICollectionView through MvvmCross binding and adds carousel positioning. Callers can
 * center the carousel or move it to an index, and scroll offset changes arrive through Scrolled.
 */
using FenvaRex.Mobile.Core.Collections;
using FenvaRex.Mobile.Core.ViewModels.Bags.Markets;
using FenvaRex.Mobile.iOS.Services.Charts.SeriesRenderingServices;
using FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Markets.Overview;
using CoreGraphics;
using Foundation;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions.Collections;
using FenvaRex.Mobile.Core.ViewModels.Bags.Markets.Abstractions;

namespace FenvaRex.Mobile.iOS.DataSources.CollectionSources
{
    public class CarouselCollectionViewSource : MvxCollectionViewSource
    {
        public override void Scrolled(UIScrollView scrollView)
        {
        }

        public void CenterCarousel()
        {
        }

        /// <summary>
        /// animate defaults to true, so a caller that passes only an index gets an animated move.
        /// </summary>
        public void MoveToIndex(int index, bool animate = true)
        {
        }
    }
}
