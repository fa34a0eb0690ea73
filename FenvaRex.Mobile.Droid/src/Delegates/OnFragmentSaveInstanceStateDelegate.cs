/*
 * Callback taking the fragment manager, the fragment and the bundle to save state into.
 */
using AndroidX.Fragment.App;
using Android.OS;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentSaveInstanceStateDelegate(
            FragmentManager fm,
            Fragment f,
            Bundle outState
        );
}
