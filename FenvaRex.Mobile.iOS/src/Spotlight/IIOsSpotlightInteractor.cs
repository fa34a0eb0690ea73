/*
 * Lets views end the spotlight, either by aborting it or by finishing it with optional animation.
 */
namespace FenvaRex.Mobile.iOS.Spotlight
{
    public interface IIOsSpotlightInteractor
    {
        void AbortSpotlight();
        void FinishSpotlight(bool animate);
    }
}
