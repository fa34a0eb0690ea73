/*
 * Assigns a spotlight presentation object to an ISpotlightPOHolder and returns the same instance,
 * so the call can be chained inside a fluent setup expression.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;

namespace FenvaRex.Mobile.Droid.Extensions.SpotlightPOHolderExtensions
{
    public static class SpotlightPOHolderExtensions
    {
        public static T SetSpotlightPayload<T>(this T view, ISpotlightPO spotlightPO) where T : ISpotlightPOHolder
        {
            var spotlightHolder = view as ISpotlightPOHolder;
            if (spotlightHolder != null)
            {
                spotlightHolder.SpotlightPO = spotlightPO;
            }

            return view;
        }
    }
}
