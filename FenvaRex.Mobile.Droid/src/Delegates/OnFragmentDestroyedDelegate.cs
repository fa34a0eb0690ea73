/*
 * Callback taking the fragment manager and the destroyed fragment.
 */
using AndroidX.Fragment.App;

namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnFragmentDestroyedDelegate(
            FragmentManager fm,
            Fragment f
        );
}
