/*
 * Supplies the spotlight container view and its id.
 */
using FenvaRex.Mobile.Droid.UILibrary;

namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface ISpotlightContainerProvider
    {
        int SpotlightContainerId { get; }
        SpotlightContainer SpotlightContainer { get; }
    }
}
