/*
 * Supplies asynchronously the list of views a spotlight should highlight.
 */
using Android.Views;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Droid.Fragments.Interfaces
{
    public interface IShowSpotlightFragment
    {
        Task<IList<View>> GetViewsForSpotlight();
    }
}
