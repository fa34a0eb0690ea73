/*
 * Nib-loaded collection view cell for a single top-bar tab title: the write-only Text property
 * copies the string straight into TitleLabel, and unlike the flexible-width title cell it never
 * resizes its frame.
 */
using Foundation;
using UIKit;
using MvvmCross.Binding.Bindings.Target.Construction;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.Cory.Infrastructure;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Base
{
    [Register(nameof(TopBarSingleTabCollectionViewCell))]
    public class TopBarSingleTabCollectionViewCell : MvxCollectionViewCell
    {
        #region Properties

        public string Text
        {
            // Needs TitleLabel connected, so assign Text only after the nib has loaded; an
            // unconnected outlet is null and this line throws.
            set { TitleLabel.Text = value; }
        }

        #endregion

        #region Outlets
        
        [Outlet]
        UIView MainView { get; set; }

        [Outlet]
        CiLabel TitleLabel { get; set; }

        #endregion

        #region View

        public override void AwakeFromNib() {}

        #endregion
        
        #region View helper

        void ReleaseDesignerOutlets() { }

        #endregion
    }
}
