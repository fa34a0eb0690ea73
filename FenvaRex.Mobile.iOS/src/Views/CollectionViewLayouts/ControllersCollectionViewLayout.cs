/*
 * Horizontally scrolling flow layout with no line spacing, so consecutive items sit edge to edge
 * along the scroll direction.
 */
using System.Runtime.CompilerServices;
using UIKit;

namespace FenvaRex.Mobile.iOS.Views.CollectionViewLayouts
{
    public sealed class ControllersCollectionViewLayout : UICollectionViewFlowLayout
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ControllersCollectionViewLayout()
        {
            ScrollDirection = UICollectionViewScrollDirection.Horizontal;

            MinimumLineSpacing = 0;
        }
    }
}
