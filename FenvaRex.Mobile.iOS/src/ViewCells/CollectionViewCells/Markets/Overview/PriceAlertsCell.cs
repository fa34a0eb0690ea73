/*
 * Provides a bindable collection cell that joins pausing and resuming through IPauseResume and
 * overrides disposal, passing the disposing flag to the base class.
 */
using FenvaRex.Mobile.Core.Actions.Bag;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Payloads;
using FenvaRex.Mobile.Core.ViewModels.Bags.Markets;
using FenvaRex.Mobile.iOS.Services.UI;
using FenvaRex.Mobile.iOS.UILibrary.Labels;
using MvvmCross.Platforms.Ios.Binding.Views;

namespace FenvaRex.Mobile.iOS.ViewCells.CollectionViewCells.Markets.Overview
{
    public class PriceAlertsCell : MvxCollectionViewCell, IPauseResume
    {
        #region IPauseResume Member

        public void Pause()
        {
        }

        public void Resume()
        {
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call and false when the finalizer runs.
            base.Dispose(disposing);
        }
    }
}
