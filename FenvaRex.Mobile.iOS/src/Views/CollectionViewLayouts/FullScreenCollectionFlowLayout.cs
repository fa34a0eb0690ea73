/*
 * Horizontal flow layout, created from a native handle, with insets and spacing zeroed and items
 * always sized to the device.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.iOS.Utilities;
using CoreGraphics;
using Foundation;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.CollectionViewLayouts
{
    [Register("FullScreenCollectionFlowLayout")]
    public class FullScreenCollectionFlowLayout : UICollectionViewFlowLayout
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FullScreenCollectionFlowLayout( System.IntPtr handler ) : base( handler )
        {
            ScrollDirection = UICollectionViewScrollDirection.Horizontal;

            SectionInset = UIEdgeInsets.Zero;

            MinimumInteritemSpacing = 0;
            MinimumLineSpacing = 0;
        }

        public override CGSize ItemSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => base.ItemSize = DeviceMetrics.DeviceSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PrepareLayout()
        {
            // Adds nothing to the base preparation.
            base.PrepareLayout();
        }
    }
}
