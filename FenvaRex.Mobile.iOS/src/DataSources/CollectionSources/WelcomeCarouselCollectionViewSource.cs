/*
 * Inherits centering, index moves and scroll handling from the carousel source, and adds the UIKit
 * hook called just before each cell is displayed.
 */
using Foundation;
using UIKit;
using CoreGraphics;
using FenvaRex.Mobile.Core.ViewModels.Welcome;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.iOS.DataSources.CollectionSources
{
    public class WelcomeCarouselCollectionViewSource : CarouselCollectionViewSource
    {
        public override void WillDisplayCell(UICollectionView collectionView, UICollectionViewCell cell, NSIndexPath indexPath)
        {
        }
    }
}
