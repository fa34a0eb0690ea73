/*
 * Parameterless void delegate type that passes no data to its handlers.
 */
namespace FenvaRex.Mobile.iOS.Delegates.Spotlight
{
    public delegate void OnSpotlightStartedHandler();
}
