/*
 * Nib-registered collection view cell that declares no outlets, properties or behaviour of its own
 * beyond the MvvmCross base cell.
 */
using Foundation;
using UIKit;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.CoreViewModels.MenuViewModel;
using  FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Common;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Common
{
    [Register(nameof(EmptyCollectionViewCell))]
    public class EmptyCollectionViewCell : MvxCollectionViewCell
    {
        #region View helper

        void ReleaseDesignerOutlets() { }

        #endregion
    }
}
