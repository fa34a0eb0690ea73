/*
 * Provides a bindable collection cell that supports pausing and resuming through IPauseResume and
 * reacts to UIKit window moves.
 */
using FenvaRex.Mobile.Core.Actions.Bag;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Logging;
using FenvaRex.Mobile.iOS.UILibrary.Labels;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Markets.Overview
{
    public class NewsCell : MvxCollectionViewCell, IPauseResume
    {
        #region IPauseResume Member

        public void Pause()
        {
        }

        public void Resume()
        {
        }

        #endregion

        /// <summary>
        /// Receives null when the cell is about to leave its window.
        /// </summary>
        public override void WillMoveToWindow(UIKit.UIWindow window)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The cell's own cleanup must go before this base call.
            base.Dispose(disposing);
        }
    }
}
