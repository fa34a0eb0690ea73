/*
 * Callback taking the fragment manager and the paused fragment.
 */
using AndroidX.Fragment.App;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentPausedDelegate(
            FragmentManager fm,
            Fragment f
        );
}
