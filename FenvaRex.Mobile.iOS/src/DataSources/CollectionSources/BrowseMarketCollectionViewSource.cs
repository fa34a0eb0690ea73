/*
 * Feeds a UICollectionView through MvvmCross binding and adopts the flow-layout delegate protocol,
 * so this same object answers the collection view's layout callbacks.
 */
using Foundation;
using ObjCRuntime;
using UIKit;
using MvvmCross.Platforms.Ios.Binding.Views;
using FenvaRex.Mobile.Core.Actions.Search;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Markets;
namespace FenvaRex.Mobile.iOS.DataSources.CollectionSources
{
    public class BrowseMarketCollectionViewSource : MvxCollectionViewSource, IUICollectionViewDelegateFlowLayout
    {
        static BrowseMarketCollectionViewSource()
        {
        }
    }
}
