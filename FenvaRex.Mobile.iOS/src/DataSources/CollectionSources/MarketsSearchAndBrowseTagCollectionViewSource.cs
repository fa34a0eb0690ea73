/*
 * Supplies cells to a collection view through the MvvmCross binding base class and also serves as
 * its flow-layout delegate, so layout callbacks land on this same object.
 */
using MvvmCross.Platforms.Ios.Binding.Views;
using ObjCRuntime;
using Foundation;
using UIKit;
using CoreGraphics;
using FenvaRex.Mobile.Core.Actions.Search;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Markets;
namespace FenvaRex.Mobile.iOS.DataSources.CollectionSources
{
    public class MarketsSearchAndBrowseTagCollectionViewSource : MvxCollectionViewSource, IUICollectionViewDelegateFlowLayout
    {
        static MarketsSearchAndBrowseTagCollectionViewSource()
        {
        }
    }
}
