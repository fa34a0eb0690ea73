/*
 * Declares a callback that receives whether the spotlight has finished.
 */
namespace FenvaRex.Mobile.iOS.DataSources.Interfaces
{
    public interface IMarketStatusSwipeViewCell
    {
        void OnSpotlightStatusChanged(bool isSpotlightFinished);
    }
}
